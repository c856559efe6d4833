/*
 * Loads the game's settings from Settings.xml in StreamingAssets into public fields: products,
 * promo code, share and rate offers, the more-games list and ad placements. LoadXMLData and
 * SaveMoreGameDetails are protected coroutines, and the promoted game's package persists in
 * PlayerPrefs between them. EnableMenuAd turns on the menu's more-games button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The game's settings, read from StreamingAssets/Settings.xml, which ships with the game.
/// </summary>
public class ReadXML : MonoBehaviour
{
    protected const string DOWNLOADED_GAMES = "DownloadedGames";
    private const string MORE_GAME_PACKAGE = "MoreGamePackage";

    public List<ProductID> productIds;
    public string promoSuccessCode;
    public string shareMessage;
    public string shareUrl;
    public List<int> shareLevels;
    public int shareBonus;
    public List<int> rateLevels;
    public int rateBonus;
    public string rateMessage;
    public string moreGamesPackage;
    public Dictionary<string, int> moreGamesPopupBundleIdsValues;
    public string currentPackageMoreGame;
    public Texture moreGamesPopupTexture;
    public List<string> admobPlacementsInfo;
    public List<string> otherAdsPlacementsInfo;
    public float adtoAdDelay;
    public bool isBannerOn;
    public bool isUnityVideoOnTop;

    /// <summary>
    /// True while there is a game to promote.
    /// </summary>
    public bool isMenuAdReadyToShow
    {
        get { return !string.IsNullOrEmpty(currentPackageMoreGame); }
    }

    /// <summary>
    /// Reads the whole file before its first yield. The promoted game is the first of the list
    /// unless SaveMoreGameDetails saved another (or none) at an earlier start.
    /// </summary>
    protected IEnumerator LoadXMLData()
    {
        // The file is read synchronously. A missing element makes a later step throw, which leaves
        // the fields set before that step filled.
        XElement settings = XDocument.Load(Path.Combine(Application.streamingAssetsPath, "Settings.xml")).Root;

        // Every child of products is one product, and the bool cast throws when its consumable
        // attribute is absent.
        productIds = settings.Element("products").Elements()
            .Select(p => new ProductID { id = (string)p.Attribute("id"), isConsumable = (bool)p.Attribute("consumable") })
            .ToList();
        promoSuccessCode = (string)settings.Element("promoSuccessCode");

        XElement share = settings.Element("share");
        shareMessage = (string)share.Attribute("message");
        shareUrl = (string)share.Attribute("url");
        // levels is comma-separated and empty entries are dropped, so "3,,7" gives 3 and 7. A
        // non-number throws FormatException.
        shareLevels = Items(share, "levels").Select(int.Parse).ToList();
        shareBonus = (int)share.Attribute("bonus");

        XElement rate = settings.Element("rate");
        rateMessage = (string)rate.Attribute("message");
        rateLevels = Items(rate, "levels").Select(int.Parse).ToList();
        rateBonus = (int)rate.Attribute("bonus");

        XElement moreGames = settings.Element("moreGames");
        moreGamesPackage = (string)moreGames.Attribute("package");
        // Maps each game's package to its coin reward; a repeated package makes ToDictionary
        // throw.
        moreGamesPopupBundleIdsValues = moreGames.Elements().ToDictionary(g => (string)g.Attribute("package"), g => (int)g.Attribute("coins"));
        // A saved value wins even when empty, so a package cleared after its reward keeps the
        // promotion off. With nothing saved and no games listed, the package is empty.
        currentPackageMoreGame = PlayerPrefs.GetString(MORE_GAME_PACKAGE,
            moreGames.Elements().Select(g => (string)g.Attribute("package")).FirstOrDefault() ?? string.Empty);
        // The popup texture exists only while a game is promoted and is null otherwise.
        moreGamesPopupTexture = isMenuAdReadyToShow ? new Texture() : null;

        XElement ads = settings.Element("ads");
        admobPlacementsInfo = Items(ads, "admob");
        otherAdsPlacementsInfo = Items(ads, "other");
        // The float cast parses by XML number rules, so "1.5" reads the same under any culture.
        adtoAdDelay = (float)ads.Attribute("delay");
        isBannerOn = (bool)ads.Attribute("banner");
        isUnityVideoOnTop = (bool)ads.Attribute("unityVideoOnTop");
        yield break;
    }

    private static List<string> Items(XElement element, string attribute)
    {
        // A missing attribute gives a null string, and Split then throws.
        return ((string)element.Attribute(attribute)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    protected void EnableMenuAd()
    {
        // Relies on the handler's MoreGameButton being assigned in the scene.
        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(true);
    }

    /// <summary>
    /// Keeps the promoted game, cleared once rewarded, for the next start.
    /// </summary>
    protected IEnumerator SaveMoreGameDetails()
    {
        // An empty package is saved too, which keeps the promotion off at the next load.
        PlayerPrefs.SetString(MORE_GAME_PACKAGE, currentPackageMoreGame);
        yield break;
    }
}
