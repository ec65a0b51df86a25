// Stand-in for the Google Mobile Ads SDK, which can't run here, written from AdmobProvider's calls. No ad
// is requested: a load is answered a simulated second later on the engine stand-in's clock, loaded while
// the device is online, failed while it is not; banners and native ads write what they do to the log.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public const String TestDeviceSimulator = "SIMULATOR";

        public class Builder {
            public Builder AddTestDevice(String deviceId) {
                return this;
            }

            public Builder AddKeyword(String keyword) {
                return this;
            }

            public Builder SetGender(Gender gender) {
                return this;
            }

            public Builder SetBirthday(DateTime birthday) {
                return this;
            }

            public Builder TagForChildDirectedTreatment(Boolean tagForChildDirectedTreatment) {
                return this;
            }

            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public String Message;
    }

    public class Reward : EventArgs {
    }

    public class CustomNativeEventArgs : EventArgs {
    }

    /// <summary>
    /// The stand-in's shared part. LoadAd is answered a second later, never inside the call; IsLoaded holds
    /// from then until the ad is shown or destroyed; a shown ad opens at once and closes on a later frame.
    /// </summary>
    public abstract class SimulatedAd {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected String adUnitId;
        private Boolean loaded;
        private Coroutine answer;

        protected void Load() {
            Destroy();
            answer = EngineLoop.Run(Answer(), null, null);
        }

        private IEnumerator Answer() {
            yield return new WaitForSeconds(1f);
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
            } else {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public Boolean IsLoaded() {
            return loaded;
        }

        public void Destroy() {
            EngineLoop.Stop(c => c == answer);
            loaded = false;
        }

        protected void Present() {
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            EngineLoop.Run(Close(), null, null);
        }

        private IEnumerator Close() {
            yield return null;
            BeforeClose();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void BeforeClose() {
        }

        protected void Log(String what) {
            Debug.Log(GetType().Name + " " + adUnitId + " " + what);
        }
    }

    public class InterstitialAd : SimulatedAd {
        public InterstitialAd(String adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Load();
        }

        public void Show() {
            Present();
        }
    }

    public class BannerView : SimulatedAd {
        private readonly AdPosition position;

        public BannerView(String adUnitId, AdSize adSize, AdPosition position) {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) {
            Log("loading at " + position);
            Load();
        }

        public void Show() {
            Log("shown at " + position);
        }

        public void Hide() {
            Log("hidden");
        }
    }

    public class NativeExpressAdView : SimulatedAd {
        public NativeExpressAdView(String adUnitId, AdSize adSize, Int32 x, Int32 y) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Log("loading");
            Load();
        }

        public void Show() {
            Log("shown");
        }
    }

    public class RewardBasedVideoAd : SimulatedAd {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, String adUnitId) {
            this.adUnitId = adUnitId;
            Load();
        }

        public void Show() {
            Present();
        }

        /// <summary>
        /// The reward comes just before the video closes.
        /// </summary>
        protected override void BeforeClose() {
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
