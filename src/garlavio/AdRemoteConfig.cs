/*
 * Holds ad settings as plain public fields: nullable flags, delays and a step count, plus ad
 * profile strings per ad type for Android and iOS.
 */
using System;

namespace garlavio {
    public class AdRemoteConfig {
        public Boolean? Active;
        public Boolean? IsTimeLimited;
        public Single? DelayInterstitial;
        public Single? BetweenInterstitialLimited;
        public Int32? SkipInterstitialStep;
        /// <summary>
        /// This field starts true; the other nullable fields start null.
        /// </summary>
        public Boolean? IsSkipInterstitial = true;
        public String InterstitialProfilesAndroid;
        public String RewardProfilesAndroid;
        public String BannerProfilesAndroid;
        public String InterstitialProfilesIOS;
        public String RewardProfilesIOS;
        public String BannerProfilesIOS;
    }
}
