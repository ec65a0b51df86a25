using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
#if USE_ADMOB
using GoogleMobileAds.Api;
#endif

namespace garlavio
{
    public enum AdType
    {
        Interstitial,
        Rewarded,
        Banner,
        Video,
        Native
    }

    public enum BannerPostion
    {
        Top,
        Bottom
    }

    public enum ShowAdResult
    {
        ShowUp,
        NoInternet,
        NoAds
    }

    [SerializeField]
    public enum ProviderID
    {
        Admob,
        ChartBoost,
        UnityAd,
        Vungle
    }

    public delegate void OnInterstitialResult(ShowAdResult result, ProviderID? providerId = null);

    public delegate void OnCompletedReward(bool isSuccess);

}
