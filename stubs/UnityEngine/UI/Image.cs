// Stand-in for UnityEngine.UI.Image: its fill amount (and enabled, from Behaviour).
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}
}
