using System;
using System.Collections.Generic;
using UnityEngine;

namespace garlavio {
    /// <summary>
    /// The game's entry to ads: shows each ad through the first of its providers that has one ready.
    /// </summary>
    public class AdMediation : MonoBehaviour {
        public AdSettings settings = new AdSettings();

        private List<AdProvider> providers = new List<AdProvider>();
        private OnInterstitialResult interstitialResult;
        private OnCompletedReward rewardResult;

        void Awake() {
#if USE_ADMOB
            providers.Add(gameObject.AddComponent<AdmobProvider>());
#endif
        }

        void Start() {
            foreach (AdProvider provider in providers)
                provider.OnInitialize(this);
        }

        public void ShowInterstitial(OnInterstitialResult result) {
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                result(ShowAdResult.NoInternet);
                return;
            }
            foreach (AdProvider provider in providers) {
                if (provider.IsInterstitialReady) {
                    interstitialResult = result;
                    provider.ShowInterstitial();
                    return;
                }
            }
            result(ShowAdResult.NoAds);
        }

        public void ShowReward(OnCompletedReward result) {
            foreach (AdProvider provider in providers) {
                if (provider.IsRewardReady) {
                    rewardResult = result;
                    provider.ShowReward();
                    return;
                }
            }
            result(false);
        }

        public void ShowBanner(BannerPostion position) {
            foreach (AdProvider provider in providers) {
                if (ProvidersConfig.IsSupport(provider.ID, AdType.Banner)) {
                    provider.ShowBanner(position);
                    return;
                }
            }
        }

        public void HideBanner() {
            foreach (AdProvider provider in providers) {
                if (provider.IsShowingBanner())
                    provider.HideBanner();
            }
        }

        public void OnDisplayAd(AdProvider provider, AdType type) {
            if (type == AdType.Interstitial && interstitialResult != null) {
                var result = interstitialResult;
                interstitialResult = null;
                result(ShowAdResult.ShowUp, provider.ID);
            }
        }

        /// <summary>
        /// A rewarded video dismissed before its reward completes as failed.
        /// </summary>
        public void OnDimissAd(AdProvider provider, AdType type) {
            if (type == AdType.Rewarded)
                OnCompletedReward(provider, false);
        }

        public void OnCompletedReward(AdProvider provider, Boolean isSuccess) {
            if (rewardResult != null) {
                var result = rewardResult;
                rewardResult = null;
                result(isSuccess);
            }
        }
    }
}
