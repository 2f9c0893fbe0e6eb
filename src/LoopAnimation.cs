using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents a loop animation class that repeats the process of filling
/// an image from 0 to 1, indefinetly or until the progress gets
/// choosed to stop.
/// </summary>
public class LoopAnimation : LoadingAnimation
{
	#region Fields

	/// <summary>
	/// The loading image that's going to fill.
	/// </summary>
	public Image Image;

	/// <summary>
	/// The duration of the animation.
	/// </summary>
	public float Duration;

	private float _counter;
	private bool _isRunning;

	#endregion Fields

	#region ProtectedMethods

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	protected override void OnEnable ()
	{	
		// The base enable sets the animating flag first; the Animate loop exits at once without
		// it.
		base.OnEnable ();
		StartAnimation ();
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		StopAnimation ();
	}

	/// <summary>
	/// Starts the animation.
	/// </summary>
	protected virtual void StartAnimation ()
	{
		_counter = 0;

		// The running flag prevents a second coroutine when a completed cycle restarts the
		// animation.
		if (!_isRunning) 
		{
			StartCoroutine (Animate ());
		}
	}

	/// <summary>
	/// Stops the animation.
	/// </summary>
	protected virtual void StopAnimation ()
	{
		_isAnimating = false;
		_isRunning = false;
		StopAllCoroutines ();
	}

	/// <summary>
	/// Raises the complete event.
	/// </summary>
	protected virtual void OnComplete ()
	{
		StartAnimation ();
	}

	#endregion ProtectedMethods

	#region PrivateMethods

	private IEnumerator Animate ()
	{
		_isRunning = true;

		while (_isAnimating) 
		{
			_counter += Time.deltaTime;

			// Once past Duration the counter is reset to 0 before the fill is set, so the image
			// drops back to empty.
			if (_counter > Duration) 
			{
				OnComplete ();
			}

			if (Image != null) 
			{
				Image.fillAmount = _counter / Duration;
			}

			yield return null;
		}
	}

	#endregion PrivateMethods
}
