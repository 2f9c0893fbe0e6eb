// Stand-in for NGUI's UILabel: a label's text and color.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
}
