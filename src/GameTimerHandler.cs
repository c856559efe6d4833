using UnityEngine;

/// <summary>
/// The level's timer; ForestTaskScript sets its time limit.
/// </summary>
public class GameTimerHandler : MonoBehaviour
{
    public static GameTimerHandler myScript;

    public float mf_LevelCompleteTimer;

    void Awake()
    {
        myScript = this;
    }
}
