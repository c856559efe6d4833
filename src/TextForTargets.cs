using UnityEngine;

/// <summary>
/// The in-game target panels: an icon and a "done/needed" counter for each of up to five targets.
/// </summary>
public class TextForTargets : MonoBehaviour
{
    public static TextForTargets myScript;

    public GUITexture[] Tex_Panels;
    public GUIText[] Target_Texts;
    public Texture[] Icons;

    void Awake()
    {
        myScript = this;
    }

    public void LoadText1(string text)
    {
        Target_Texts[0].text = text;
    }

    public void LoadText2(string text)
    {
        Target_Texts[1].text = text;
    }

    public void LoadText3(string text)
    {
        Target_Texts[2].text = text;
    }

    public void LoadText4(string text)
    {
        Target_Texts[3].text = text;
    }

    public void LoadText5(string text)
    {
        Target_Texts[4].text = text;
    }

    /// <summary>
    /// Shows the first count panels side by side, centred, each with its counter below it, and
    /// hides the rest.
    /// </summary>
    public void SetPanelPos(int count)
    {
        for (int i = 0; i < Tex_Panels.Length; i++)
        {
            float x = 0.5f + (i - (count - 1) / 2f) * 0.1f;
            Tex_Panels[i].gameObject.SetActive(i < count);
            Target_Texts[i].gameObject.SetActive(i < count);
            Tex_Panels[i].transform.position = new Vector3(x, 0.9f, 1);
            Target_Texts[i].transform.position = new Vector3(x, 0.84f, 2);
        }
    }
}
