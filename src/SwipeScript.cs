using UnityEngine;

/// <summary>
/// Reads the touch input: a release well above its press is a swipe up, one near its press a tap.
/// The button controls set the same values through JumpButtonClick and DashButtonClick.
/// </summary>
public class SwipeScript : MonoBehaviour
{
	public SwipeDirection swipeDirection = SwipeDirection.NO_SWIPE;
	public bool isTap;
	public float minSwipeDistance = 50f;

	private Vector3 pressPosition;
	private MainScript mainScript;

	void Awake()
	{
		mainScript = GetComponent<MainScript>();
	}

	void Update()
	{
		// The touch counts only while the game runs, so a finger on the menu is no jump or dash.
		if(mainScript.gameState != GameState.GameRunning)
			return;

		if(Input.GetMouseButtonDown(0))
		{
			pressPosition = Input.mousePosition;
		}

		if(Input.GetMouseButtonUp(0))
		{
			Vector3 delta = Input.mousePosition - pressPosition;
			if(delta.y > minSwipeDistance)
			{
				swipeDirection = SwipeDirection.UP;
			}
			else if(delta.magnitude < minSwipeDistance)
			{
				isTap = true;
			}
		}
	}

	public void JumpButtonClick()
	{
		swipeDirection = SwipeDirection.UP;
	}

	public void DashButtonClick()
	{
		isTap = true;
	}
}
