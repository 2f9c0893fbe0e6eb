// Stand-in for Unity's Random: the int Range excludes the top, the float Range and value include it.
namespace UnityEngine
{
	public static class Random
	{
		internal static System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }

		public static int Range(int min, int max) { return min >= max ? min : generator.Next(min, max); }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
