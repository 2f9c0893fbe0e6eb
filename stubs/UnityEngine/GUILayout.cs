// Stand-in for Unity's GUILayout: a button is true in the frame the host presses the button with its
// text.
namespace UnityEngine
{
	public static class GUILayout
	{
		internal static string pressed;

		public static bool Button(string text) { return pressed == text; }
	}
}
