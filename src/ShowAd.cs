using UnityEngine;

/// <summary>
/// Represents a show ad class that will show an ad every 'x' times.
/// Every x times the user makes an 'action'.
/// For example: showing the loadingscreen is an user 'action'.
/// </summary>
public class ShowAd : MonoBehaviour, IAdHandler
{
	#region PrivateFields

	private const string ErrorMessage = "Ad has error try again later";

	private const string SuccesMessage = "Ad is showed succesfully";

	private int _counter;

	[SerializeField]
	private int _showAdEach = 3;

	#endregion PrivateFields

	#region PublicMethods
	
	/// <summary>
	/// Determines whether an ad is available.
	/// </summary>
	/// <returns><c>true</c> if an ad is available, otherwise <c>false</c>.</returns>
	public bool AdAvailable ()
	{
		return HeyzapHandler.Instance != null ? 
			HeyzapHandler.Instance.IsInterstitialAvailable () :
				false;
	}
	
	/// <summary>
	/// Shows an ad every 'x' times. If the 'x' times are not yet reached than the ad will
	/// not go into the queue. If 'x' times are reached the ad queue is activated
	/// with the loading of the scene.
	/// </summary>
	/// <param name="onAdCompleted">Status of the current situation.</param>
	public void Show (System.Action<string> onAdCompleted)
	{
		_counter++;

		// With the default of 3, requests 1 and 2 finish at once with a message and the third one
		// loads an ad.
		if (_counter < _showAdEach) 
		{
			Debug.Log("Counter : " + _counter);
			Raise (onAdCompleted, "It's not yet time to show an ad.");
			return;
		}
		
		// The counter is reset before the handler check, so a missing handler still uses up the
		// turn.
		_counter = 0;
		
		var handler = HeyzapHandler.Instance;
		
		if (handler == null) 
		{
			Raise (onAdCompleted, "Adshandler instance is null");
			return;
		}
		
		Debug.Log ("ShowAd - Show - Begin - AdsHandler instance is not null");

		// Both listeners are removed when either one is called, so a later ad event does not call
		// this request's callback again.
		System.Action failed = null, finished = null;
		failed = () => {
			handler.handleFailed -= failed;
			handler.handleFinished -= finished;
			Raise (onAdCompleted, ErrorMessage);
			Debug.Log ("ShowAd - Show - handleFailed");
		};
		
		finished = () => {
			handler.handleFailed -= failed;
			handler.handleFinished -= finished;
			Raise (onAdCompleted, SuccesMessage);
			Debug.Log ("ShowAd - Show - handleFinished");
		};
		
		handler.handleFailed += failed;
		handler.handleFinished += finished;
		
		Debug.Log ("ShowAd - Show - LoadAd");
		handler.LoadAd ();
	}

	#endregion PublicMethods

	#region PrivateMethods

	private void Raise (System.Action<string> handler, string message)
	{
		if (handler != null) 
		{
			handler (message);
		}
	}
	#endregion PrivateMethods
}
