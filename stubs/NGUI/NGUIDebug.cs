// Stand-in for NGUI's NGUIDebug: an on-screen log, written to the console here.
public static class NGUIDebug
{
	public static void Log(string text)
	{
		UnityEngine.Debug.Log(text);
	}
}
