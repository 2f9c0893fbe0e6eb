// Stand-in for UnityEngine.UI.Button: whether it can be pressed.
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
