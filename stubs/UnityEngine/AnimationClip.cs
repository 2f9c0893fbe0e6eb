// Stand-in for Unity's AnimationClip: a name, a length in seconds and its animation events.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public float length { get; set; }

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}
}
