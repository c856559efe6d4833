/*
 * Drives purchases, ads and menu locks through sent commands, then checks the log and the saved
 * prefs. Buying through the store ends in PaymentDeclined, so CompletePurchase calls the
 * purchaser's ProcessPurchase directly to stand for a paid purchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests : GameTest
{
    /// <summary>
    /// What the store does once a purchase is paid, which the store stand-in never does.
    /// </summary>
    private static void CompletePurchase(string id)
    {
        Product product;
        // An id missing from productsDict gets a bare product that carries only that id, so
        // unknown ids such as com.example.other can still be processed.
        if (!Purchaser.Instance.productsDict.TryGetValue(id, out product))
        {
            product = new Product { definition = new ProductDefinition { id = id } };
        }
        Purchaser.Instance.ProcessPurchase(new PurchaseEventArgs(product));
    }

    [Fact]
    public void BuyingIsAnsweredUnpaidAndGrantsNothing()
    {
        // The failure messages below show that indexes 0 and 3 map to the noads and everything
        // products.
        Send("Purchaser BuyProductID 0", "Purchaser BuyProductID 3");
        Send("AdsManager SetStatus LevelComplete");

        Assert.Contains("Purchase of com.example.game.noads failed: PaymentDeclined", Log);
        Assert.Contains("Purchase of com.example.game.everything failed: PaymentDeclined", Log);
        Assert.DoesNotContain("purchased successfully", Log);
        // A declined noads purchase grants nothing, so the interstitial still shows.
        Assert.Contains("IronSourceHandler: interstitial shown", Log);
    }

    [Fact]
    public void NoAdsPurchaseStopsInterstitialsAndVideos()
    {
        CompletePurchase("com.example.game.noads");
        // The log is cleared after the purchase so that only the ad statuses are checked.
        ClearLog();
        Send("AdsManager SetStatus LevelComplete", "AdsManager SetStatus LevelFail", "AdsManager SetStatus LevelFail", "AdsManager SetStatus InGame");

        // No ad handler logs anything, yet the level-complete analytics event still fires.
        Assert.DoesNotContain("Handler:", Log);
        Assert.Contains("Answers: Level_0_Complete", Log);
    }

    [Fact]
    public void UnlockPurchasesGrantTheirProducts()
    {
        CompletePurchase("com.example.game.dinos");
        Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino5));
        // The dinos product must leave level unlocks unset.
        Assert.False(PlayerPrefs.HasKey(MyGameprefs.UnLckLevels1));
        Assert.Contains("Answers: purchase com.example.game.dinos", Log);

        CompletePurchase("com.example.game.levels");
        Assert.Equal(25, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
        Assert.Equal(10, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));
        // The saved counts 25 and 10 open the last locks of each world, at indexes 24 and 9.
        Assert.False(MenuScript.myScript.World1Locks[24].activeSelf);
        Assert.False(MenuScript.myScript.World2Locks[9].activeSelf);

        // Wiping prefs and reloading the scene lets the everything product be checked from a clean
        // state.
        PlayerPrefs.DeleteAll();
        Engine.LoadScene();
        CompletePurchase("com.example.game.everything");
        Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino2));
        Assert.Equal(25, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));

        // An id with no unlock branch is still logged as purchased but sends no purchase event.
        CompletePurchase("com.example.other");
        Assert.Contains("purchased successfully : com.example.other", Log);
        Assert.DoesNotContain("Answers: purchase com.example.other", Log);
    }

    [Fact]
    public void MenuShowsLocksOfSavedProgress()
    {
        // With fresh prefs only the first world-one lock is off, and the second lock in each world
        // stays on.
        Assert.False(MenuScript.myScript.World1Locks[0].activeSelf);
        Assert.True(MenuScript.myScript.World1Locks[1].activeSelf);
        Assert.True(MenuScript.myScript.World2Locks[1].activeSelf);

        PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 5);
        PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 10);
        // LevelCheck re-reads the counts, so 5 opens indexes 0 to 4 and 10 opens indexes up to 9.
        Send("Menu LevelCheck");
        Assert.False(MenuScript.myScript.World1Locks[4].activeSelf);
        Assert.True(MenuScript.myScript.World1Locks[5].activeSelf);
        Assert.False(MenuScript.myScript.World2Locks[9].activeSelf);
    }

    [Fact]
    public void WatchingAVideoUnlocksTheNextDinosaur()
    {
        // With dino 2 already owned, the video unlocks dino 3 and leaves dino 4 unset.
        PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
        Send("Menu UnlockDinosaurWatchVideo true");

        Assert.Contains("UnityVideoHandler: rewarded video shown", Log);
        Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.UnLckDino3));
        Assert.False(PlayerPrefs.HasKey(MyGameprefs.UnLckDino4));
    }
}
