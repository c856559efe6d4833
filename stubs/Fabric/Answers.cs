// Stand-in for Fabric's Answers analytics service, which can't be reached here: each event is
// printed instead of sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
        {
            string attributes = customAttributes == null ? string.Empty : " " + string.Join(",", customAttributes.Select(a => a.Key + "=" + a.Value));
            Debug.Log("Answers: " + eventName + attributes);
        }

        public static void LogPurchase(decimal itemPrice, string currency, bool success, string itemName, string itemType, string itemId)
        {
            Debug.Log("Answers: purchase " + itemId + " " + itemPrice + " " + currency + (success ? " succeeded" : " failed"));
        }
    }
}
