using UnityEngine;

/// <summary>
/// Represents a fake loading class that shows a fake loading screen for a certain amount of time.
/// You can decide whether or not to show an ad if an ad is available.
/// </summary>
public class FakeLoading : MonoBehaviour
{
	[SerializeField, Header ("Should the fake loading happen on start?")]
	private bool _loadOnStart;

	[SerializeField, Header ("Should be showing an ad?")]
	private bool _showAd;
	
	[SerializeField, Header ("The duration of the fake loading!")]
	private float _duration = 1f;

	private void OnEnable ()
	{
		if (_loadOnStart) 
		{
			Load ();
		}
	}

	/// <summary>
	/// Load the fake scene
	/// </summary>
	public void Load ()
	{
		// Does nothing when no LoadingScreen exists yet.
		if (LoadingScreen.Instance == null) 
		{
			return;
		}

		// Randomize is never passed here, so the duration is used as set, with a minimum of one
		// second.
		LoadingScreen.Instance.ShowFakeLoadingScreen (_duration, _showAd);
	}
}
