// Stand-in for Unity's Collider: an axis-aligned box in the world.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual void GetBox(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}
}
