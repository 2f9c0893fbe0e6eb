// Stand-in for Unity's Coroutine: a running enumerator and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitFor;
		internal float resumeAt;
		internal int lastFrame;
		internal bool done;
	}
}
