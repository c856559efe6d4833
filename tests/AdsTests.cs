/*
 * Checks the ad fallback chains and page placements of AdsManager by driving the game through
 * GameTest's Send and reading what the handlers print. Each ad handler logs a line containing
 * "Handler: ". Shown collects those lines in order and clears the log, so each step of a test
 * compares only the ads it caused.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    private string[] Shown()
    {
        // Lines are split on '\n' and trimmed, so a '\r' left by a Windows newline or any padding
        // does not spoil the array comparison.
        string[] shown = Log.Split('\n').Where(l => l.Contains("Handler: ")).Select(l => l.Trim()).ToArray();
        ClearLog();
        return shown;
    }

    [Fact]
    public void RewardedVideoTriesUnityThenVungleThenIronSource()
    {
        ClearLog();
        Ads.ShowRewardedVideo(RewardType.Coins);
        Assert.Equal(new[] { "UnityVideoHandler: rewarded video shown" }, Shown());

        // Switching one handler off moves the request one step down the chain, and the handler
        // that is passed over logs that it had nothing to show.
        UnityVideoHandler.Instance.hasAd = false;
        Ads.ShowRewardedVideo(RewardType.Coins);
        Assert.Equal(new[] { "UnityVideoHandler: no rewarded video to show", "VungleAdsHandler: rewarded video shown" }, Shown());

        VungleAdsHandler.Instance.hasAd = false;
        Ads.ShowRewardedVideo(RewardType.Coins);
        Assert.Equal("IronSourceHandler: rewarded video shown", Shown().Last());
        // Three Coins videos have now been shown, at 500 coins each.
        Assert.Equal(1500, Coins);

        UnityVideoHandler.Instance.hasAd = true;
        // With isUnityVideoOnTop false, only IronSource's line appears, so neither Unity, which
        // has an ad again, nor Vungle is tried.
        Ads.isUnityVideoOnTop = false;
        Ads.ShowRewardedVideo(RewardType.Coins);
        Assert.Equal(new[] { "IronSourceHandler: rewarded video shown" }, Shown());
    }

    [Fact]
    public void VideoRewardsPayOncePerVideo()
    {
        // Videos for None and WatchToResume pay nothing, and the None video shows as skippable.
        Ads.ShowRewardedVideo(RewardType.None);
        Ads.ShowRewardedVideo(RewardType.WatchToResume);
        Assert.Equal(0, Coins);
        Assert.Contains("UnityVideoHandler: skippable video shown", Log);

        Ads.ShowRewardedVideo(RewardType.Coins);
        // The Coins video already paid 500 when shown, so this success message must add nothing
        // and the balance stays 500.
        Send("AdsManager VideoRewardSuccess");
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void AdmobVideoFailureFallsBack()
    {
        ClearLog();
        // A true result adds no handler line. Each false picks another network: Vungle while
        // isUnityVideoOnTop holds and Unity otherwise, then Vungle again once Unity has no ad.
        Send("AdsManager AdmobVideoHandler true");
        Send("AdsManager AdmobVideoHandler false");
        Assert.Equal(new[] { "VungleAdsHandler: rewarded video shown" }, Shown());

        Ads.isUnityVideoOnTop = false;
        Send("AdsManager AdmobVideoHandler false");
        Assert.Equal(new[] { "UnityVideoHandler: rewarded video shown" }, Shown());

        UnityVideoHandler.Instance.hasAd = false;
        Send("AdsManager AdmobVideoHandler false");
        Assert.Equal("VungleAdsHandler: rewarded video shown", Shown().Last());
    }

    [Fact]
    public void MenuStatusShowsTheMenuAdAndSignsInOnTheFirstVisitOnly()
    {
        Assert.True(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);
        Send("AdsManager SetStatus Menu");

        // The setup's first frame already reached the menu once, so Answers counts 2 while
        // sign-in, done on the first visit only, counts 1.
        Assert.Equal(1, Count("Play Games: sign-in"));
        Assert.Equal(2, Count("Answers: Menu reached=True"));
    }

    [Fact]
    public void PagesGetTheirAdsByPlacement()
    {
        ClearLog();
        Send("AdsManager SetStatus LevelComplete 3", "AdsManager SetStatus LevelComplete 3");
        Assert.Equal(new[] { "IronSourceHandler: interstitial shown", "IronSourceHandler: interstitial shown" }, Shown());

        // Four LevelFail pages give three ads, alternating between an interstitial and a skippable
        // video.
        Send("AdsManager SetStatus LevelFail 3", "AdsManager SetStatus LevelFail 3", "AdsManager SetStatus LevelFail 3", "AdsManager SetStatus LevelFail 3");
        Assert.Equal(new[] { "IronSourceHandler: interstitial shown", "UnityVideoHandler: skippable video shown", "IronSourceHandler: interstitial shown" }, Shown());

        // The test waits 30 seconds, the adtoAdDelay read from the settings, before one more
        // LevelFail shows an ad again.
        Send("wait 30", "AdsManager SetStatus LevelFail 3");
        Assert.Equal(new[] { "UnityVideoHandler: skippable video shown" }, Shown());

        // With "1" in otherAdsPlacementsInfo, the InGame page shows a skippable video, the second
        // InGame call shows nothing, and an interstitial is loaded afterwards.
        Ads.otherAdsPlacementsInfo.Add("1");
        Send("wait 30", "AdsManager SetStatus InGame 4", "AdsManager SetStatus InGame 4", "wait 30");
        Assert.Equal(new[] { "UnityVideoHandler: skippable video shown", "IronSourceHandler: interstitial loading" }, Shown());
    }

    [Fact]
    public void EachPageLogsItsAnalyticsEvent()
    {
        // The event names differ in form: Level_3InGame has no underscore before the page, while
        // Level_3_Complete and Level_3_Fail have one.
        Send("AdsManager SetStatus InGame 3", "AdsManager SetStatus LevelComplete 3", "AdsManager SetStatus LevelFail 3");

        Assert.Contains("IronSourceHandler: interstitial loading", Log);
        Assert.Contains("Answers: Level_3InGame", Log);
        Assert.Contains("Answers: Level_3_Complete", Log);
        Assert.Contains("Answers: Level_3_Fail", Log);
    }

    [Fact]
    public void SetStatusWithDelayActsOnlyWhileTheBannerIsOn()
    {
        ClearLog();
        // The arguments are page, delay in seconds and level. Nothing happens until a second has
        // passed, and then the level 2 event is logged.
        Send("AdsManager SetStatusWithDelay LevelComplete 1 2");
        Assert.DoesNotContain("Answers", Log);
        Send("wait 1");
        Assert.Contains("Answers: Level_2_Complete", Log);

        // With the banner off, the delayed call logs neither the analytics event nor any ad.
        Ads.isBannerOn = false;
        ClearLog();
        Send("AdsManager SetStatusWithDelay LevelComplete 1 2", "wait 1");
        Assert.DoesNotContain("Answers", Log);
        Assert.DoesNotContain("Handler:", Log);
    }
}
