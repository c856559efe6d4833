using System;
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
    [Fact]
    public void StartUpTakesTheSettingsFromTheFile()
    {
        Assert.Equal(new[] { "com.example.game.noads", "com.example.game.dinos", "com.example.game.levels", "com.example.game.everything" },
            Ads.productIds.ConvertAll(p => p.id));
        Assert.Equal(new[] { 3, 6, 9 }, Ads.shareLevels);
        Assert.Equal(1000, Ads.moreGamesPopupBundleIdsValues["com.example.racing"]);
        Assert.Equal("com.example.racing", Ads.currentPackageMoreGame);
        Assert.Equal(30f, Ads.adtoAdDelay);
        Assert.True(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);
    }

    [Fact]
    public void AlertYesRunsTheLatestDialogsAction()
    {
        // Each yes runs only the action of the dialog shown just before it. The first Quit,
        // answered no, does nothing, and the game quits only after the last Quit dialog.
        Send("AdsManager ShowAlertDialog Quit? Yes No Quit", "AdsManager AlertCallback no");
        Assert.False(Engine.QuitRequested);

        Send("AdsManager ShowAlertDialog Unlock? Yes No UnlockAllDinos", "AdsManager AlertCallback yes");
        Send("AdsManager ShowAlertDialog Unlock? Yes No UnlockAllLevels", "AdsManager AlertCallback yes");
        Send("AdsManager ShowRateDialog", "AdsManager AlertCallback yes");
        Send("AdsManager ShowShareDialog", "AdsManager AlertCallback yes");
        Assert.False(Engine.QuitRequested);
        Assert.Contains("purchase of com.example.game.dinos not paid", Log);
        Assert.Contains("purchase of com.example.game.levels not paid", Log);
        Assert.Contains("OpenURL market://details?id=com.example.game", Log);
        Assert.Contains("Facebook share: Game https://", Log);

        Send("AdsManager ShowAlertDialog Quit? Yes No Quit", "AdsManager AlertCallback yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PromoCodeIsCheckedAgainstTheSettings()
    {
        GameObject ads = Engine.Find("AdsManager");
        Send("AdsManager ShowPromoPopup", "AdsManager PromoCallback DINO2017", "AdsManager PromoCallback DINO2018");
        // Engine.Deliver passes the empty string as the argument directly. Of the four answers,
        // the test expects one accepted and three refused.
        Engine.Deliver(ads, "PromoCallback", "");
        Ads.promoSuccessCode = "";
        Engine.Deliver(ads, "PromoCallback", "");

        Assert.Contains("Enter promo code [Ok] [Cancel] with a text field", Log);
        Assert.Equal(1, Count("Toast: Promo code applied successfully"));
        Assert.Equal(3, Count("Toast: Invalid code entered"));
    }

    [Fact]
    public void ShareAsksAtShareLevelsAndPaysOnceTwoSecondsLater()
    {
        // The test expects two prompts from these three calls. Here 4 is not among the share
        // levels 3, 6 and 9.
        Send("AdsManager ShowShareDialog 4", "AdsManager ShowShareDialog 3", "AdsManager ShowShareDialog");
        Assert.Equal(2, Count("Share the game with your friends [Share] [Cancel]"));

        Send("FacebookHandler Share", "wait 1.9");
        Assert.Equal(0, Coins);
        // Nothing is paid 1.9 seconds after the first share. Although two shares go out, only one
        // 200 reward has been paid by the end.
        Send("wait 0.1", "FacebookHandler Share", "wait 2");
        Assert.Equal(200, Coins);
        Assert.Equal(2, Count("Facebook share: Game https://play.google.com/store/apps/details?id=com.example.game"));

        // With text, the text follows the link after a tab. Without it, the line ends right after
        // the link.
        FacebookHandler.Instance.Share("Title", "https://example.com", "Look");
        FacebookHandler.Instance.Share("Title", "https://example.com");
        Assert.Contains("Facebook share: Title https://example.com\tLook", Log);
        Assert.Contains("Facebook share: Title https://example.com" + Environment.NewLine, Log);
    }

    [Fact]
    public void RateOpensTheStoreEveryTimeAndPaysOnce()
    {
        // Only one of the two calls asks. After RateGame has paid 300 once, later dialogs no
        // longer ask, while every RateGame still opens the store page.
        Send("AdsManager ShowRateDialog 4", "AdsManager ShowRateDialog 5");
        Assert.Equal(1, Count("Rate it and earn 300 coins [Ok] [Cancel]"));

        Send("AdsManager RateGame", "AdsManager RateGame", "AdsManager ShowRateDialog", "AdsManager ShowRateDialog 5");
        Assert.Equal(2, Count("OpenURL market://details?id=com.example.game"));
        Assert.Equal(300, Coins);
        Assert.Equal(1, Count("Toast: 300 Coins added successfully"));
        Assert.Equal(1, Count("Rate it and earn 300 coins [Ok] [Cancel]"));
    }

    [Fact]
    public void ShowMoreGamesOpensAPackageOrASearch()
    {
        // Before moreGamesPackage is set, ShowMoreGames searches the store. Once a package is set,
        // it opens that package's page.
        Send("AdsManager ShowMoreGames");
        Ads.moreGamesPackage = "com.example.studio";
        Send("AdsManager ShowMoreGames");

        Assert.Contains("OpenURL market://search?q=Example Games", Log);
        Assert.Contains("OpenURL market://details?id=com.example.studio", Log);
    }

    [Fact]
    public void InstallingThePromotedGamePaysOnResume()
    {
        // Resuming pays only when InstallMoreGame was pressed first and the package is in
        // INSTALLED_PACKAGES. The first resume lacks the install, and the second lacks the press.
        Send("MoreGamesPopupHandler InstallMoreGame", "AdsManager OnApplicationPause false");
        Assert.Contains("OpenURL market://details?id=com.example.racing", Log);
        Assert.Equal(0, Coins);
        Assert.False(MoreGamesPopupHandler.isInstallingMoreGames);

        Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", "com.example.racing,com.example.puzzle");
        Send("AdsManager OnApplicationPause false");
        Assert.Equal(0, Coins);

        Send("MoreGamesPopupHandler InstallMoreGame", "AdsManager OnApplicationPause false");
        // Installing com.example.racing pays 1000, the value the settings give it. The promoted
        // game is then cleared and its button hidden.
        Assert.Equal(1000, Coins);
        Assert.Contains("Toast: Thank you for installing, You have earned 1000 coins", Log);
        Assert.False(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);
        Assert.Equal("", Ads.currentPackageMoreGame);
        Assert.Null(Ads.moreGamesPopupTexture);

        Ads.currentPackageMoreGame = "com.example.puzzle";
        // The puzzle install pays 500 more, and it is appended to DownloadedGames after a '#'.
        Send("MoreGamesPopupHandler InstallMoreGame", "AdsManager OnApplicationPause false");
        Assert.Equal(1500, Coins);
        Assert.Equal("com.example.racing#com.example.puzzle", PlayerPrefs.GetString("DownloadedGames"));

        // Start rebuilds the scene without the DeleteAll done in the constructor, so the saved
        // downloads still hold back the menu ad and the button.
        Start();
        Assert.False(Ads.isMenuAdReadyToShow);
        Assert.False(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);
    }
}
