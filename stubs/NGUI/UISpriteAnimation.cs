// Stand-in for NGUI's UISpriteAnimation: a frame animation that Reset starts again from its first
// frame.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int frameIndex;

	public void Reset()
	{
		frameIndex = 0;
	}
}
