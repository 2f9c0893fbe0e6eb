using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents a progress animation that fills an image corresponding
/// with progress of an asyncrone operation. 
/// For example: it can fill an image based on the loading progress
/// of a scene.
/// </summary>
public class ProgressAnimation : LoadingAnimation
{
	#region Fields

	/// <summary>
	/// The loading image that's going to fill.
	/// </summary>
	public Image Image;

	#endregion Fields

	#region Methods
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	protected override void OnEnable ()
	{
		base.OnEnable ();
		StartCoroutine (Animate ());
	}

	#endregion Methods
	
	#region PrivateMethods
	
	private IEnumerator Animate ()
	{
		var counter = 0f;

		if (_loadingScreen == null) 
		{
			// Falls back to the singleton when Init was never called.
			_loadingScreen = LoadingScreen.Instance;
		}

		while (_isAnimating) 
		{
			if (_loadingScreen != null) 
			{
				
				counter = _loadingScreen.Progress;
			}
			
			if (Image != null) 
			{
				// Divides by 100 to turn the 0 to 100 progress into the 0 to 1 fill range; for
				// example 45 gives 0.45.
				Image.fillAmount = counter / 100;
			}

			yield return null;
		}
	}
	
	#endregion PrivateMethods
}
