// Stand-in for Unity's Behaviour: a component that can be enabled, with its life-cycle state.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		private bool _enabled = true;
		internal bool awoken, started, enableCalled;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				Engine.Refresh(this);
			}
		}

		internal override void OnCloned(Component original)
		{
			awoken = started = enableCalled = false;
		}
	}
}
