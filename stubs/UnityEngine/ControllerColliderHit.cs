// Stand-in for Unity's ControllerColliderHit: the collider a CharacterController landed on.
namespace UnityEngine
{
	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
