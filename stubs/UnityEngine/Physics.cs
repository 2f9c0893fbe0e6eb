// Stand-in for Unity's physics step: a trigger that starts to overlap a CharacterController, or a
// collider among its children, sends OnTriggerEnter to the scripts of both objects.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Physics
	{
		// Active colliders outside the given controller's own hierarchy.
		internal static List<Collider> Colliders(CharacterController self)
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.Components())
				if (c is Collider && ((Collider)c).enabled && c.gameObject.activeInHierarchy && (self == null || c.transform.root != self.transform.root))
					list.Add((Collider)c);
			return list;
		}

		internal static void Step()
		{
			List<Collider> all = Colliders(null);
			foreach (Collider c in all.ToArray())
			{
				CharacterController controller = c as CharacterController;
				if (controller == null)
					continue;
				Vector3 delta = controller.moved;
				controller.moved = Vector3.zero;
				List<Collider> members = all.FindAll(m => m.transform.root == controller.transform.root);
				List<Collider> others = all.FindAll(o => o.transform.root != controller.transform.root);
				HashSet<KeyValuePair<Collider, Collider>> current = new HashSet<KeyValuePair<Collider, Collider>>();
				foreach (Collider m in members)
				{
					Vector3 min, max;
					m.GetBox(out min, out max);
					Vector3 sweptMin = new Vector3(System.Math.Min(min.x, min.x - delta.x), System.Math.Min(min.y, min.y - delta.y), System.Math.Min(min.z, min.z - delta.z));
					Vector3 sweptMax = new Vector3(System.Math.Max(max.x, max.x - delta.x), System.Math.Max(max.y, max.y - delta.y), System.Math.Max(max.z, max.z - delta.z));
					foreach (Collider o in others)
					{
						if (!m.isTrigger && !o.isTrigger)
							continue;
						Vector3 omin, omax;
						o.GetBox(out omin, out omax);
						if (sweptMin.x < omax.x && sweptMax.x > omin.x && sweptMin.y < omax.y && sweptMax.y > omin.y && sweptMin.z < omax.z && sweptMax.z > omin.z)
						{
							KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(m, o);
							current.Add(pair);
							if (!controller.touching.Contains(pair) && m.gameObject.activeInHierarchy && o.gameObject.activeInHierarchy)
							{
								m.gameObject.SendMessage("OnTriggerEnter", o);
								o.gameObject.SendMessage("OnTriggerEnter", m);
							}
						}
					}
				}
				controller.touching = current;
			}
		}
	}
}
