using System;
using System.Linq;
using System.Reflection;
using garlavio;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The engine's part: builds the scene from the real classes, fills their fields as the inspector would,
/// plays frames and delivers trigger messages.
/// </summary>
public static class Scene {
    public const Single Frame = 0.25f;

    public static void Play(Single seconds) {
        for (Single played = 0; played < seconds; played += Frame)
            EngineLoop.PlayFrame(Frame);
    }

    public static void Set(object target, String field, object value) {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// A player with its eight glow objects and four particle prefabs.
    /// </summary>
    public static GlowColorController Glow() {
        GlowColorController glow = new GameObject("Player").AddComponent<GlowColorController>();
        glow.transform.position = new Vector3(1, 2, 0);
        for (Int32 i = 1; i <= 8; i++)
            Set(glow, "sr" + i, new GameObject("sr" + i));
        foreach (String colour in new[] { "Green", "Yellow", "Red", "Blue" })
            Set(glow, "ptCircle" + colour, new GameObject("ptCircle" + colour).AddComponent<ParticleSystem>());
        return glow;
    }

    /// <summary>
    /// The player enters a trigger with this tag; the collider is returned for the exit.
    /// </summary>
    public static Collider Touch(GlowColorController glow, String tag) {
        Collider other = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        glow.gameObject.SendMessage("OnTriggerEnter", other);
        return other;
    }

    public static String[] Lit(GlowColorController glow) {
        GameObject[] glows = { glow.sr1, glow.sr2, glow.sr3, glow.sr4, glow.sr5, glow.sr6, glow.sr7, glow.sr8 };
        return glows.Where(g => g.activeSelf).Select(g => g.name).ToArray();
    }

    public static ParticleSystem[] Bursts() {
        return UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Where(p => p.gameObject.name.EndsWith("(Clone)")).ToArray();
    }

    public static IconAdView Icon(String imageUrl, String adUrl) {
        IconAdView view = new GameObject("IconAd").AddComponent<IconAdView>();
        Set(view, "IconAd", new IconAd { Id = "icon", ImageUrl = imageUrl, AdUrl = adUrl });
        view.LoadAdsListener = new UnityEvent();
        view.ClickedAdsListener = new UnityEvent();
        return view;
    }

    /// <summary>
    /// Google's published Android test ad units.
    /// </summary>
    public static AdMediation Mediation() {
        AdMediation mediation = new GameObject("Ads").AddComponent<AdMediation>();
        mediation.settings = new AdSettings {
            TestMode = true,
            DelayRequestFail = 2,
            InterstitialTimeOut = 5,
            AdmobAndroidIntertitial = "ca-app-pub-3940256099942544/1033173712",
            AdmobAndroidBanner = "ca-app-pub-3940256099942544/6300978111",
            AdmobAndroidRewarded = "ca-app-pub-3940256099942544/5224354917"
        };
        return mediation;
    }
}
