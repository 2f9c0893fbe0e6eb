// Stand-in for Unity's Animator: only its playback speed.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
	}
}
