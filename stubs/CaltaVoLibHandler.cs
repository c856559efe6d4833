// Stand-in for the game's native Android library, which can't run here: dialogs, toasts and shares
// are printed; the player's answer to a dialog comes back as the library sends it, a message to
// the "AdsManager" object (AlertCallback, or PromoCallback for the dialog with a text field).
// Installed apps are read from the INSTALLED_PACKAGES setting (package names, comma-separated).
using System;
using System.Linq;
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
    private static CaltaVoLibHandler _instance;
    public static CaltaVoLibHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CaltaVoLibHandler>();
            }
            return _instance;
        }
    }

    public void ShowAlert(string title, string message, string yesButton, string noButton, bool withEditText)
    {
        Debug.Log("Dialog \"" + title + "\": " + message + " [" + yesButton + "] [" + noButton + "]" + (withEditText ? " with a text field" : string.Empty));
    }

    public void ShowToast(string message)
    {
        Debug.Log("Toast: " + message);
    }

    public void FBShare(string title, string url)
    {
        Debug.Log("Facebook share: " + title + " " + url);
    }

    public bool IsGameInstalled(string packageName)
    {
        string installed = Environment.GetEnvironmentVariable("INSTALLED_PACKAGES") ?? string.Empty;
        return installed.Split(',').Select(p => p.Trim()).Contains(packageName);
    }
}
