/*
 * Inspector-serialized ad options: test mode, the failed-request delay and interstitial timeout in
 * seconds, and the Admob Android unit ids. Whether interstitials or rewards are active depends
 * only on ProvidersConfig, never on these fields.
 */
using System;

namespace garlavio {
    /// <summary>
    /// Filled in the inspector; delays are in seconds.
    /// </summary>
    [Serializable]
    public class AdSettings {
        public Boolean TestMode;
        public Single DelayRequestFail;
        public Single InterstitialTimeOut;
        public String AdmobAndroidIntertitial;
        public String AdmobAndroidBanner;
        public String AdmobAndroidRewarded;

        public Boolean IsActiveInterstitial(ProviderID id) {
            return ProvidersConfig.IsSupport(id, AdType.Interstitial);
        }

        public Boolean IsActiveReward(ProviderID id) {
            return ProvidersConfig.IsSupport(id, AdType.Rewarded);
        }
    }
}
