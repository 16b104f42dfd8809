/*
 * Drives the NativeAdTest panel on the scene engine and the ad network's NativeAd, and checks its
 * fields, its LayoutElement and the lines it writes to standard output. The constructor places an
 * ad under "ad", so any other id gets no fill, and sends standard output into log, where Logged
 * counts lines. Panel builds each scene, and Frames moves the clock in quarter-second frames.
 */
using System;
using System.IO;
using System.Reflection;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NativeAdTests : IDisposable
{
    const string Loaded = "Native ad loaded.";
    const string Failed = "Native ad failed to load with error: ";
    const string Impression = "Native ad logged impression dollhouse.";

    readonly TextWriter standardOutput = Console.Out;
    readonly StringWriter log = new StringWriter();

    public NativeAdTests()
    {
        Engine.ClearScene();
        NativeAd.Place("ad", "Title", "Install", "cover.png", "icon.png");
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Engine.ClearScene();
        Console.SetOut(standardOutput);
    }

    /// <summary>
    /// Split leaves one more piece than there are matches: a log holding the line twice splits into
    /// three pieces, giving 2.
    /// </summary>
    int Logged(string line) => log.ToString().Split(line).Length - 1;

    static void Frames(float seconds)
    {
        // Frames(29.5) runs 118 frames of 0.25 s and reaches 29.5 s, and Frames(1) runs four.
        for (float run = 0; run < seconds; run += 0.25f)
            Engine.RunFrame(0.25f);
    }

    // The scene as the example builds it: the panel's fields are set before its Awake runs.
    static NativeAdTest Panel(string placementId, float viewCheckerX = -10, bool verticalLayout = false, bool coverOrIcon = false)
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("ZenvirixCMS").AddComponent<ZenvirixCMS>().placementId = placementId;
        // The impression test shows an impression with the ViewChecker at x 10 and none at the
        // default of -10.
        new GameObject("ViewChecker").transform.position = new Vector3(viewCheckerX, 0, 0);
        GameObject panel = new GameObject("Panel");
        panel.SetActive(false);
        panel.AddComponent<LayoutElement>();
        NativeAdTest ad = panel.AddComponent<NativeAdTest>();
        ad.verticalLayout = verticalLayout;
        ad.cover_or_icon = coverOrIcon;
        ad.title = new GameObject("Title").AddComponent<Text>();
        ad.coverImage = new GameObject("Cover").AddComponent<Image>();
        ad.iconImage = new GameObject("Icon").AddComponent<Image>();
        ad.callToActionButton = new GameObject("Button").AddComponent<Button>();
        // The call-to-action text sits on the button's own object.
        ad.callToAction = ad.callToActionButton.gameObject.AddComponent<Text>();
        panel.SetActive(true);
        return ad;
    }

    /// <summary>
    /// Vertical with a cover sets only the height, to 156. Horizontal sets only the width: 294 with
    /// a cover and 220 with an icon. A -1 is LayoutElement's starting value, left unset.
    /// </summary>
    [Theory]
    [InlineData(true, true, 156, -1)]
    [InlineData(false, true, -1, 294)]
    [InlineData(false, false, -1, 220)]
    public void LoadedAdFillsAndSizesThePanel(bool verticalLayout, bool coverOrIcon, float height, float width)
    {
        NativeAdTest ad = Panel("ad", verticalLayout: verticalLayout, coverOrIcon: coverOrIcon);
        LayoutElement layout = ad.GetComponent<LayoutElement>();
        Assert.Equal(("Title", "Install"), (ad.title.text, ad.callToAction.text));
        Assert.Equal((height, width), (layout.preferredHeight, layout.preferredWidth));

        Image shown = coverOrIcon ? ad.coverImage : ad.iconImage;
        // The sprite comes a frame later, because the image loaders yield once before they set it.
        Assert.Null(shown.sprite);
        Engine.RunFrame(0.1f);
        Assert.Equal(coverOrIcon ? "cover.png" : "icon.png", shown.sprite.name);
    }

    [Fact]
    public void FailedLoadHidesThePanelAndRetriesTwiceAfterThirtySeconds()
    {
        NativeAdTest ad = Panel("no ad here");
        Assert.False(ad.callToActionButton.gameObject.activeSelf);
        Assert.Equal(0, ad.GetComponent<LayoutElement>().preferredWidth);
        // The first failure comes at wake, the retries come at 30 and 60 seconds, and none follow
        // in 120 more.
        Assert.Equal(1, Logged(Failed));

        Frames(29.5f);
        Assert.Equal(1, Logged(Failed));
        Frames(1);
        Assert.Equal(2, Logged(Failed));
        Frames(30);
        Assert.Equal(3, Logged(Failed));
        Frames(120);
        Assert.Equal(3, Logged(Failed));
    }

    [Fact]
    public void EmptyPlacementIdHidesThePanelUntilAnIdIsSet()
    {
        NativeAdTest ad = Panel("");
        Assert.False(ad.callToActionButton.gameObject.activeSelf);
        Assert.Equal(0, ad.GetComponent<LayoutElement>().preferredWidth);

        // With an empty id no load is tried, until the id is set and a frame runs.
        Frames(3);
        Assert.Equal(0, Logged("Native ad loading..."));
        ZenvirixCMS.Instance.placementId = "ad";
        Frames(1);
        Assert.Equal(1, Logged(Loaded));
        Assert.True(ad.callToActionButton.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("ad", 10, 1)]
    [InlineData("ad", -10, 0)]
    [InlineData("no ad here", 10, 0)]
    public void ImpressionGoesOutOnceForALoadedAdInView(string placementId, float viewCheckerX, int impressions)
    {
        Panel(placementId, viewCheckerX);
        // Two seconds of frames log one impression, and only for a loaded ad with the ViewChecker
        // at x 10.
        Frames(2);
        Assert.Equal(impressions, Logged(Impression));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ClickHidesAndCollapsesThePanelThenLoadsAFreshAd(bool verticalLayout)
    {
        NativeAdTest ad = Panel("ad", verticalLayout: verticalLayout, coverOrIcon: true);
        LayoutElement layout = ad.GetComponent<LayoutElement>();
        ad.NativeClicked();
        Assert.False(ad.callToActionButton.gameObject.activeSelf);
        Assert.Equal(0, verticalLayout ? layout.preferredHeight : layout.preferredWidth);

        // After 0.1 s the only Loaded line is still the first load's. By the next frame, 0.25 s
        // after the click, the fresh ad has loaded and the button shows again.
        Engine.RunFrame(0.1f);
        Assert.Equal(1, Logged(Loaded));
        Engine.RunFrame(0.15f);
        Assert.Equal(2, Logged(Loaded));
        Assert.True(ad.callToActionButton.gameObject.activeSelf);
    }

    [Fact]
    public void AdChoicesOpensTheAdChoicesAddress()
    {
        Panel("ad").AdChoices();
        // Application.OpenURL writes the address to standard output, which log holds here.
        Assert.Contains("Application.OpenURL: https://m.facebook.com/ads/ad_choices", log.ToString());
    }

    [Fact]
    public void DestroyingThePanelDisposesItsAdAndLogsIt()
    {
        NativeAdTest ad = Panel("ad");
        // The private nativeAd field is read by reflection so that its disposal can be checked
        // after the destroy.
        NativeAd nativeAd = (NativeAd)typeof(NativeAdTest).GetField("nativeAd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ad);
        ad.NativeClicked();

        GameObject.Destroy(ad.gameObject);
        Assert.False(nativeAd);
        Assert.Equal(1, Logged("NativeAdTest was destroyed!"));
        Frames(1);
        // The reload that the click began does not happen once the panel is gone, so only the
        // first load's line is logged.
        Assert.Equal(1, Logged(Loaded));
    }
}
