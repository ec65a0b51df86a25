using System;

namespace garlavio {
    /// <summary>
    /// iOS ad unit ids for the UNITY_IPHONE build: Google's published test ids.
    /// </summary>
    public static class AdmobProfile {
        public const String InterstitialAdIdFotIOS = "ca-app-pub-3940256099942544/4411468910";
        public const String BannerAdIdFotIOS = "ca-app-pub-3940256099942544/2934735716";
        public const String RewardAdIdFotIOS = "ca-app-pub-3940256099942544/1712485313";
    }
}
