/*
 * Logs ad lifecycle callbacks from the HeyzapHandler singleton to the Unity console, filtered by a
 * bit-flag mode. OnEnable takes the handler instance and subscribes one method per callback.
 * OnDisable removes the same methods, so repeated enable/disable cycles never stack duplicate
 * subscriptions. Each handler reads _debugMode when it fires rather than when it is subscribed, so
 * the filter can change at any time while the subscriptions stay in place.
 */
using UnityEngine;
using System;

public class HeyzapDebugger : MonoBehaviour {

	/// <summary>
	/// Each basic mode owns one bit (1, 2, 4, 8), so modes combine with |, and Off (0) fails every
	/// check.
	/// </summary>
	[Flags]
	public enum DebugMode
	{
		Off = 0,
		Interstitial = 1 << 0,
		RewardedVideo = 1 << 1,
		Banner = 1 << 2,
		Network = 1 << 3,

		/// <summary>
		/// The named pairs and triples are shortcuts only; an unnamed union such as Interstitial |
		/// Network (9) still works because the checks test bits, not names.
		/// </summary>
		Interstitial_RewardedVideo = Interstitial | RewardedVideo,
		Interstitial_Banner = Interstitial | Banner,
		RewardedVideo_Banner = RewardedVideo | Banner,

		Interstitial_RewardedVideo_Network = Interstitial_RewardedVideo | Network,
		Interstitial_Banner_Network = Interstitial_Banner | Network,
		RewardedVideo_Banner_Network = RewardedVideo_Banner | Network,

		/// <summary>
		/// All is 15, every bit set.
		/// </summary>
		All = Interstitial | RewardedVideo | Banner | Network
	}
	
	/// <summary>
	/// Stays null while HeyzapHandler.Instance is null, and in that case every Register and
	/// UnRegister method returns early and nothing is logged.
	/// </summary>
	private HeyzapHandler _heyzap;
	[SerializeField] private DebugMode _debugMode;
	
	private void OnEnable()
	{
		// The lookup is retried on each enable while the field is still null, so a later enable
		// can subscribe after a missed first one.
		if(_heyzap == null)
			_heyzap = HeyzapHandler.Instance;
		RegisterCallbacks();
	}
	
	private void OnDisable()
	{
		// Removes the delegates added in OnEnable; removing a delegate that was never added has no
		// effect on a C# delegate.
		UnRegisterCallbacks();
	}

	/// <summary>
	/// Takes effect on the next callback, with no re-subscription needed.
	/// </summary>
	public void SetDebugMode(DebugMode debugMode)
	{
		_debugMode = debugMode;
	}

	/// <summary>
	/// Tests one bit: for Interstitial_Banner (5), 5 &amp; 1 = 1 gives true, while
	/// DebugRewardedVideo gives 5 &amp; 2 = 0, false.
	/// </summary>
	private bool DebugInterstitial(DebugMode debugMode)
	{
		return (debugMode & DebugMode.Interstitial) == DebugMode.Interstitial;
	}

	private bool DebugRewardedVideo(DebugMode debugMode)
	{
		return (debugMode & DebugMode.RewardedVideo) == DebugMode.RewardedVideo;
	}

	private bool DebugBanner(DebugMode debugMode)
	{
		return (debugMode & DebugMode.Banner) == DebugMode.Banner;
	}

	private bool DebugNetwork(DebugMode debugMode)
	{
		return (debugMode & DebugMode.Network) == DebugMode.Network;
	}

	/// <summary>
	/// All four groups are subscribed whatever the mode, so switching a mode on later needs no
	/// re-registration.
	/// </summary>
	private void RegisterCallbacks()
	{
		RegisterInterstitialAdCallbacks();
		RegisterRewardedVideoAdCallbacks();
		RegisterBannerAdCallbacks();
		RegisterNetworkCallbacks();
	}

	private void UnRegisterCallbacks()
	{
		UnRegisterInterstitialAdCallbacks();
		UnRegisterRewardedVideoAdCallbacks();
		UnRegisterBannerAdCallbacks();
		UnRegisterNetworkCallbacks();
	}

	private void RegisterInterstitialAdCallbacks()
	{
		if(_heyzap == null)
			return;
		// Logs the handler reference on every registration, regardless of _debugMode.
		Debug.Log("Heyzap : " + _heyzap);
		// The interstitial, rewarded and banner hooks are public Action fields on HeyzapHandler,
		// so += combines delegates; another script assigning one of them with = would drop these
		// subscriptions.
		_heyzap.OnInterstitialAdAudioFinished += OnInterstitialAdAudioFinished;
		_heyzap.OnInterstitialAdAudioStarted += OnInterstitialAdAudioStarted;
		_heyzap.OnInterstitialAdAvailable += OnInterstitialAdAvailable;
		_heyzap.OnInterstitialAdFetchFailed += OnInterstitialAdFetchFailed;
		_heyzap.OnInterstitialAdHide += OnInterstitialAdHide;
		_heyzap.OnInterstitialAdShow += OnInterstitialAdShow;
		_heyzap.OnInterstitialAdShowFailed += OnInterstitialAdShowFailed;
	}

	/// <summary>
	/// Removes the same seven interstitial delegates that the register method added, one for one.
	/// </summary>
	private void UnRegisterInterstitialAdCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnInterstitialAdAudioFinished -= OnInterstitialAdAudioFinished;
		_heyzap.OnInterstitialAdAudioStarted -= OnInterstitialAdAudioStarted;
		_heyzap.OnInterstitialAdAvailable -= OnInterstitialAdAvailable;
		_heyzap.OnInterstitialAdFetchFailed -= OnInterstitialAdFetchFailed;
		_heyzap.OnInterstitialAdHide -= OnInterstitialAdHide;
		_heyzap.OnInterstitialAdShow -= OnInterstitialAdShow;
		_heyzap.OnInterstitialAdShowFailed -= OnInterstitialAdShowFailed;
	}

	/// <summary>
	/// Every handler below follows this pattern: the bit check for its ad type, then one formatted
	/// line naming the ad type, the state and the tag.
	/// </summary>
	private void OnInterstitialAdAvailable(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Available with tag {0}", adTag));
	}
	
	private void OnInterstitialAdShow(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Show with tag {0}", adTag));
	}
	
	private void OnInterstitialAdHide(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd Hide with tag {0}", adTag));
	}
	
	private void OnInterstitialAdShowFailed(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd ShowFailed with tag {0}", adTag));
	}
	
	private void OnInterstitialAdFetchFailed(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd FetchFailed with tag {0}", adTag));
	}
	
	private void OnInterstitialAdAudioStarted(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioStarted with tag {0}", adTag));
	}
	
	private void OnInterstitialAdAudioFinished(string adTag)
	{
		if(DebugInterstitial(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - InterstitialAd AudioFinished with tag {0}", adTag));
	}

	/// <summary>
	/// Rewarded video adds ResultComplete and ResultIncomplete, which HeyzapHandler raises for its
	/// incentivized result state strings.
	/// </summary>
	private void RegisterRewardedVideoAdCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnRewardedVideoAdAudioFinished += OnRewardedVideoAdAudioFinished;
		_heyzap.OnRewardedVideoAdAudioStarted += OnRewardedVideoAdAudioStarted;
		_heyzap.OnRewardedVideoAdAvailable += OnRewardedVideoAdAvailable;
		_heyzap.OnRewardedVideoAdFetchFailed += OnRewardedVideoAdFetchFailed;
		_heyzap.OnRewardedVideoAdHide += OnRewardedVideoAdHide;
		_heyzap.OnRewardedVideoAdResultComplete += OnRewardedVideoAdResultComplete;
		_heyzap.OnRewardedVideoAdResultIncomplete += OnRewardedVideoAdResultIncomplete;
		_heyzap.OnRewardedVideoAdShow += OnRewardedVideoAdShow;
		_heyzap.OnRewardedVideoAdShowFailed += OnRewardedVideoAdShowFailed;
	}

	private void UnRegisterRewardedVideoAdCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnRewardedVideoAdAudioFinished -= OnRewardedVideoAdAudioFinished;
		_heyzap.OnRewardedVideoAdAudioStarted -= OnRewardedVideoAdAudioStarted;
		_heyzap.OnRewardedVideoAdAvailable -= OnRewardedVideoAdAvailable;
		_heyzap.OnRewardedVideoAdFetchFailed -= OnRewardedVideoAdFetchFailed;
		_heyzap.OnRewardedVideoAdHide -= OnRewardedVideoAdHide;
		_heyzap.OnRewardedVideoAdResultComplete -= OnRewardedVideoAdResultComplete;
		_heyzap.OnRewardedVideoAdResultIncomplete -= OnRewardedVideoAdResultIncomplete;
		_heyzap.OnRewardedVideoAdShow -= OnRewardedVideoAdShow;
		_heyzap.OnRewardedVideoAdShowFailed -= OnRewardedVideoAdShowFailed;
	}

	private void OnRewardedVideoAdAvailable(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Available with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdShow(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Show with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdHide(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd Hide with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdShowFailed(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ShowFailed with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdFetchFailed(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd FetchFailed with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdAudioStarted(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioStarted with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdAudioFinished(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd AudioFinished with tag {0}", adTag));
	}

	private void OnRewardedVideoAdResultComplete(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultComplete with tag {0}", adTag));
	}
	
	private void OnRewardedVideoAdResultIncomplete(string adTag)
	{
		if(DebugRewardedVideo(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - RewardedVideoAd ResultIncomplete with tag {0}", adTag));
	}

	/// <summary>
	/// Banner has only three hooks; HeyzapHandler raises OnBannerAdError for its
	/// "banner-fetch_failed" state.
	/// </summary>
	private void RegisterBannerAdCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnBannerAdError += OnBannerAdError;
		_heyzap.OnBannerAdLeaveApplication += OnBannerAdLeaveApplication;
		_heyzap.OnBannerAdLoaded += OnBannerAdLoaded;
	}

	private void UnRegisterBannerAdCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnBannerAdError -= OnBannerAdError;
		_heyzap.OnBannerAdLeaveApplication -= OnBannerAdLeaveApplication;
		_heyzap.OnBannerAdLoaded -= OnBannerAdLoaded;
	}

	private void OnBannerAdLoaded(string adTag)
	{
		if(DebugBanner(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - BannerAd Loaded with tag {0}", adTag));
	}
	
	private void OnBannerAdError(string adTag)
	{
		if(DebugBanner(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - BannerAd Error with tag {0}", adTag));
	}
	
	private void OnBannerAdLeaveApplication(string adTag)
	{
		if(DebugBanner(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - BannerAd LeaveApplication with tag {0}", adTag));
	}

	private void RegisterNetworkCallbacks()
	{
		if(_heyzap == null)
			return;
		// OnNetworkCallback is a C# event, unlike the Action fields above, so from here it can
		// only be added to or removed from.
		_heyzap.OnNetworkCallback += OnNetworkCallback;
	}

	private void UnRegisterNetworkCallbacks()
	{
		if(_heyzap == null)
			return;
		_heyzap.OnNetworkCallback -= OnNetworkCallback;
	}

	/// <summary>
	/// Receives the network name and its callback name as forwarded by
	/// HeyzapHandler.NetworkCallbackListener.
	/// </summary>
	private void OnNetworkCallback(string network, string callback)
	{
		if(DebugNetwork(_debugMode))
			Debug.Log(string.Format("HeyzapDebugger - Network : " + network + " - Callback : " + callback));
	}
}
