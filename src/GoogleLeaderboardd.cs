using UnityEngine;

public class GoogleLeaderboardd : MonoBehaviour
{
    public static GoogleLeaderboardd _instance;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Nothing else signs the player in; GameEndManager.showAchievementUI needs it.
        Social.localUser.Authenticate(success => Debug.Log("Authenticated: " + success));
    }

    public void showLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }
}
