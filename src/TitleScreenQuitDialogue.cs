/*
 * Handles the two buttons of the quit dialogue, logging the choice before quitting or going back.
 */
using UnityEngine;

public class TitleScreenQuitDialogue : MonoBehaviour {
    public GameObject TitleScreen;
    public GameObject QuitDialogue;
    public GoogleAnalyticsV3 googleAnalytics;

    public void QuitYes()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("ApplicationQuitYesButtonPressed-TapToPlayBtnPressed"));
        Application.Quit();
    }

    public void QuitNo()
    {
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("ApplicationQuitNoButtonPressed-TapToPlayBtnPressed"));
        // Reverses what Escape on the title screen did, showing the title and hiding this
        // dialogue.
        TitleScreen.SetActive(true);
        QuitDialogue.SetActive(false);
    }

}
