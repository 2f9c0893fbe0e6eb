/*
 * Wraps the Heyzap ads SDK behind a single scene instance. It starts the SDK, exposes fetch, show
 * and availability calls for interstitial, rewarded video and banner ads, and turns the SDK's
 * string-based display callbacks into typed hooks. Awake claims the static instance. Init, which
 * HeyzapSetup calls from Start, registers three display listeners and a network listener and then
 * starts the SDK. Each listener logs the raw state and tag, then invokes every hook whose state
 * string matches.
 */
using UnityEngine;
using System;

public class HeyzapHandler : MonoBehaviour {
	
    public enum BannerPosition
    {
        Top,
        Bottom
    }
	
	/// <summary>
	/// Set by the first Awake; until then Instance returns null.
	/// </summary>
	private static HeyzapHandler _instance;

	/// <summary>
	/// As a C# event this can only be added to or removed from outside the class; the per-state
	/// hooks below are plain Action fields, which outside code can also invoke or replace.
	/// </summary>
	public event Action<string, string> OnNetworkCallback;

	/// <summary>
	/// Raised only for the interstitial "hide" and "fetch_failed" states, after the matching
	/// OnInterstitialAd hook; rewarded and banner states never raise them.
	/// </summary>
	public event Action handleFinished;
	public event Action handleFailed;
	
	public Action<string> OnInterstitialAdAvailable;
	public Action<string> OnInterstitialAdShow;
	public Action<string> OnInterstitialAdHide;
	public Action<string> OnInterstitialAdShowFailed;
	public Action<string> OnInterstitialAdFetchFailed;
	public Action<string> OnInterstitialAdAudioStarted;
	public Action<string> OnInterstitialAdAudioFinished;

	public Action<string> OnBannerAdLoaded;
	public Action<string> OnBannerAdError;
	public Action<string> OnBannerAdLeaveApplication;

	public Action<string> OnRewardedVideoAdAvailable;
	public Action<string> OnRewardedVideoAdShow;
	public Action<string> OnRewardedVideoAdHide;
	public Action<string> OnRewardedVideoAdShowFailed;
	public Action<string> OnRewardedVideoAdFetchFailed;
	public Action<string> OnRewardedVideoAdAudioStarted;
	public Action<string> OnRewardedVideoAdAudioFinished;
	public Action<string> OnRewardedVideoAdResultComplete;
	public Action<string> OnRewardedVideoAdResultIncomplete;

	public static HeyzapHandler Instance
	{
		get
		{
			return _instance;
		}
	}  
	
    private const string PublisherID = "YOUR_PUBLISHER_ID";

	/// <summary>
	/// Read only in Init; later changes need InternalDebugLogs or ThirdPartyDebugLogs to be called
	/// directly.
	/// </summary>
	[SerializeField] private bool _showMediationTestSuite;
	[SerializeField] private bool _showInternalDebugLogs;
	[SerializeField] private bool _showThirdPartyDebugLogs;


	public void Init()
	{
		Heyzap.HeyzapAds.SetNetworkCallbackListener(NetworkCallbackListener);
		
		// These three listeners route every display state into InterstitialAdCallback,
		// RewardedVideoAdCallback and BannerAdCallback below.
		Heyzap.HZInterstitialAd.SetDisplayListener(InterstitialAdCallback);
		Heyzap.HZIncentivizedAd.SetDisplayListener(RewardedVideoAdCallback);
		Heyzap.HZBannerAd.SetDisplayListener(BannerAdCallback);
		
		Heyzap.HeyzapAds.Start(PublisherID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		
		if(_showMediationTestSuite)
			Heyzap.HeyzapAds.ShowMediationTestSuite();

		InternalDebugLogs(_showInternalDebugLogs);
		ThirdPartyDebugLogs(_showThirdPartyDebugLogs);
	}

	public void InternalDebugLogs(bool isEnabled)
	{
		if(isEnabled)
			Heyzap.HeyzapAds.ShowDebugLogs();
		else
			Heyzap.HeyzapAds.HideDebugLogs();
	}

	public void ThirdPartyDebugLogs(bool isEnabled)
	{
		if(isEnabled)
			Heyzap.HeyzapAds.ShowThirdPartyDebugLogs();
		else
			Heyzap.HeyzapAds.HideThirdPartyDebugLogs();
	}

	public void ExpensiveWork(bool isPaused)
	{
		// true pauses and false resumes.
		if(isPaused)
			Heyzap.HeyzapAds.PauseExpensiveWork();
		else
			Heyzap.HeyzapAds.ResumeExpensiveWork();
	}

    public void NetworkCallbackListener(string network, string callback)
	{
		// The null check skips invocation when there are no subscribers.
		if(OnNetworkCallback != null)
			OnNetworkCallback(network, callback);
	}
	
	public void PreloadInterstitialAd()
	{
		Heyzap.HZInterstitialAd.Fetch();
	}
	
	public void PreloadInterstitialAd(string tag)
	{
		Heyzap.HZInterstitialAd.Fetch(tag);
	}
	
	public void ShowInterstitialAd()
	{
		Heyzap.HZInterstitialAd.Show();
	}
	
	public void ShowInterstitialAd(string tag)
	{
		Heyzap.HZIncentivizedShowOptions options = null;
		// Builds an HZIncentivizedShowOptions holding only the tag and passes it to the
		// interstitial ShowWithOptions; a null tag throws ArgumentNullException before anything is
		// shown.
		if (tag != null) {
			options = new Heyzap.HZIncentivizedShowOptions();
			options.Tag = tag;
			Heyzap.HZInterstitialAd.ShowWithOptions(options);
		}
		else
			throw new ArgumentNullException("tag");
	}
	
	/// <summary>
	/// Shows the interstitial, fetching one first when none is available.
	/// </summary>
	public void LoadAd()
	{
		// Show is called in the same call right after Fetch, without waiting for an "available"
		// state.
		if(!IsInterstitialAvailable())
			PreloadInterstitialAd();
		ShowInterstitialAd();
	}

	public bool IsInterstitialAvailable()
	{
		return Heyzap.HZInterstitialAd.IsAvailable();
	}
	
	public bool IsInterstitialAvailable(string tag)
	{
		if (tag != null)
			return Heyzap.HZInterstitialAd.IsAvailable(tag);
		else
			throw new ArgumentNullException("tag");
	}
	
	public void ShowBannerAd(BannerPosition position = BannerPosition.Bottom, string tag = null)
	{	
		Heyzap.HZBannerShowOptions options = new Heyzap.HZBannerShowOptions();
		// Only Top maps to "top"; any other value, including the default, becomes "bottom".
		options.Position = position == BannerPosition.Top ? "top" : "bottom";
		// A null tag leaves Tag unset on the options object.
		if(tag != null)
			options.Tag = tag;
		
		Heyzap.HZBannerAd.ShowWithOptions(options);
	}	
	
	
	public void HideBannerAd()
	{
		Heyzap.HZBannerAd.Hide();
	}	
	
	public void DestroyBannerAd()
	{
		Heyzap.HZBannerAd.Destroy();
	}	

	public void PreloadRewardedVideoAd()
	{
		Heyzap.HZIncentivizedAd.Fetch();
	}

	public void PreloadRewardedVideoAd(string tag)
	{
		Heyzap.HZIncentivizedAd.Fetch(tag);
	}

	public void ShowRewardedVideoAds()
	{
		// Unlike ShowInterstitialAd, this checks availability first and does nothing when no
		// rewarded video is available.
		if(Heyzap.HZIncentivizedAd.IsAvailable())
			Heyzap.HZIncentivizedAd.Show();
	}
	
	public void ShowRewardedVideoAds(string tag)
	{
		Heyzap.HZIncentivizedShowOptions options = null;
		// A null tag throws; a tag with nothing available returns without showing or reporting
		// anything.
		if (tag != null) {
			options = new Heyzap.HZIncentivizedShowOptions();
			options.Tag = tag;
			if(Heyzap.HZIncentivizedAd.IsAvailable(tag))
				Heyzap.HZIncentivizedAd.ShowWithOptions(options);
		}
		else
			throw new ArgumentNullException("tag");
	}

	public bool IsRewardedVideoAvailable()
	{
		return Heyzap.HZIncentivizedAd.IsAvailable();
	}

	public bool IsRewardedVideoAvailable(string tag)
	{
		if (tag != null)
			return Heyzap.HZIncentivizedAd.IsAvailable(tag);
		else
			throw new ArgumentNullException("tag");
	}

	private void Awake()
	{
		// A later duplicate destroys its whole GameObject, including any other components on it,
		// and the first instance stays.
		if(Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
	}

	private void BannerAdCallback(string adState, string adTag)
	{
		Debug.Log("BannerAdCallback AdState : " + adState + " - AdTag : " + adTag);
		// Each check is independent, so every hook whose state matches fires; states not listed
		// here are only logged.
		if(adState.Equals("banner-loaded") && OnBannerAdLoaded != null)
			OnBannerAdLoaded(adTag);
		if(adState.Equals("banner-fetch_failed") && OnBannerAdError != null)
			OnBannerAdError(adTag);
		if(adState.Equals("leave_application") && OnBannerAdLeaveApplication != null)
			OnBannerAdLeaveApplication(adTag);

	}
	
	private void InterstitialAdCallback(string adState, string adTag)
	{
		Debug.Log("InterstitialAdCallback AdState : " + adState + " - AdTag : " + adTag);
		// For ("hide", tag), OnInterstitialAdHide(tag) runs and then handleFinished(); for
		// ("fetch_failed", tag), OnInterstitialAdFetchFailed(tag) runs and then handleFailed().
		if(adState.Equals("show") && OnInterstitialAdShow != null)
			OnInterstitialAdShow(adTag);
		if(adState.Equals("available") && OnInterstitialAdAvailable != null)
			OnInterstitialAdAvailable(adTag);
		if(adState.Equals("hide") && OnInterstitialAdHide != null)
			OnInterstitialAdHide(adTag);
		if(adState.Equals("hide") && handleFinished != null)
			handleFinished();
		if(adState.Equals("fetch_failed") && OnInterstitialAdFetchFailed != null)
			OnInterstitialAdFetchFailed(adTag);
		if(adState.Equals("fetch_failed") && handleFailed != null)
			handleFailed();
		if(adState.Equals("audio_starting") && OnInterstitialAdAudioStarted != null)
			OnInterstitialAdAudioStarted(adTag);
		if(adState.Equals("audio_finished") && OnInterstitialAdAudioFinished != null)
			OnInterstitialAdAudioFinished(adTag);
	}

	private void RewardedVideoAdCallback(string adState, string adTag)
	{
		Debug.Log("RewardedVideoAdCallback AdState : " + adState + " - AdTag : " + adTag);
		// Same dispatch as the interstitial listener plus the two incentivized result states, but
		// handleFinished and handleFailed are never raised here.
		if(adState.Equals("show") && OnRewardedVideoAdShow != null)
			OnRewardedVideoAdShow(adTag);
		if(adState.Equals("available") && OnRewardedVideoAdAvailable != null)
			OnRewardedVideoAdAvailable(adTag);
		if(adState.Equals("hide") && OnRewardedVideoAdHide != null)
			OnRewardedVideoAdHide(adTag);
		if(adState.Equals("fetch_failed") && OnRewardedVideoAdFetchFailed != null)
			OnRewardedVideoAdFetchFailed(adTag);
		if(adState.Equals("audio_starting") && OnRewardedVideoAdAudioStarted != null)
			OnRewardedVideoAdAudioStarted(adTag);
		if(adState.Equals("audio_finished") && OnRewardedVideoAdAudioFinished != null)
			OnRewardedVideoAdAudioFinished(adTag);
		if(adState.Equals("incentivized_result_complete") && OnRewardedVideoAdResultComplete != null)
			OnRewardedVideoAdResultComplete(adTag);
		if(adState.Equals("incentivized_result_incomplete") && OnRewardedVideoAdResultIncomplete != null)
			OnRewardedVideoAdResultIncomplete(adTag);
	}
}
