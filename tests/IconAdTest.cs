using System;
using System.IO;
using garlavio;
using UnityEngine.UI;
using Xunit;

public class IconAdTest : SceneTest {
    private const String AdUrl = "https://example.com/ad";
    private static readonly String Icon = Path.Combine(AppContext.BaseDirectory, "icon.png");

    [Fact]
    public void IconShowsAtItsSizeAndAClickOpensTheAdBeforeTheListener() {
        IconAdView view = Scene.Icon(new Uri(Icon).AbsoluteUri, AdUrl);
        Boolean loaded = false, openedFirst = false;
        view.LoadAdsListener.AddListener(() => loaded = true);
        // The listener records whether OpenURL for the ad URL was already in output when it ran.
        view.ClickedAdsListener.AddListener(() => openedFirst = output.ToString().Contains("OpenURL " + AdUrl));
        Scene.Play(0.5f);
        Image image = view.GetComponent<Image>();
        Assert.True(image.enabled && loaded);
        // The sprite rect takes icon.png's pixel size, 64 by 48, read from its PNG header.
        Assert.Equal((64f, 48f), (image.sprite.rect.width, image.sprite.rect.height));
        view.GetComponent<Button>().onClick.Invoke();
        Assert.True(openedFirst);
    }

    [Fact]
    public void MissingIconStaysHiddenUntilTheRetryAMinuteLater() {
        String path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        Image image = Scene.Icon(new Uri(path).AbsoluteUri, AdUrl).GetComponent<Image>();
        Scene.Play(0.5f);
        File.Copy(Icon, path);
        Scene.Play(60);
        Assert.False(image.enabled);
        Assert.Null(image.sprite);
        Scene.Play(0.25f);
        Assert.True(image.enabled);
        File.Delete(path);
    }
}
