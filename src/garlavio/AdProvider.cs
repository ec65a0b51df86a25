/*
 * Base class for one ad network under AdMediation, which picks a provider by IsInterstitialReady,
 * IsRewardReady or ProvidersConfig banner support and then calls its Show or Hide method.
 * OnInitialize stores the mediation in manager, so an override that skips the base call leaves
 * manager null. The two Report helpers send Analytics custom events named for the failure,
 * carrying the provider's ID and, for a failed load, its message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace garlavio {
    /// <summary>
    /// One ad network behind AdMediation; the mediation initializes it in its Start.
    /// </summary>
    public abstract class AdProvider : MonoBehaviour {
        protected AdMediation manager;

        public abstract ProviderID ID { get; }

        public virtual void OnInitialize(AdMediation manager) {
            this.manager = manager;
        }

        public abstract Boolean IsInterstitialReady { get; }

        public abstract void ShowInterstitial();

        public abstract Boolean IsRewardReady { get; }

        public abstract void ShowReward();

        public abstract void ShowBanner(BannerPostion position);

        public abstract void HideBanner();

        public abstract Boolean IsShowingBanner();

        protected void ReportInterstitialTimeOut() {
            Analytics.CustomEvent("InterstitialTimeOut", new Dictionary<String, object> {
                { "provider", ID.ToString() }
            });
        }

        protected void ReportInterstitialFailedToLoad(String message) {
            Analytics.CustomEvent("InterstitialFailedToLoad", new Dictionary<String, object> {
                { "provider", ID.ToString() },
                { "message", message }
            });
        }
    }
}
