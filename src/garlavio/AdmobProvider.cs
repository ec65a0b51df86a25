using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

namespace garlavio {
    public class AdmobProvider : AdProvider {
        public AdmobProvider() {
        }

        public override ProviderID ID { get { return ProviderID.Admob; } }

        private WaitForSeconds requestFailDelay, requestTimeout;

        public override void OnInitialize(AdMediation manager) {
            base.OnInitialize(manager);
            requestFailDelay = new WaitForSeconds(manager.settings.DelayRequestFail);
            requestTimeout = new WaitForSeconds(manager.settings.InterstitialTimeOut);
            InitInterstitial();
            InitRewared();
        }

        private AdRequest CreateAdRequest() {
            AdRequest.Builder builder = new AdRequest.Builder();
            if (manager.settings.TestMode) {
                builder
                    .AddTestDevice(AdRequest.TestDeviceSimulator)
                    .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                    .AddKeyword("game")
                    .SetGender(GoogleMobileAds.Api.Gender.Male)
                    .SetBirthday(new DateTime(1985, 1, 1))
                    .TagForChildDirectedTreatment(false);
            }

            return builder.Build();
        }

        private InterstitialAd interstitial;
        private Coroutine waitInterstitialTimeout;

        private void InitInterstitial() {
            if (manager.settings.IsActiveInterstitial(ID))
                LoadInterstitialWithTimeout();
        }

        public override Boolean IsInterstitialReady {
            get { return interstitial != null && interstitial.IsLoaded(); }
        }

        public override void ShowInterstitial() {
            if (IsInterstitialReady)
                interstitial.Show();
        }

        private void DestroyInterstitial() {
            if (interstitial != null) {
                interstitial.OnAdLoaded -= HandleInterstitialLoaded;
                interstitial.OnAdFailedToLoad -= HandleInterstitialFailedToLoad;
                interstitial.OnAdOpening -= HandleInterstitialOpened;
                interstitial.OnAdClosed -= HandleInterstitialClosed;
                interstitial.OnAdLeavingApplication -= HandleInterstitialLeftApplication;
                interstitial.Destroy();
                interstitial = null;
            }
        }

        private IEnumerator LoadInterstitialDelayTask() {
            yield return requestFailDelay;
            LoadInterstitialWithTimeout();
        }

        private void LoadInterstitialWithTimeout() {
#if UNITY_ANDROID
            String adUnitId = manager.settings.AdmobAndroidIntertitial;
#elif UNITY_IPHONE
            String adUnitId = AdmobProfile.InterstitialAdIdFotIOS;
#else
            String adUnitId = "unexpected_platform";
#endif

            DestroyInterstitial();
            interstitial = new InterstitialAd(adUnitId);

            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += HandleInterstitialOpened;
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

            interstitial.LoadAd(CreateAdRequest());

            StopWaitingInterstitialTimeout();
            waitInterstitialTimeout = StartCoroutine(WaitInterstitialTimeoutTask());
        }

        private void StopWaitingInterstitialTimeout() {
            if (waitInterstitialTimeout != null)
                StopCoroutine(waitInterstitialTimeout);
        }

        private IEnumerator WaitInterstitialTimeoutTask() {
            yield return requestTimeout;
            DestroyInterstitial();
            ReportInterstitialTimeOut();
            StartCoroutine(LoadInterstitialDelayTask());
        }

        private void HandleInterstitialLeftApplication(object sender, EventArgs e) {
        }

        private void HandleInterstitialClosed(object sender, EventArgs e) {
            manager.OnDimissAd(this, AdType.Interstitial);
            LoadInterstitialWithTimeout();
        }

        private void HandleInterstitialOpened(object sender, EventArgs e) {
            manager.OnDisplayAd(this, AdType.Interstitial);
        }

        private void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs e) {
            StopWaitingInterstitialTimeout();
            ReportInterstitialFailedToLoad(e.Message);
            StartCoroutine(LoadInterstitialDelayTask());
        }

        private void HandleInterstitialLoaded(object sender, EventArgs e) {
            StopWaitingInterstitialTimeout();
        }

        private Boolean isBannerShowing;

        private BannerView bannerView;

        private BannerPostion lastBannerPos;

        public override void ShowBanner(BannerPostion position) {
            isBannerShowing = true;
            if (lastBannerPos == position && bannerView != null) {
                bannerView.Show();
            } else {
                if (bannerView != null) {
                    bannerView.OnAdLoaded -= HandleBannerLoaded;
                    bannerView.OnAdFailedToLoad -= HandleBannerFailedToLoad;
                    bannerView.OnAdOpening -= HandleBannerOpened;
                    bannerView.OnAdClosed -= HandleBannerClosed;
                    bannerView.OnAdLeavingApplication -= HandleBannerLeftApplication;
                    bannerView.Destroy();
                }

#if UNITY_ANDROID
                String adUnitId = manager.settings.AdmobAndroidBanner;
#elif UNITY_IPHONE
            String adUnitId = AdmobProfile.BannerAdIdFotIOS;
#else
            String adUnitId = "unexpected_platform";
#endif

                AdPosition adPos = position == BannerPostion.Top ? AdPosition.Top : AdPosition.Bottom;
                bannerView = new BannerView(adUnitId, AdSize.SmartBanner, adPos);

                bannerView.OnAdLoaded += HandleBannerLoaded;
                bannerView.OnAdFailedToLoad += HandleBannerFailedToLoad;
                bannerView.OnAdOpening += HandleBannerOpened;
                bannerView.OnAdClosed += HandleBannerClosed;
                bannerView.OnAdLeavingApplication += HandleBannerLeftApplication;

                bannerView.LoadAd(CreateAdRequest());
                lastBannerPos = position;
            }
        }

        public override void HideBanner() {
            if (bannerView != null)
                bannerView.Hide();
            isBannerShowing = false;
        }

        public override Boolean IsShowingBanner() {
            return isBannerShowing;
        }

        public void HandleBannerLoaded(object sender, EventArgs args) {
        }

        public void HandleBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        }

        public void HandleBannerOpened(object sender, EventArgs args) {
        }

        public void HandleBannerClosed(object sender, EventArgs args) {
        }

        public void HandleBannerLeftApplication(object sender, EventArgs args) {
        }

        private void InitRewared() {
            RewardBasedVideoAd ad = RewardBasedVideoAd.Instance;

            ad.OnAdLoaded += HandleRewardBasedVideoLoaded;
            ad.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            ad.OnAdRewarded += HandleRewardBasedVideoRewarded;
            ad.OnAdClosed += HandleRewardBasedVideoClosed;

            if (manager.settings.IsActiveReward(ID))
                LoadRewarded();
        }

        private void LoadRewarded() {
#if UNITY_ANDROID
            String adUnitId = manager.settings.AdmobAndroidRewarded;
#elif UNITY_IPHONE
            String adUnitId = AdmobProfile.RewardAdIdFotIOS;
#else
            String adUnitId = "unexpected_platform";
#endif
            AdRequest request = CreateAdRequest();
            RewardBasedVideoAd.Instance.LoadAd(request, adUnitId);
        }

        public override Boolean IsRewardReady {
            get { return RewardBasedVideoAd.Instance.IsLoaded(); }
        }

        public override void ShowReward() {
            if (RewardBasedVideoAd.Instance.IsLoaded()) {
                RewardBasedVideoAd.Instance.Show();
                manager.OnDisplayAd(this, AdType.Rewarded);
            }
        }

        private IEnumerator LoadRewardedTimer() {
            yield return requestFailDelay;
            LoadRewarded();
        }

        private void HandleRewardBasedVideoClosed(object sender, System.EventArgs e) {
            LoadRewarded();
            manager.OnDimissAd(this, AdType.Rewarded);
        }

        private void HandleRewardBasedVideoLoaded(object sender, System.EventArgs e) {
        }

        private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e) {
            StartCoroutine(LoadRewardedTimer());
        }

        private void HandleRewardBasedVideoRewarded(object sender, Reward e) {
            manager.OnCompletedReward(this, true);
        }

        private NativeExpressAdView nativeExpressAdView;

        public void RequestNativeExpressAdView() {
#if UNITY_ANDROID
            String unitId = "YOUR_ADMOB_ANDROID_NATIVE_AD_UNIT_ID";
#elif UNITY_IPHONE
            String unitId = "YOUR_ADMOB_IOS_NATIVE_AD_UNIT_ID";
#else
            String unitId = "unexpected_platform";
#endif

            nativeExpressAdView = new NativeExpressAdView(unitId, AdSize.SmartBanner, 0, 100);
            nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
        }

        public void ShowNativeAd() {
            nativeExpressAdView.Show();
        }
    }
}
