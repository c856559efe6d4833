/*
 * Central game service object that survives scene loads, loads its settings through the ReadXML
 * base, and handles coins, purchases, native alerts, share and rate rewards, more-games install
 * bonuses and ad display. Pages report progress through SetStatus, which shows ads from the page
 * placement lists, preloads the next interstitial and logs analytics. ShowAlertDialog remembers an
 * AlertType so that AlertCallback knows what a "yes" means. The coin balance lives in PlayerPrefs
 * under GameEnums.Coins, and each change raises CoinsAddedEvent. Ad rotation state
 * (alternativeAdsString, canRequestAd, currentRewardType) is shared by ShowAds, RequestAd and the
 * reward callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fabric.Answers;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsManager : ReadXML
{
    private static AdsManager _instance;

    private ReachedPage currentPage;
    private RewardType currentRewardType;

    /// <summary>
    /// Set by ShowAlertDialog and read by AlertCallback; it is never cleared, and a dialog opened
    /// without an AlertType sets it back to None.
    /// </summary>
    private AlertType alertType;

    /// <summary>
    /// Empty before the first alternating ad, "other" after an interstitial was shown and "admob"
    /// after a video was shown; ShowAds and RequestAd read it to decide which kind comes next.
    /// </summary>
    private string alternativeAdsString = string.Empty;

	/// <summary>
	/// Cleared when ShowAds starts a video and set again by MakeRequestAdAvailable after
	/// adtoAdDelay seconds, so videos from ShowAds are at least that far apart.
	/// </summary>
	protected internal bool canRequestAd = true;

    /// <summary>
    /// Returns the cached object, or, when none is cached, the first AdsManager found in the loaded
    /// scenes; it is null if none exists.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Receives the new balance, not the amount added.
    /// </summary>
    public delegate void CoinsAdded(int total);
    public static event CoinsAdded CoinsAddedEvent;

    /// <summary>
    /// Keeps this object across scene loads and starts LoadXMLData from the ReadXML base.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        StartCoroutine(LoadXMLData());
    }

    /// <summary>
    /// The flag is written only after a successful request, so a failed report is retried on a
    /// later start.
    /// </summary>
    void Start()
    {
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            StartCoroutine(IncreaseInstallCount());
        }
    }

    /// <summary>
    /// Grants the reward for a completed purchase by matching productId against the first four
    /// entries of productIds; an unknown id grants nothing but is still tracked and logged.
    /// </summary>
    public void PurchaseSuccess(string productId)
    {

        if (productId == productIds[0].id) // Remove ads
        {
            PurchasedNoAds();
        }
        else if (productId == productIds[1].id) // Unlock all dino
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "true");
        }
        else if (productId == productIds[2].id) // Unlock all levels
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "true");

            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 25);
            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 10);

            if (MenuScript.myScript)
            {
                MenuScript.myScript.LevelCheck();
            }
        }
        else if (productId == productIds[3].id)
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "true");
            PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "true");

            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 25);
            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 10);

            if (MenuScript.myScript)
            {
                MenuScript.myScript.LevelCheck();
            }
        }


        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Debug.Log("purchased successfully : " + productId);
    }

    private void PurchasedNoAds()
    {
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    /// <summary>
    /// Only the key's presence matters; the stored value is never read.
    /// </summary>
    private bool isPurchasedNoads()
    {
        return PlayerPrefs.HasKey("NoAdsRequired") ? true : false;
    }

    IEnumerator IncreaseInstallCount()
    {
        WWW www = new WWW("http://games-stats.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;

        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    #region Coins Handling

    /// <summary>
    /// Adds to the stored balance, and a negative amount lowers it with no floor. Example: balance
    /// 200 plus 500 stores 700, and the event receives 700. The toast appears only when requested
    /// and the amount is positive.
    /// </summary>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        int totalcoins = PlayerPrefs.GetInt(GameEnums.Coins, 0) + addCoins;
        PlayerPrefs.SetInt(GameEnums.Coins, totalcoins);

        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }

        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent(totalcoins);
        }

    }
    
    /// <summary>
    /// Spends only when the balance covers the cost. With 300 coins and a cost of 500 it returns
    /// false, changes nothing and raises no event; a cost equal to the balance leaves 0.
    /// </summary>
    public static bool ReduceCoins(int coins)
    {
        bool canDecrement = false;
        int totalcoins = PlayerPrefs.GetInt(GameEnums.Coins, 0);

        if (totalcoins >= coins)
        {
            canDecrement = true;
            totalcoins -= coins;
            PlayerPrefs.SetInt(GameEnums.Coins, totalcoins);

            if (CoinsAddedEvent != null)
            {
                CoinsAddedEvent(totalcoins);
            }

        }
        return canDecrement;
    }

    #endregion

    #region Alert/Popup Dialog

    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null,AlertType currentAlert = AlertType.None)
    {
        alertType = currentAlert;

        // A null or empty no button is passed on as an empty string; the final false differs from
        // the true that ShowDialogWithEdittext passes.
        if (string.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }

        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {

        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {

        ShowDialogWithEdittext("Enter promo code", "Ok", "Cancel");
    }

    /// <summary>
    /// Only an exact, case-sensitive match with a non-empty promoSuccessCode succeeds; a match
    /// shows a toast and grants nothing else.
    /// </summary>
    void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.Equals(promoSuccessCode))
        {
            ShowToast("Promo code applied successfully");
        }
        else
        {
            ShowToast("Invalid code entered");
        }

    }

    /// <summary>
    /// Acts only on the exact string "yes"; any other input, or an alertType with no case such as
    /// None, does nothing.
    /// </summary>
    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
                case AlertType.UnlockAllDinos:
                    Purchaser.Instance.BuyProductID(1);
                    break;
                case AlertType.UnlockAllLevels:
                    Purchaser.Instance.BuyProductID(2);
                    break;
            }
        }
    }

#endregion

    #region  Share

    public void ShowShareDialog()
    {

        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    /// <summary>
    /// Opens the dialog only when currentLevel is in shareLevels; unlike the rate dialog, it keeps
    /// appearing after a share.
    /// </summary>
    public void ShowShareDialog(int currentLevel)
    {
        if (shareLevels.Contains(currentLevel))
        {

            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    /// <summary>
    /// Pays shareBonus once, guarded by the SharedAlready key, and shows no toast.
    /// </summary>
    public void ShareCallback()
    {
        if (!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    public bool IsShared
    {
        get { return PlayerPrefs.HasKey("SharedAlready"); }
    }

    #endregion

    #region  Rate

    public void ShowRateDialog()
    {
        if (!IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Needs both a listed level and no earlier rating.
    /// </summary>
    public void ShowRateDialog(int currentLevel)
    {
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {

            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Opens this app's store page on every call; the bonus and its toast are granted only the
    /// first time, because the RatedAlready key blocks repeats.
    /// </summary>
    public void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated
    {
        get { return PlayerPrefs.HasKey("RatedAlready"); }
    }

    public void ShowToast(string msg)
    {

        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    #endregion

    #region More Games

    /// <summary>
    /// Does nothing until the package in currentPackageMoreGame is installed. After that it records
    /// the package, pays the coins mapped to it in moreGamesPopupBundleIdsValues (the package must
    /// be a key there), hides the button, clears the pending package and texture, and saves through
    /// SaveMoreGameDetails.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        if (!isGameInstalled(currentPackageMoreGame))
        {
            return;
        }

        // The first package is stored alone and later ones are joined with '#': "a", then "a#b".
        if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
        }
        else
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES,
                PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
        }

        AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
        if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
        {
            ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] +
                      " coins");
        }

        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
        // Clearing the pending package after payment keeps the same install from being paid twice.
        currentPackageMoreGame = string.Empty;
        moreGamesPopupTexture = null;
        StartCoroutine(SaveMoreGameDetails());
    }

	#endregion

    #region Videos

    /// <summary>
    /// Stores the reward type for VideoRewardSuccess, then tries networks in order. With
    /// isUnityVideoOnTop, a reward type uses the Unity rewarded ad and None uses the skippable ad;
    /// if that returns false, Vungle is tried, then IronSource. Otherwise IronSource is used alone.
    /// </summary>
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;

        if (isUnityVideoOnTop)
        {
            if ((type != RewardType.None && !UnityVideoHandler.Instance.ShowRewardedAd()) || (type == RewardType.None && !UnityVideoHandler.Instance.ShowSkippableAd()))
            {
                if (!VungleAdsHandler.Instance.ShowRewardAd())
                {
                    IronSourceHandler.Instance.ShowVideoAd();
                }
            }
        }
        else
        {
            IronSourceHandler.Instance.ShowVideoAd();
        }

    }

    /// <summary>
    /// Falls back only when loaded is false: Vungle when Unity is preferred, otherwise Unity
    /// rewarded and then Vungle.
    /// </summary>
    void AdmobVideoHandler(bool loaded)
    {
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else
            {
                if (!UnityVideoHandler.Instance.ShowRewardedAd())
                {
                    VungleAdsHandler.Instance.ShowRewardAd();
                }
            }

        }
    }

    /// <summary>
    /// Pays the stored reward: 500 coins for Coins, a dinosaur unlock for Unlock, and nothing for
    /// None or WatchToResume. The reset to None afterwards makes a repeated callback pay nothing.
    /// </summary>
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        switch (currentRewardType)
        {
            case RewardType.None:
                break;
            case RewardType.Coins:
                AddCoins(500);
                break;
            case RewardType.Unlock:
                MenuScript.myScript.UnlockDinosaurWatchVideo(false);
                break;
            case RewardType.WatchToResume:
                break;
        }

        currentRewardType = RewardType.None;
    }

#endregion

    #region Status And Ads

    /// <summary>
    /// Does nothing when isBannerOn is false, so no ad and no analytics.
    /// </summary>
    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0,bool onBanner = false)
    {
        if (isBannerOn)
        {
            StartCoroutine(SetStatus(page, delay, levelNum, onBanner));
        }
    }

    IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0, bool onBanner = false)
    {
        // Waits delay seconds of scaled game time, then runs the immediate overload.
        yield return new WaitForSeconds(delay);

        SetStatus(page, levelNum, onBanner);
    }

    /// <summary>
    /// On Menu it enables the menu ad when it is ready and signs in to play services once, guarded
    /// by GameOpenedForFirstTime. It then records the page, shows any ad for it, preloads unless
    /// ShowAds just started the cooldown, and logs the page.
    /// </summary>
    public void SetStatus(ReachedPage page, int levelNum = 0, bool onBanner = false)
    {
        if (page == ReachedPage.Menu)
        {
            if (isMenuAdReadyToShow)
            {
                EnableMenuAd();
            }

            if (!PlayerPrefs.HasKey("GameOpenedForFirstTime"))
            {
                PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
                PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
            }
        }


        // Must be set before RequestAd, which loads only on InGame.
        currentPage = page;
        ShowAds((int)page);
        if (canRequestAd)
        {
            RequestAd();
        }

        CrashlyticsHandler.TrackEvent(page, levelNum);
    }

    public void ShowMoreGames()
    {
        // A value containing "com." is treated as a package and opens its store page; anything
        // else opens a store search.
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=" + moreGamesPackage);
        }

    }

    /// <summary>
    /// Looks for the page number's text in both placement lists, and no-ads buyers see nothing. For
    /// pages in both lists it alternates: the first eligible page shows an interstitial and sets
    /// "other", the next shows a video, sets "admob" and starts the cooldown, then an interstitial
    /// again. If a video is due while the cooldown runs, nothing shows and the video waits for the
    /// next eligible page.
    /// </summary>
    void ShowAds(int pageNumber)
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (admobPlacementsInfo.Contains(pageNumber.ToString()) && otherAdsPlacementsInfo.Contains(pageNumber.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                alternativeAdsString = "other";
                IronSourceHandler.Instance.ShowIntersitial();
            }
            else
            {
                if (canRequestAd)
                {
                    canRequestAd = false;
                    alternativeAdsString = "admob";
                    StartCoroutine(MakeRequestAdAvailable());
                    ShowRewardedVideo(RewardType.None);
                }
            }
        }
        else if (admobPlacementsInfo.Contains(pageNumber.ToString()))
        {
            // Interstitial-only pages show one every time, with no cooldown.
            IronSourceHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(pageNumber.ToString()))
        {
            // Video-only pages show one only after the cooldown has ended.
            if (canRequestAd)
            {
                canRequestAd = false;
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
        }
    }

    /// <summary>
    /// Ends the cooldown and preloads, because SetStatus skipped the preload while the cooldown was
    /// on.
    /// </summary>
    public IEnumerator MakeRequestAdAvailable()
    {
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    /// <summary>
    /// Preloads an interstitial only on InGame, and only when the state is empty or "admob",
    /// meaning the next alternating choice is an interstitial.
    /// </summary>
    void RequestAd()
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (currentPage == ReachedPage.InGame)
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                IronSourceHandler.Instance.LoadInterstitial();
            }

        }

    }
    #endregion

    /// <summary>
    /// On resume, handles a pending more-games install if the popup handler exists; the flag is
    /// cleared either way, so each install is checked once.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }
}
