using UnityEngine ;

public class BannerHandler : MonoBehaviour
{
    /// <summary>
    /// True shows the banner while this object is enabled and hides it once disabled; false does
    /// the reverse.
    /// </summary>
    [SerializeField] private bool enableBannerOnStart ;

    private void OnEnable ()
    {
        if ( enableBannerOnStart )
            AdsHandler.Instance.ShowBannerAd() ;

        else
            AdsHandler.Instance.HideBannerAd() ;
    }

    private void OnDisable ()
    {
        if ( enableBannerOnStart )
            AdsHandler.Instance.HideBannerAd() ;

        else
            AdsHandler.Instance.ShowBannerAd() ;
    }
}
