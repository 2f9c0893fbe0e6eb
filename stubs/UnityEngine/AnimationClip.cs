// Stand-in for Unity's AnimationClip: a name and a length in seconds.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}
}
