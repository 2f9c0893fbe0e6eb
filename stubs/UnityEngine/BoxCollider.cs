// Stand-in for Unity's BoxCollider: center and size, scaled by the object's world scale.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 half = Vector3.Scale(new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), System.Math.Abs(scale.z)), size) / 2f;
			Vector3 c = transform.TransformPoint(center);
			min = c - half;
			max = c + half;
		}
	}
}
