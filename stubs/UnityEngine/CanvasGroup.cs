// Stand-in for Unity's CanvasGroup: only its alpha.
namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}
}
