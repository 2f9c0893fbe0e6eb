using UnityEngine;

/// <summary>
/// Represents a loadingscreen handler that shows or hide the loadingscreen if the parent gameobject gets enabled.
/// </summary>
public class LoadingScreenHandler : MonoBehaviour
{
	[SerializeField, Header ("Show on start, otherwise hide on start!")]
	private bool _showOnStart;

	[SerializeField, Header ("Use OnDisable to revert the action happend at OnEnable")]
	private bool _useOnDisable;

	private void OnEnable ()
	{
		// Skipped when the LoadingScreen singleton is not present yet.
		if (LoadingScreen.Instance == null) 
		{
			return;
		}

		if (_showOnStart) 
		{
			LoadingScreen.Instance.ShowLoadingScreen ();
		} 
		else 
		{
			LoadingScreen.Instance.HideLoadingScreen ();
		}
	}

	private void OnDisable ()
	{
		if (LoadingScreen.Instance == null) 
		{
			return;
		}

		// Without this flag, disabling leaves the screen in the state set in OnEnable.
		if (!_useOnDisable) 
		{
			return;
		}
		
		if (_showOnStart) 
		{
			LoadingScreen.Instance.HideLoadingScreen ();
		} 
		else 
		{
			LoadingScreen.Instance.ShowLoadingScreen ();
		}
	}

}
