/*
 * Exercises the title screen: the delayed load from Play, the social buttons, the quit dialog
 * opened by Escape, banner ads and the shared background music. Results are read from the loaded
 * scene name, Find, Objects, Engine flags and counts of logged lines.
 */
using UnityEngine;
using Xunit;

public class TitleScreenTests : GameTest
{
    [Fact]
    public void Play_loads_Selection_once_after_a_short_delay()
    {
        Open("Title Screen");
        Run("tap Play");
        // Right after the tap the scene has not changed; it is Selection only after the 0.3 second
        // wait.
        Assert.Equal("Title Screen", Application.loadedLevelName);
        Run("wait 0.3");
        Assert.Equal("Selection", Application.loadedLevelName);
        Assert.Equal(1, Count("Analytics: TitleScreen-TapToPlayBtnPressed"));
    }

    [Fact]
    public void Studio_buttons_open_their_page_once_per_tap()
    {
        Open("Title Screen");
        // Each tap must log its page and its analytics event exactly once.
        Run("tap Facebook", "tap Twitter");
        Assert.Equal(1, Count("OpenURL http://facebook.com/ExampleGameStudio"));
        Assert.Equal(1, Count("Analytics: TitleScreen-FbButtonPressed"));
        Assert.Equal(1, Count("OpenURL http://twitter.com/ExampleGameStudio"));
        Assert.Equal(1, Count("Analytics: TitleScreen-TwitterButtonPressed"));
    }

    [Fact]
    public void Back_key_asks_to_quit_and_No_brings_the_title_back()
    {
        Open("Title Screen");
        Run("key Escape");
        // While the quit dialog is open, the title is hidden; No brings back Play and does not ask
        // to quit.
        Assert.Null(Find("TitleScreen"));
        Run("click QuitDialogue QuitNo");
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("QuitDialogue"));
        Assert.False(Engine.QuitAsked);
        Run("key Escape", "click QuitDialogue QuitYes");
        Assert.True(Engine.QuitAsked);
        Assert.Equal(1, Count("Analytics: ApplicationQuitNoButtonPressed"));
        Assert.Equal(1, Count("Analytics: ApplicationQuitYesButtonPressed"));
    }

    [Fact]
    public void Title_requests_and_hides_the_banner_unless_ads_are_removed()
    {
        Open("Title Screen");
        // Every banner request from a normal open must be matched by a hide.
        int requested = Count("Ads: banner YOUR_BANNER_AD_UNIT_ID requested");
        Assert.True(requested > 0);
        Assert.Equal(requested, Count("Ads: banner hidden"));
        Engine.Reset();
        // With Ads set to 1, the request count must stay at the earlier baseline.
        PlayerPrefs.SetInt("Ads", 1);
        Open("Title Screen");
        Assert.Equal(requested, Count("Ads: banner YOUR_BANNER_AD_UNIT_ID requested"));
    }

    [Fact]
    public void One_music_object_lives_across_scenes_follows_Sound_and_leaves_for_Game_Play()
    {
        Open("Title Screen");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // The round trip to Selection and back must leave one unmuted BgMusic object.
        Run("tap Play", "wait 1", "key Escape", "wait 1");
        Assert.Equal("Title Screen", Application.loadedLevelName);
        Assert.Equal(1, Objects("BgMusic"));
        Assert.False(Find("BgMusic").audio.mute);
        Engine.Reset();
        PlayerPrefs.SetInt("Sound", 0);
        Open("Title Screen");
        Assert.True(Find("BgMusic").audio.mute);
        Open("Game Play");
        // No BgMusic object is present in Game Play.
        Assert.Null(Find("BgMusic"));
    }
}
