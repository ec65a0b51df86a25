// The start: one scene of the real classes, played on the engine stand-in's clock; prints what each job does.
using System;
using System.IO;
using System.Linq;
using garlavio;
using UnityEngine;
using UnityEngine.UI;

Console.WriteLine("== Glow ==");
GlowColorController glow = Scene.Glow();
// Glows switched on in the first second are forced off, as the glow test shows, so the touches
// wait a second.
Scene.Play(1);
Collider touched = null;
foreach (String tag in new[] { "GlowGreen", "Red" }) {
    touched = Scene.Touch(glow, tag);
    Console.WriteLine("touch " + tag + ": lit " + String.Join(" ", Scene.Lit(glow)) + "; bursts "
        + String.Join(" ", Scene.Bursts().Select(b => b.gameObject.name + "@" + b.transform.position.x + "," + b.transform.position.y)));
    Scene.Play(1);
    Console.WriteLine("a second later: lit [" + String.Join(" ", Scene.Lit(glow)) + "]");
}
Scene.Touch(glow, "Blue");
Console.WriteLine("touch Blue: lit " + String.Join(" ", Scene.Lit(glow)));
// touched holds the loop's last collider, the Red one, so this exit is for that trigger.
glow.gameObject.SendMessage("OnTriggerExit", touched);
Console.WriteLine("exit: lit [" + String.Join(" ", Scene.Lit(glow)) + "]");

Console.WriteLine("== Icon ad ==");
IconAdView icon = Scene.Icon(new Uri(Path.Combine(AppContext.BaseDirectory, "icon.png")).AbsoluteUri, "https://example.com/ad");
icon.LoadAdsListener.AddListener(() => Console.WriteLine("LoadAdsListener ran"));
icon.ClickedAdsListener.AddListener(() => Console.WriteLine("ClickedAdsListener ran"));
Scene.Play(0.5f);
Rect size = icon.GetComponent<Image>().sprite.rect;
Console.WriteLine("sprite " + size.width + "x" + size.height + "; click:");
// Invoking onClick plays a tap; the icon test expects OpenURL for the ad to be written before
// ClickedAdsListener runs.
icon.GetComponent<Button>().onClick.Invoke();

Console.WriteLine("== Ads ==");
AdMediation ads = Scene.Mediation();
AdmobProvider admob = ads.GetComponent<AdmobProvider>();
OnInterstitialResult print = (result, id) => Console.WriteLine("interstitial: " + result + " " + id);
OnCompletedReward printReward = success => Console.WriteLine("reward: " + success);
Scene.Play(0.25f);
// If no provider is ready yet, these call back NoAds and false at once.
ads.ShowInterstitial(print);
ads.ShowReward(printReward);
Scene.Play(0.75f);
ads.ShowInterstitial(print);
ads.ShowReward(printReward);
Application.internetReachability = NetworkReachability.NotReachable;
Console.WriteLine("offline");
ads.ShowInterstitial(print);
// Loads answered during these frames fail, because the answer checks reachability when it arrives,
// a second after the request.
Scene.Play(1.25f);
Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
Console.WriteLine("online");
Scene.Play(3);
Console.WriteLine("interstitial ready after the retry: " + admob.IsInterstitialReady);

// Only the first provider that ProvidersConfig marks for banners gets ShowBanner, while HideBanner
// only reaches providers showing one.
ads.ShowBanner(BannerPostion.Bottom);
Console.WriteLine("banner showing: " + admob.IsShowingBanner());
ads.HideBanner();
Console.WriteLine("banner showing: " + admob.IsShowingBanner());
ads.ShowBanner(BannerPostion.Bottom);
ads.ShowBanner(BannerPostion.Top);

admob.RequestNativeExpressAdView();
admob.ShowNativeAd();

Console.WriteLine("a mediation whose interstitial times out after 0.5 s:");
// Its timeout is changed after Awake but before Start, which runs on the next frame.
Scene.Mediation().settings.InterstitialTimeOut = 0.5f;
Scene.Play(3);
