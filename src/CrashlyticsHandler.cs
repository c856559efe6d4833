/*
 * Sends analytics through Fabric Answers: page events reported by AdsManager.SetStatus, and
 * purchase events with the store's localized price and currency code.
 */
using System.Collections.Generic;
using UnityEngine;
using Fabric.Answers;

public class CrashlyticsHandler : MonoBehaviour
{
    /// <summary>
    /// Reused buffer, cleared on each call so attributes never carry over between events.
    /// </summary>
    private static Dictionary<string, object> customAttributes = new Dictionary<string, object>();

    /// <summary>
    /// Menu logs a named event with a "reached" attribute; level pages log an event with no
    /// attributes whose name contains levelNum, e.g. level 3 failing gives "Level_3_Fail". Other
    /// pages log nothing.
    /// </summary>
    public static void TrackEvent(ReachedPage page, int levelNum)
    {
        customAttributes.Clear();

        switch (page)
        {
            case ReachedPage.Menu:
                customAttributes.Add("reached", true);
                Answers.LogCustom(page.ToString(), customAttributes);
                break;
            case ReachedPage.InGame:
                Answers.LogCustom("Level_" + levelNum + "InGame");
                break;
            case ReachedPage.LevelComplete:
                Answers.LogCustom("Level_" + levelNum + "_Complete");
                break;
            case ReachedPage.LevelFail:
                Answers.LogCustom("Level_" + levelNum + "_Fail");
                break;

        }

    }

    /// <summary>
    /// Logs only products found in Purchaser.Instance.productsDict and skips others without notice.
    /// </summary>
    public static void TrackPurchaseEvent(string productId)
    {
        if (Purchaser.Instance.productsDict.ContainsKey(productId))
        {
            Answers.LogPurchase(Purchaser.Instance.productsDict[productId].metadata.localizedPrice,
                Purchaser.Instance.productsDict[productId].metadata.isoCurrencyCode, true, null, null, productId);
        }

    }
}
