// Stand-in for Unity's CharacterController: Move lands on the top of a solid collider below it and
// reports it through OnControllerColliderHit; with nothing below, it falls. Only what Move moved is
// swept for triggers; a position set directly moves without a sweep.
using System.Collections.Generic;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2f;
		public float radius = 0.5f;
		internal Vector3 moved;
		internal HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public bool isGrounded { get; private set; }

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center;
			Vector3 half = new Vector3(radius, height / 2f, radius);
			min = c - half;
			max = c + half;
		}

		public void Move(Vector3 motion)
		{
			Vector3 min, max;
			GetBox(out min, out max);
			float bottomBefore = min.y;
			transform.position = transform.position + motion;
			moved = moved + motion;
			isGrounded = false;
			if (motion.y >= 0f)
				return;
			GetBox(out min, out max);
			Collider ground = null;
			float top = float.MinValue;
			foreach (Collider other in Physics.Colliders(this))
			{
				if (other.isTrigger)
					continue;
				Vector3 omin, omax;
				other.GetBox(out omin, out omax);
				bool over = min.x < omax.x && max.x > omin.x && min.z < omax.z && max.z > omin.z;
				if (over && bottomBefore >= omax.y - 0.05f && min.y <= omax.y && omax.y > top)
				{
					ground = other;
					top = omax.y;
				}
			}
			if (ground == null)
				return;
			Vector3 lift = new Vector3(0f, top - min.y, 0f);
			transform.position = transform.position + lift;
			moved = moved + lift;
			isGrounded = true;
			gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = ground });
		}
	}
}
