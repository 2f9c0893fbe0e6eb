// Stand-in for Unity's AnimationState: a clip's playing state with speed, wrap mode and time.
namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode;
		internal bool playing;

		public float length { get { return clip.length; } }
	}
}
