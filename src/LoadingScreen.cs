using System.Collections;
using UnityEngine;

/// <summary>
/// Represents a loading screen that handles the loading process of loading a scene by using an <see cref="LoadMode"/>.
/// </summary>
/// <remarks>
/// Reference: http://docs.unity3d.com/ScriptReference/Application.LoadLevelAdditive.html 
/// </remarks>
public class LoadingScreen : MonoBehaviour
{
	#region Fields
	
	private static LoadingScreen _instance;
	
	[SerializeField]
	private GameObject _screen;

	[SerializeField]
	private GameObject _backOverlay;

	[SerializeField]
	private GameObject _background;
	
	[SerializeField]
	private bool _giveRandomLoadingAnimation;

	[SerializeField]
	private LoadingAnimation[] _animations;
	
	[SerializeField]
	private LoadingAnimation _defaultAnimation;
	
	private ISceneLoader _sceneLoader;
	
	private IAdHandler _adHandler;
	
	private LoadingAnimation _loadingAnimation;
	
	private bool _isShowingAd;
	
	private float _currentProgress;
	
	/// <summary>
	/// Randomized fake loads use duration ± 1.5 seconds, after the duration is first raised to at
	/// least 1.5.
	/// </summary>
	private float _randomizeFactor = 1.5f;
	
	#endregion Fields
	
	#region Properties

	/// <summary>
	/// Gets the instance of the <see cref="LoadingScreen"/> class.
	/// </summary>
	public static LoadingScreen Instance 
	{
		get 
		{ 
			return _instance; 
		}
	}

	/// <summary>
	/// Gets the progress of the loading process.
	/// </summary>
	public float Progress
	{
		get 
		{ 
			return _currentProgress; 
		}
	}
	
	#endregion Properties
	
	#region Methods
	
	/// <summary>
	/// Loads the scene and shows the <see cref="LoadingScreen"/> by using the specified 
	/// name of the scene. The scene will be loaded with the load mode <see cref="LoadMode.Single"/>.
	/// </summary>
	/// <param name="name">The name of the scene.</param>
	/// <param name="showAd">Whether an ad should be shown after the loading process, useful for 
	/// monetisation of the game. Can be set to <c>False</c> if there's no ad available.</param>
	public void LoadSceneAndShowLoadingScreen (string name, bool showAd=false)
	{
		StartCoroutine (Loading (name, showAd));
	}
	
	/// <summary>
	/// Loads the scene and shows the <see cref="LoadingScreen"/> by using the specified 
	/// index of the scene. The scene will be loaded with the load mode <see cref="LoadMode.Single"/>.
	/// </summary>
	/// <param name="name">The index of the scene.</param>
	/// <param name="showAd">Whether an ad should be shown after the loading process, useful for 
	/// monetisation of the game. Can be set to <c>False</c> if there's no ad available.</param>
	public void LoadSceneAndShowLoadingScreen (int index, bool showAd = false)
	{
		StartCoroutine (Loading (string.Empty, showAd, index));
	}

	/// <summary>
	/// Fakes an loading scene for a certain amount of time.
	/// </summary>
	/// <param name="duration">The duration of the fake loadingscreen</param>
	/// <param name="showAd">Whether an ad should be shown after the loading process, useful for 
	/// monetisation of the game. Can be set to <c>False</c> if there's no ad available.</param>
	/// <param name="randomize">Whether the duration should be randomised to make it like a real loading scene.</param>
	public void ShowFakeLoadingScreen(float duration, bool showAd = false, bool randomize = false)
	{
		StartCoroutine (FakeLoading (duration, showAd, randomize));	
	}

	/// <summary>
	/// Shows the loading screen.
	/// </summary>
	public void ShowLoadingScreen ()
	{
		if (_screen != null) 
		{
			_screen.SetActive (true);
		}

		ShowBackground ();
		ShowLoadingAnimation ();
	}

	/// <summary>
	/// Hides the loading screen.
	/// </summary>
	public void HideLoadingScreen ()
	{
		if (_screen != null) 
		{
			_screen.SetActive (false);
		}
	}

	#endregion Methods

	#region PrivateMethods

	private void Awake ()
	{
		// When an instance already exists, only this component is destroyed, and the first one
		// stays the instance.
		if (_instance != null) 
		{
			Destroy (this);
			return;
		}
		
		_instance = this;
		_sceneLoader = new SceneLoader ();
		// The ad handler must sit on the same object; Loading and FakeLoading call it without a
		// null check.
		_adHandler = GetComponent (typeof(IAdHandler)) as IAdHandler;
		
		DontDestroyOnLoad (this);
	}

	private void Start ()
	{
		ShowLoadingAnimation ();
	}

	private void ShowLoadingAnimation ()
	{
		if (_loadingAnimation != null) 
		{
			_loadingAnimation.gameObject.SetActive (false);
		}
	
		// Random selection applies only when enabled and the array is not empty; otherwise the
		// default animation is used, and it must be assigned.
		_loadingAnimation = GetLoadingAnimation (_giveRandomLoadingAnimation);

		if (_loadingAnimation != null) 
		{
			_loadingAnimation.Init (this);
		}
	}

	private LoadingAnimation GetLoadingAnimation (bool random)
	{
		var animation = _defaultAnimation;
		
		if (random && _animations != null && _animations.Length > 0) 
		{
			var randomRange = Random.Range (0, _animations.Length);
			animation = _animations [randomRange];
		}
		
		return ReturnAndEnable (animation);
	}

	private void ShowBlackOverlay ()
	{
		if (_backOverlay != null) 
		{
			_backOverlay.SetActive (true);
		}
	}

	private void HideBlackOverlay ()
	{
		if (_backOverlay != null) 
		{
			_backOverlay.SetActive (false);
		}
	}

	private void ShowBackground ()
	{
		if (_background != null) 
		{
			_background.SetActive (true);
		}
	}

	private void HideBackground ()
	{
		if (_background != null) 
		{
			_background.SetActive (false);
		}
	}

	private LoadingAnimation ReturnAndEnable (LoadingAnimation loadingAnimation)
	{
		loadingAnimation.gameObject.SetActive (true);
		return loadingAnimation;
	}

	private bool ShowAd ()
	{
		var result = false;
		Debug.Log ("LoadingScreen - ShowAd - Begin");

		if (!_isShowingAd) 
		{
			_isShowingAd = true;
			Debug.Log ("LoadingScreen - ShowAd - Is not showing ad, so show");

			// The result is true only if the handler calls back synchronously; FakeAd's delayed
			// success and ShowAd's load path both come back later, so false is returned.
			_adHandler.Show ((string status) => 
			             	{
				Debug.Log ("Ad status : " + status);
				result = true;
				_isShowingAd = false;
			});
		}

		Debug.Log ("LoadingScreen - ShowAd - End");
		return result;
	}

	#endregion PrivateMethods
	
	#region Coroutines
	
	private IEnumerator Loading (string name, bool showAd, int index = -1)
	{
		var counter = 0f;

		ShowLoadingScreen ();
		ShowBlackOverlay ();

		_currentProgress = 0f;

		// An index of -1 marks a load by name; any other index loads by build index.
		var async = index == -1 ? 			 
			_sceneLoader.LoadSceneAsync (name, LoadMode.Single) :
				_sceneLoader.LoadSceneAsync (index, LoadMode.Single);
		
		while (!async.isDone) 
		{			
			// AsyncOperation progress runs from 0 to 1, so it is scaled to 0 to 100.
			_currentProgress = async.progress * 100;
 			yield return async.isDone;
		}

		_currentProgress = 100;
		HideBackground ();

		// Only a caller's showAd asks for an ad. ShowAd is evaluated within the condition, so it
		// may be called twice; the _isShowingAd flag blocks the second call while the first is
		// still pending.
		if (showAd && _adHandler.AdAvailable () && ShowAd ()) 
		{
			ShowAd ();
		}

		// Keeps the overlay up for two seconds in total after loading; for a real load the counter
		// starts at zero here.
		while (counter < 2f) 
		{
			counter += Time.deltaTime;

			if (counter > 2f) 
			{
				HideBlackOverlay ();
			}
			
			yield return null;
		}
	
		// Cleared here so that a pending ad callback cannot keep blocking the next load.
		_isShowingAd = false;	
		HideLoadingScreen ();
	}

	private IEnumerator FakeLoading (float duration, bool showAd, bool randomize)
	{
		var loading = true;
		var counter = 0f;

		ShowLoadingScreen ();
		ShowBlackOverlay ();

		_currentProgress = 0f;

		// Durations below one second are raised to one; with randomize, 1 becomes 1.5 and then a
		// value from 0 to 3.
		if (duration < 1f) 
		{
			duration = 1f;
		}

		if (randomize) 
		{
			if (duration < _randomizeFactor) 
			{
				duration = _randomizeFactor;
			}

			duration = Random.Range (duration - _randomizeFactor, duration + _randomizeFactor);
		}

		while (loading) 
		{
			counter += Time.deltaTime;
			
			_currentProgress = (counter / duration) * 100;

			if (counter > duration) 
			{
				loading = false;
			}

			yield return counter;
		}

		_currentProgress = 100;
		HideBackground ();

		if (showAd && _adHandler.AdAvailable () && ShowAd ()) 
		{
			ShowAd ();
		}

		// The counter already holds the loading time, so for loads of two seconds or more this
		// wait is skipped and the overlay is hidden after it.
		while (counter < 2f) 
		{
			counter += Time.deltaTime;

			if (counter > 2f) 
			{
				HideBlackOverlay ();
			}
			
			yield return null;
		}

		HideBlackOverlay ();
		_isShowingAd = false;	
		HideLoadingScreen ();
	}

	#endregion Coroutines
}
