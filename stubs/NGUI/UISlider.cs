// Stand-in for NGUI's UISlider: its value, 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	private float _value;

	public float sliderValue
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}
