// Stand-in for Unity's AsyncOperation: a scene load whose progress rises over frames.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal string level;
		internal bool additive;
		private float _progress;
		private bool _isDone;

		public float progress { get { return _progress; } }
		public bool isDone { get { return _isDone; } }

		internal void Advance()
		{
			if (_progress >= 0.9f)
			{
				_isDone = true;
				_progress = 1f;
				Engine.LoadNow(level, additive);
				return;
			}
			_progress += 0.3f;
		}
	}
}
