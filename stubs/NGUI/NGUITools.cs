// Stand-in for NGUI's NGUITools: the global sound volume and a random range with both ends in.
public static class NGUITools
{
	public static float soundVolume = 1f;

	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return UnityEngine.Random.Range(min, max + 1);
	}
}
