// Stand-in for Android Native's Google +1 button, which can't be shown here: each call prints what
// the button would do.
using UnityEngine;

public enum AN_PlusBtnSize
{
    MEDIUM
}

public enum AN_PlusBtnAnnotation
{
    None
}

public class AN_PlusButton
{
    private readonly string url;

    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        this.url = url;
        Debug.Log("+1 button created and shown for " + url + " (" + size + ", annotation " + annotation + ")");
    }

    public void SetGravity(TextAnchor gravity)
    {
        Debug.Log("+1 button gravity " + gravity);
    }

    public void SetPosition(int x, int y)
    {
        Debug.Log("+1 button at " + x + "," + y);
    }

    public void Show()
    {
        Debug.Log("+1 button shown: " + url);
    }

    public void Hide()
    {
        Debug.Log("+1 button hidden");
    }

    public void Refresh()
    {
        Debug.Log("+1 button refreshed");
    }
}
