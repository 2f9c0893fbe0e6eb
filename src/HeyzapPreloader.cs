/*
 * On every enable, requests an interstitial and a rewarded video unless each is already available.
 */
using UnityEngine;

public class HeyzapPreloader : MonoBehaviour {

	private HeyzapHandler _heyzap;

	private void OnEnable()
	{
		_heyzap = HeyzapHandler.Instance;
		if(!_heyzap.IsInterstitialAvailable())
			_heyzap.PreloadInterstitialAd();
		if(!_heyzap.IsRewardedVideoAvailable())
			_heyzap.PreloadRewardedVideoAd();
	}
}
