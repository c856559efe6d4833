using UnityEngine;

/// <summary>
/// The main menu: level locks, the dinosaur unlock by video, and the menu page's ads.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public static MenuScript myScript;

    /// <summary>
    /// One lock object a level: 25 in world 1, 10 in the forest.
    /// </summary>
    public GameObject[] World1Locks;
    public GameObject[] World2Locks;

    private static readonly string[] Dinos = { MyGameprefs.UnLckDino2, MyGameprefs.UnLckDino3, MyGameprefs.UnLckDino4, MyGameprefs.UnLckDino5 };

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        LevelCheck();
        AdsManager.Instance.SetStatus(ReachedPage.Menu);
    }

    /// <summary>
    /// Shows each level's lock while the level is locked; one level is open when nothing is saved.
    /// </summary>
    public void LevelCheck()
    {
        ShowLocks(World1Locks, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1, 1));
        ShowLocks(World2Locks, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2, 1));
    }

    private static void ShowLocks(GameObject[] locks, int openLevels)
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].SetActive(i >= openLevels);
        }
    }

    /// <summary>
    /// True plays a rewarded video; false, once it was watched, unlocks the first locked dinosaur.
    /// </summary>
    public void UnlockDinosaurWatchVideo(bool watchVideo)
    {
        if (watchVideo)
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
            return;
        }
        foreach (string dino in Dinos)
        {
            if (PlayerPrefs.GetString(dino) != "true")
            {
                PlayerPrefs.SetString(dino, "true");
                Debug.Log("Unlocked " + dino);
                return;
            }
        }
    }
}
