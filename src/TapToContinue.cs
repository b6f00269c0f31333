/*
 * Drives one title-screen button, chosen by BtnNo, and also opens the quit dialogue when Escape is
 * pressed. A tap counts only if this object's own collider is the one under the touch point. The
 * button then loads the selection scene or opens a social page, and logs each press as an
 * analytics screen hit.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {
    public int BtnNo;
    public Camera Caamera;
    public GameObject quitDialogue;
    public GameObject TitleScreen;
    public GoogleAnalyticsV3 googleAnalytics;

    /// <summary>
    /// Caps the frame rate at 60 for this scene and anything after it.
    /// </summary>
    void Awake()
    {    Application.targetFrameRate = 60;
    }
    void Start()
    {
        // GetInt returns 0 when the key is missing, so the banner is requested and kept hidden
        // unless "Ads" is set to 1.
        if (PlayerPrefs.GetInt("Ads") != 1)
        {
            AdsControllerScript.RequestBanner();
            AdsControllerScript.hideBanner();
        }

    }
    
    void Update()
    {
        // Android's back button arrives as Escape, so this swaps the title screen for the quit
        // dialogue.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitDialogue.SetActive(true);
            TitleScreen.SetActive(false);
        }

        // Acts on the press only, so a held finger does not repeat the action and analytics hit.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Caamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 mousePosition2D = new Vector2(mousePosition.x, mousePosition.y);
            // OverlapPoint returns only one collider, so overlapping buttons can block each other.
            if (this.collider2D == Physics2D.OverlapPoint(mousePosition2D))
            {
                //If this GameObject is Play Button...
                if (BtnNo == 0) {
                    // The 0.3 second delay lets the press register before the scene changes.
                    Invoke("LoadNextLevel", 0.3f);
                    googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("TitleScreen-TapToPlayBtnPressed"));
                }
                if (BtnNo == 1)
                {
                    Application.OpenURL("http://facebook.com/ExampleGameStudio");
                    googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("TitleScreen-FbButtonPressed"));
                }
                if (BtnNo == 2)
                {
                    Application.OpenURL("http://twitter.com/ExampleGameStudio");
                    googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("TitleScreen-TwitterButtonPressed"));
                }
            }
        }
    }
    void LoadNextLevel()
    {
        Application.LoadLevel("Selection");
    }
}
