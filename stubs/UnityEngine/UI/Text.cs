// Stand-in for UnityEngine.UI.Text: a label's text.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}
