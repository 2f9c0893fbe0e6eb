// Stand-in for NGUI's UITweener: plays its tween forward or back.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public bool playingForward;

	public void Play(bool forward)
	{
		playingForward = forward;
		enabled = true;
	}
}
