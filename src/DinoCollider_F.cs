using UnityEngine;

/// <summary>
/// The forest's kill counts, which the mission panel shows against ForestTaskScript's targets.
/// </summary>
public class DinoCollider_F : MonoBehaviour
{
    public static DinoCollider_F myScript;

    public int Count_Stag;
    public int Count_Zebra;
    public int Count_Tree;
    public int Count_Sheep;
    public int Count_Prasaaurolophs;
    public int Count_Ankylosaurus;
    public int Count_Stegosaurus;
    public int Count_Apatosaurus;
    public int Count_Bear;
    public int Count_Cow;

    void Awake()
    {
        myScript = this;
    }
}
