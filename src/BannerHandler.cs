/*
 * Shows or hides the banner ad while this object is active, then reverses that when it is
 * deactivated.
 */
using UnityEngine ;

public class BannerHandler : MonoBehaviour
{
    [SerializeField] private bool enableBannerOnStart ;

    private void OnEnable ()
    {
        if ( enableBannerOnStart )
            HeyzapHandler.Instance.ShowBannerAd() ;

        else
            HeyzapHandler.Instance.HideBannerAd() ;
    }

    /// <summary>
    /// Mirrors OnEnable, so a screen that hid the banner shows it again on exit.
    /// </summary>
    private void OnDisable ()
    {
        if ( enableBannerOnStart )
            HeyzapHandler.Instance.HideBannerAd() ;

        else
            HeyzapHandler.Instance.ShowBannerAd() ;
    }
}
