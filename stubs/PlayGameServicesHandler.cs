// Stand-in for Google Play Games sign-in, which can't be reached here: the attempt is printed and,
// with no account, the player stays signed out.
using UnityEngine;

public enum SignInEvent
{
    None
}

public class PlayGameServicesHandler : MonoBehaviour
{
    private static PlayGameServicesHandler _instance;
    public static PlayGameServicesHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayGameServicesHandler>();
            }
            return _instance;
        }
    }

    public void AuthenticateOrLogin(SignInEvent signInEvent)
    {
        Debug.Log("Play Games: sign-in (" + signInEvent + ") attempted; no account here, signed out");
    }
}
