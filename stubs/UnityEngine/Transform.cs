// Stand-in for Unity's Transform: local position, rotation and scale, and the world ones through the
// parents.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			// Keeps only the world position; Unity's parent setter also keeps the world rotation
			// and scale by changing the local ones.
			set
			{
				Vector3 world = position;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set
			{
				if (_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
				Vector3 scale = _parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Matches only a direct child's name; Unity's Find also takes a path such as a/b.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name && !child.destroyed)
					return child;
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
	}
}
