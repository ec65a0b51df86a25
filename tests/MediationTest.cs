/*
 * Tests ad mediation by advancing a simulated scene clock with Scene.Play, then checking callback
 * results, provider readiness and the text written to standard output. The base class gives each
 * test a fresh scene. The constructor then takes the mediation object and its Admob provider from
 * that scene. Callbacks store their arguments so the assertions can run after the calls return,
 * and analytics events are counted in the captured output.
 */
using System;
using garlavio;
using UnityEngine;
using Xunit;

public class MediationTest : SceneTest {
    private readonly AdMediation ads;
    private readonly AdmobProvider admob;
    /// <summary>
    /// Null until a show callback runs, which sets this field and by together.
    /// </summary>
    private ShowAdResult? shown;
    private ProviderID? by;

    public MediationTest() {
        ads = Scene.Mediation();
        admob = ads.GetComponent<AdmobProvider>();
    }

    private void ShowInterstitial() {
        ads.ShowInterstitial((result, id) => { shown = result; by = id; });
    }

    /// <summary>
    /// Splitting on the marker gives one more piece than there are matches, so two matches give
    /// three pieces and the method returns 2.
    /// </summary>
    private Int32 Reports(String name) {
        return output.ToString().Split("Analytics " + name + " provider=Admob").Length - 1;
    }

    [Fact]
    public void InterstitialShowsUpOnceLoadedAndLoadsAgainAfterClosing() {
        // Half a second is too early for an interstitial, so the show reports NoAds; after one
        // more half second it shows.
        Scene.Play(0.5f);
        ShowInterstitial();
        Assert.Equal(ShowAdResult.NoAds, shown);
        Scene.Play(0.5f);
        ShowInterstitial();
        Assert.Equal((ShowAdResult.ShowUp, ProviderID.Admob), (shown, by));
        // Showing uses up the ad, and the provider is ready again only after more loading time.
        Assert.False(admob.IsInterstitialReady);
        Scene.Play(1.25f);
        Assert.True(admob.IsInterstitialReady);
    }

    [Fact]
    public void OfflineGivesNoInternetAndAFailedLoadIsRetriedAfterTheDelay() {
        Application.internetReachability = NetworkReachability.NotReachable;
        Scene.Play(1);
        Assert.Equal(1, Reports("InterstitialFailedToLoad"));
        ShowInterstitial();
        Assert.Equal(ShowAdResult.NoInternet, shown);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Readiness changes between 2.75 and 3 seconds after reconnecting, which pins down the
        // retry delay.
        Scene.Play(2.75f);
        Assert.False(admob.IsInterstitialReady);
        Scene.Play(0.25f);
        Assert.True(admob.IsInterstitialReady);
    }

    [Fact]
    public void SlowInterstitialIsDestroyedReportedAndRetried() {
        // With a half-second limit, the first attempt times out by 1.25 seconds and the retry
        // times out again by 3 seconds.
        ads.settings.InterstitialTimeOut = 0.5f;
        Scene.Play(1.25f);
        Assert.False(admob.IsInterstitialReady);
        Assert.Equal(1, Reports("InterstitialTimeOut"));
        Scene.Play(1.75f);
        Assert.Equal(2, Reports("InterstitialTimeOut"));
    }

    [Fact]
    public void RewardIsTrueAfterTheRewardAndFalseWhenNoneIsReady() {
        Boolean? rewarded = null;
        Scene.Play(0.25f);
        ads.ShowReward(success => rewarded = success);
        Assert.False(rewarded);
        Scene.Play(0.75f);
        // The reset lets the Null check show that the callback waits until the reward arrives.
        rewarded = null;
        ads.ShowReward(success => rewarded = success);
        Assert.Null(rewarded);
        Scene.Play(0.25f);
        Assert.True(rewarded);
    }

    [Fact]
    public void BannerShowsHidesShowsAgainAndMovesToTheOtherPosition() {
        const String Banner = "BannerView ca-app-pub-3940256099942544/6300978111 ";
        Scene.Play(0.25f);
        ads.ShowBanner(BannerPostion.Bottom);
        Assert.Contains(Banner + "loading at Bottom", output.ToString());
        Assert.True(admob.IsShowingBanner());
        ads.HideBanner();
        Assert.False(admob.IsShowingBanner());
        // Showing again at the same position logs "shown" rather than "loading", while the new
        // position below logs "loading".
        ads.ShowBanner(BannerPostion.Bottom);
        Assert.Contains(Banner + "shown at Bottom", output.ToString());
        ads.ShowBanner(BannerPostion.Top);
        Assert.Contains(Banner + "loading at Top", output.ToString());
    }

    [Fact]
    public void NativeExpressAdLoadsThenShows() {
        Scene.Play(0.25f);
        admob.RequestNativeExpressAdView();
        admob.ShowNativeAd();
        Assert.EndsWith("loading\nNativeExpressAdView YOUR_ADMOB_ANDROID_NATIVE_AD_UNIT_ID shown\n", output.ToString());
    }

    [Fact]
    public void ProvidersConfigAnswersFromItsTableAndThrowsOutsideIt() {
        Assert.True(ProvidersConfig.IsSupport(ProviderID.Admob, AdType.Rewarded));
        Assert.False(ProvidersConfig.IsSupport(ProviderID.Vungle, AdType.Banner));
        // Value 4 lies past the support table, so the lookup throws instead of returning false.
        Assert.Throws<IndexOutOfRangeException>(() => ProvidersConfig.IsSupport((ProviderID)4, AdType.Banner));
    }
}
