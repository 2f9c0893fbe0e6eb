// Stand-in for Unity's Camera: viewport rect, orthographic size, and an orthographic projection of
// world points to the screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.Components())
					if (c is Camera && c.tag == "MainCamera" && c.gameObject.activeInHierarchy)
						return (Camera)c;
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = position - transform.position;
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			return new Vector3(Screen.width / 2f + local.x / unitsPerPixel, Screen.height / 2f + local.y / unitsPerPixel, local.z);
		}
	}
}
