// Stand-in for UnityEngine.UI.Toggle: whether it is on.
namespace UnityEngine.UI
{
	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}
