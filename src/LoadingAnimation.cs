using UnityEngine;

/// <summary>
/// Represents a loading animation that can be added onto the loadingscreen.
/// </summary>
public class LoadingAnimation : MonoBehaviour 
{
	#region ProtectedFields

	/// <summary>
	/// The loading screen.
	/// </summary>
	protected LoadingScreen _loadingScreen;

	/// <summary>
	/// The progress.
	/// </summary>
	protected float _progress;

	/// <summary>
	/// The is animating.
	/// </summary>
	protected bool _isAnimating;

	#endregion ProtectedFields

	#region Methods

	/// <summary>
	/// Init the specified loadingScreen.
	/// </summary>
	/// <param name="loadingScreen">Loading screen.</param>
	public void Init (LoadingScreen loadingScreen)
	{
		_loadingScreen = loadingScreen;
	}

	/// <summary>
	/// Show this instance.
	/// </summary>
	public virtual void Show ()
	{
		gameObject.SetActive (true);
	}	

	#endregion Methods

	#region ProtectedMethods

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	protected virtual void Update ()
	{
		if (!_isAnimating) 
		{
			return;
		}

		if (_loadingScreen != null) 
		{
			// Progress is on a 0 to 100 scale, copied from the loading screen.
			_progress = _loadingScreen.Progress;
		}
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	protected virtual void OnEnable ()
	{
		_isAnimating = true;
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	protected virtual void OnDisable ()
	{
		// Disabling clears the progress and the animating flag, so the next enable starts again
		// from zero.
		ResetValues ();
	}

	/// <summary>
	/// Resets the values.
	/// </summary>
	protected virtual void ResetValues ()
	{
		_progress = 0f;
		_isAnimating = false;
		gameObject.SetActive (false);
	}

	#endregion ProtectedMethods
}
