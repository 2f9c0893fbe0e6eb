// Stand-in for Unity's WaitForSeconds: a coroutine wait in scaled time.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
