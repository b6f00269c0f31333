/*
 * Drives the game-over panel: retry and menu navigation, a sound toggle stored in PlayerPrefs, an
 * ad-funded resume, in-app purchase requests, leaderboards, achievements and social sharing. Most
 * buttons also log a screen name to Google Analytics. A completed Chartboost rewarded video
 * reaches StartGameOnAdsEnd, which resumes the player through CamelSpawner and hides the panel. A
 * Facebook login started from the share button finishes in sessionOpenedEvent, which then opens
 * the share dialog.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using ChartboostSDK;

public class GameEndManager : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;

    public GameObject Player;

    public GameObject AdsButton;
    public UISprite SoundImage;
    /// <summary>
    /// Static, so Start resets it; while it is false, the Escape key does nothing.
    /// </summary>
    public static bool CanGoBack = false;

    public GameObject PlayerSpawner;
    GameObject INAPPGameObject;
    AudioSource AudioSc;

    public GameObject WatchToResumeBtn;
    public GameObject GameEndPannel;

    void CheckAdsStatus()
    {

    }

    void Start()
    {
        CanGoBack = false;

        // An Ads value of 1 hides the no-ads button here and skips hiding the banner in
        // GoToMainMenu.
        if (PlayerPrefs.GetInt("Ads", 0) == 1)
        {
            AdsButton.SetActive(false);
        }

        INAPPGameObject = GameObject.FindGameObjectWithTag("IAP");
        AudioSc = PlayerSpawner.GetComponent<AudioSource>();

        // Sound defaults to 0, so audio starts muted until the player turns it on.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            SoundImage.spriteName = "sound_bt_mute";
            AudioSc.mute = true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            SoundImage.spriteName = "sound_bt";
            AudioSc.mute = false;
        }

        shareAtStart = false;


        // Removed in OnDisable, so a manager unloaded by a Retry no longer handles the video's end.
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;


    }

    /// <summary>
    /// Location and reward are ignored, so any completed rewarded video resumes the game.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int Reward)
    {
        StartGameOnAdsEnd();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && CanGoBack == true)
        {
            Application.LoadLevel("Selection");
        }

    }


    public void Retry()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("RetryButtonPressed-GameplayScreen"));
        Application.LoadLevel("Game Play");
    }
    public void WatchToResume()
    {

        // Chartboost is tried first. Unity Ads is used only when Chartboost has no video ready,
        // and nothing happens when neither is ready.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);


        }
        else
        {
            if (UnityAdsHelper.IsReady() == true)
            {
                string zoneId = null;
                UnityAdsHelper.ShowAd(zoneId);
                googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("WatchToResumeButtonPressed-GameplayScreen"));
            }

        }

    }
    public void StartGameOnAdsEnd()
    {

        PlayerSpawner.GetComponent<CamelSpawner>().ResumeGameplay();
        // The button is hidden at once, while the panel stays visible for another 1.5 s before
        // DeactivateGameEndPannel hides it.
        WatchToResumeBtn.SetActive(false);
        Invoke("DeactivateGameEndPannel", 1.5f);
    }

    void DeactivateGameEndPannel()
    {
        GameEndPannel.SetActive(false);
    }

    public void GoToMainMenu()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("HomeButtonPressed-GameplayScreen"));


        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        {
            AdsControllerScript.hideBanner();
        }

        Application.LoadLevel("Title Screen");
    }

    public void BuyNoAds()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("BuyNoAdsButtonPressed-GameplayScreen"));
        // Relies on the object tagged IAP that Start found; the purchase itself is handled by
        // whatever receives buyNoAds.
        INAPPGameObject.SendMessage("buyNoAds");
    }

    public void RestoreAds()
    {
        INAPPGameObject.SendMessage("restoreAds");
    }

    public void ToggleSound()
    {
        // Flips the stored value between 1 and 0 and mirrors it on the sprite and the audio
        // source; any other stored value leaves everything unchanged.
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            SoundImage.spriteName = "sound_bt_mute";
            PlayerPrefs.SetInt("Sound", 0);
            AudioSc.mute = true;
        }

        else if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            SoundImage.spriteName = "sound_bt";
            PlayerPrefs.SetInt("Sound", 1);
            AudioSc.mute = false;
        }
    }

    public void ShowLeaderboard()
    {
        GoogleLeaderboardd._instance.showLeaderboardUI();
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("LeaderboardButtonPressed-GameplayScreen"));
        Debug.Log("ShowLeaderboard");
    }

    /// <summary>
    /// The first click re-enters once and runs the login-or-post step twice; later clicks run it
    /// once.
    /// </summary>
    bool RecallTwitter = true;
    public void OnTwitterButtonClicked()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("TwitterButtonPressed-GameplayScreen"));
        if (TwitterAndroid.isLoggedIn() == false)
        {
            TwitterAndroid.showLoginDialog();
        }
        else
        {

            TwitterAndroid.postStatusUpdate("I scored " + PlayerPrefs.GetInt("YourScore", 0) + " in Dubai Camel Rider, A Game by @ExampleStudio, What's Your Score???  https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        }
        Debug.Log("OnTwitterButtonClicked()");

        if (RecallTwitter == true)
        {
            RecallTwitter = false;
            OnTwitterButtonClicked();
        }

    }

    bool shareAtStart;

    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the handler is active only while the
        // component is enabled.
        FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
    }

    void OnDisable()
    {
        FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }
    void sessionOpenedEvent()
    {
        // OnFacebookButtonClicked sets this when a login was needed, and nothing clears it, so
        // later session-open events in this scene also open the dialog.
        if (shareAtStart == true)
        {
            var parameters = new Dictionary<string, object>() {
			{ "name", "I scored "+ PlayerPrefs.GetInt("YourScore", 0) + " in Dubai Camel Rider" },
			{ "picture", "https://images.example/share-banner.png" },
			{ "caption", "A Game by Example Studio" },
			{ "description", "Whats Your Score???" },
			{ "link", "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en" } 
		};

            FacebookAndroid.showFacebookShareDialog(parameters);
        }

    }
    public void OnFacebookButtonClicked()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("FacebookButtonPressed-GameplayScreen"));
        if (FacebookAndroid.isSessionValid() == false)
        {
            // Login finishes later, so the share dialog is shown from sessionOpenedEvent rather
            // than here.
            FacebookAndroid.loginWithReadPermissions(new string[] { "basic_info" });
            shareAtStart = true;
        }
        else
        {
            var parameters = new Dictionary<string, object>() {
			{ "name", "I scored "+ PlayerPrefs.GetInt("YourScore", 0) + " in Dubai Camel Rider" },
			{ "picture", "https://images.example/share-banner.png" },
			{ "caption", "A Game by Example Studio" },
			{ "description", "Whats Your Score???" },
			{ "link", "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en" } 
		};

            FacebookAndroid.showFacebookShareDialog(parameters);

        }
        Debug.Log("OnFacebookButtonClicked()");
    }
    public void showAchievementUI()
    {
        Debug.Log("Please show my achievements UI");
        // Achievements open only for an authenticated local user, but the analytics hit is logged
        // either way.
        if (Social.localUser.authenticated == true)
        {
            Social.ShowAchievementsUI();
        }
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("AchievementButtonPressed-GameplayScreen"));
    }
}
