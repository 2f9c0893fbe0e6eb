// Stand-in for Unity's Animation: named states that play, cross-fade and blend; a Once clip stops
// after its length. The default clip plays from its start when the object becomes active, and a
// playing clip sends each event's message as its time passes the event.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationClip clip;
		public bool playAutomatically = true;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, clip = clip };
		}

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		/// <summary>
		/// The mode is ignored and all other states stop; Unity's StopSameLayer stops only the same
		/// layer.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state == null)
				return false;
			foreach (AnimationState other in states.Values)
				if (other != state)
					other.playing = false;
			Start(state);
			return true;
		}

		/// <summary>
		/// Starts at once with no fade, unlike Unity, which fades in over time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }

		public void Blend(string name)
		{
			AnimationState state = this[name];
			if (state != null)
				Start(state);
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		private void OnEnable()
		{
			if (!playAutomatically || clip == null || this[clip.name] == null)
				return;
			this[clip.name].playing = false;
			Play(clip.name);
		}

		private void Start(AnimationState state)
		{
			if (!state.playing)
				state.time = 0f;
			state.playing = true;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values)
			{
				if (!state.playing)
					continue;
				float before = state.time;
				state.time += deltaTime * state.speed;
				// Default counts as Once here; Unity takes the clip's own wrap mode.
				bool ends = (state.wrapMode == WrapMode.Once || state.wrapMode == WrapMode.Default) && state.time >= state.length;
				foreach (AnimationEvent evt in state.clip.events)
					if (evt.time >= before && (evt.time < state.time || ends))
						SendMessage(evt.functionName);
				if (ends)
				{
					state.playing = false;
					state.time = 0f;
				}
			}
		}

		internal override void OnCloned(Component original)
		{
			base.OnCloned(original);
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> pair in states)
				copy[pair.Key] = new AnimationState { name = pair.Value.name, clip = pair.Value.clip, speed = pair.Value.speed, wrapMode = pair.Value.wrapMode };
			states = copy;
		}
	}
}
