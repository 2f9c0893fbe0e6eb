// Stand-in for Unity's AnimationEvent: the message a clip sends when its time passes the event's.
namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}
}
