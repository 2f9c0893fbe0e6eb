using UnityEngine;

/// <summary>
/// Represents a fake ad class that is used to fake the ad for testing purpuses.
/// </summary>
public class FakeAd : MonoBehaviour, IAdHandler
{
	#region Fields

	private const int Max = 100;

	private const int Min = 0;

	private const string ErrorMessage = "Ad has error try again later";

	private const string SuccesMessage = "Ad is showed succesfully";

	private System.Action<string> _callback;

	[Tooltip("The gameobject that represents the 'ad canvas'")]
	public GameObject AdCanvas;

	#endregion Fields
	
	#region Methods
	
	/// <summary>
	/// Determines whether this instance is ad available.
	/// </summary>
	/// <returns><c>true</c> if this instance is ad available; otherwise, <c>false</c>.</returns>
	public bool AdAvailable ()
	{
		return true;
	}

	/// <summary>
	/// Fakes the ad
	/// </summary>
	/// <param name="onAdCompleted">On ad completed.</param>
	public void Show (System.Action<string> onAdCompleted)
	{
		var hasError = AdHasError ();

		if (hasError) 
		{
			if (onAdCompleted != null) 
			{
				onAdCompleted (ErrorMessage);
			}
		} 
		else 
		{
			// The callback is kept until ShowAd fires through Invoke; a second call before that
			// replaces the first callback.
			_callback = onAdCompleted;

			if (AdCanvas != null) 
			{
				AdCanvas.SetActive (true);
			}

			Invoke ("ShowAd", Random.Range (1f, 3f));
		}
	}

	#endregion Methods

	#region PrivateMethods

	/// <summary>
	/// Shows the ad.
	/// </summary>
	private void ShowAd ()
	{
		if (_callback != null) 
		{
			_callback (SuccesMessage);
		}

		if (AdCanvas != null) 
		{
			AdCanvas.SetActive (false);
		}

		_callback = null;
	}

	/// <summary>
	/// Handles the fake error.
	/// </summary>
	/// <returns><c>true</c> if ad has error; otherwise, <c>false</c>.</returns>
	private bool AdHasError ()
	{
		// The integer Range excludes 100, so values 76 to 99 count as errors, 24 out of 100.
		return (Random.Range (Min, Max) > 75);
	}

	#endregion PrivateMethods
}
