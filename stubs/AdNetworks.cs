// Stand-ins for the ad networks' handlers (Unity Ads, Vungle, ironSource), which can't show ads
// here: each prints what it shows. Whether a network has an ad is the public setting hasAd.
using UnityEngine;

public class AdNetworkHandler : MonoBehaviour
{
    public bool hasAd = true;

    /// <summary>
    /// True when shown. A rewarded video is watched to the end and rewarded, as the real
    /// handlers' reward callbacks do.
    /// </summary>
    protected bool Show(string ad, bool rewarded)
    {
        if (!hasAd)
        {
            Debug.Log(GetType().Name + ": no " + ad + " to show");
            return false;
        }
        Debug.Log(GetType().Name + ": " + ad + " shown");
        if (rewarded)
        {
            AdsManager.Instance.VideoRewardSuccess();
        }
        return true;
    }
}

public class UnityVideoHandler : AdNetworkHandler
{
    private static UnityVideoHandler _instance;
    public static UnityVideoHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UnityVideoHandler>();
            }
            return _instance;
        }
    }

    public bool ShowRewardedAd()
    {
        return Show("rewarded video", true);
    }

    public bool ShowSkippableAd()
    {
        return Show("skippable video", false);
    }
}

public class VungleAdsHandler : AdNetworkHandler
{
    private static VungleAdsHandler _instance;
    public static VungleAdsHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<VungleAdsHandler>();
            }
            return _instance;
        }
    }

    public bool ShowRewardAd()
    {
        return Show("rewarded video", true);
    }
}

public class IronSourceHandler : AdNetworkHandler
{
    private static IronSourceHandler _instance;
    public static IronSourceHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<IronSourceHandler>();
            }
            return _instance;
        }
    }

    public void ShowVideoAd()
    {
        Show("rewarded video", true);
    }

    public void ShowIntersitial()
    {
        Show("interstitial", false);
    }

    public void LoadInterstitial()
    {
        Debug.Log("IronSourceHandler: interstitial loading");
    }
}
