/*
 * Manages one native +1 button for this app's store page: Show creates it on first use, Hide and
 * scene loads hide it, and resuming the app refreshes it while it is visible. isHidden is static,
 * so the visibility state is shared by all instances.
 */
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour
{
    private static bool isHidden = true;

    private static GPlusButtonHandler _instance;
    public static GPlusButtonHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GPlusButtonHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    AN_PlusButton PlusButton;
    string PlusUrl = "https://market.android.com/details?id=";

  
    /// <summary>
    /// Returns early once a button exists, so the identifier is appended to PlusUrl only once.
    /// </summary>
    public  void Create() {

        if(PlusButton != null) {
            return;
        }

        PlusUrl += Application.identifier;


        PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.MEDIUM, AN_PlusBtnAnnotation.None);
        PlusButton.SetGravity(TextAnchor.MiddleRight);

        SetPosition(2, 5);
    }



    public void Hide() {
        isHidden = true;

        if (PlusButton != null) {
            PlusButton.Hide();
        }
    }

    /// <summary>
    /// Creates the button on first show instead of calling Show on it.
    /// </summary>
    public void Show() {

        isHidden = false;


        if (PlusButton != null) {
            PlusButton.Show();
        } else {
            Create();
        }
    }

    /// <summary>
    /// Refreshes the button on resume, but only while it is meant to be visible.
    /// </summary>
    void OnApplicationPause(bool IsPaused) {
        if (!IsPaused) { 

            if (PlusButton != null && !isHidden) {
                PlusButton.Refresh();
            }
        }
    }

    public void SetPosition(int x, int y) {
        if (PlusButton != null) {
            PlusButton.SetPosition(x, y);
        }
    }

    /// <summary>
    /// Called by Unity after a scene loads, so the button is hidden on every scene change.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        Hide();
    }

    /// <summary>
    /// The status argument is ignored.
    /// </summary>
    void unityhideGplus(string status) {
        Hide();
    }
}
