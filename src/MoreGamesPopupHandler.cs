using UnityEngine;

/// <summary>
/// The menu's more-games button, which promotes AdsManager's currentPackageMoreGame.
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour
{
    /// <summary>
    /// Set on the way to the store; AdsManager checks for the install when the player returns.
    /// </summary>
    public static bool isInstallingMoreGames;

    private static MoreGamesPopupHandler _instance;
    public static MoreGamesPopupHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MoreGamesPopupHandler>();
            }
            return _instance;
        }
    }

    public GameObject MoreGameButton;

    void Awake()
    {
        _instance = this;
    }

    public void InstallMoreGame()
    {
        isInstallingMoreGames = true;
        Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
    }
}
