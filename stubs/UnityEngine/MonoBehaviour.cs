// Stand-in for Unity's MonoBehaviour: coroutines, Invoke and print.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine, null); }

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, null, methodName); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this, null, null); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Engine.CancelInvoke(this); }

		public static void print(object message) { Debug.Log(message); }
	}
}
