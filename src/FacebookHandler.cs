/*
 * Scene singleton that shares through CaltaVoLibHandler, either the app name with AdsManager's
 * shareUrl or a given title, url and optional description.
 */
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
    private static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Schedules AdsManager.ShareCallback by name two seconds later, whatever the share's outcome.
    /// </summary>
    public void Share()
    {
        CaltaVoLibHandler.Instance.FBShare(Application.productName, AdsManager.Instance.shareUrl);
        AdsManager.Instance.Invoke("ShareCallback", 2f);
    }
    /// <summary>
    /// A description is joined to the url with a tab; a null or empty one sends the url alone.
    /// </summary>
    public void Share(string title, string url, string description = null)
    {
        if (string.IsNullOrEmpty(description))
        {
            CaltaVoLibHandler.Instance.FBShare(title, url);
        }
        else
        {
            CaltaVoLibHandler.Instance.FBShare(title, url + "\t" + description);
        }
    }

}
