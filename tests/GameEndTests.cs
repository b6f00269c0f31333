/*
 * Drives the game-over controller of the Game Play scene through its button commands and checks
 * the effects through printed lines, saved prefs, active flags and the car's renderer and
 * collider. Each test opens the scene after the base constructor has reset the engine, set
 * Billing.Paid to false and redirected console output, so printed-line counts cover only this
 * test. Clicks go through Run, and a short wait follows whenever a scene load must happen, because
 * Application.LoadLevel only records the next scene for a later Step.
 */
using UnityEngine;
using Xunit;

public class GameEndTests : GameTest
{
    /// <summary>
    /// Looked up again on each call, because Retry replaces the scene and an instance taken earlier
    /// then compares equal to null.
    /// </summary>
    static GameEndManager Manager() => Find("GameEndManager").GetComponent<GameEndManager>();

    [Fact]
    public void Retry_reloads_Game_Play()
    {
        Open("Game Play");
        GameObject manager = Find("GameEndManager");
        // The first rocket comes between 3 and 3.1 s, so 3.1 s is just long enough for one.
        Run("wait 3.1");
        Assert.Equal(1, Objects("Rocket"));
        Run("click GameEndManager Retry", "wait 0.1");
        // Open printed the first such line, so a second one shows that Retry loaded the scene
        // again.
        Assert.Equal(2, Count("Scene: Game Play"));
        // Uses the stub's == rather than Assert.Null, since a destroyed object is still a live
        // reference and only the overloaded operator reads it as null.
        Assert.True(manager == null);
        Assert.NotNull(Find("GameEndManager"));
        Run("wait 3.1");
        // The reloaded scene restarts the wave timing, so after another 3.1 s there is again
        // exactly one rocket.
        Assert.Equal(1, Objects("Rocket"));
    }

    [Fact]
    public void Home_hides_the_banner_unless_ads_are_removed_and_loads_the_title()
    {
        Open("Game Play");
        // The count is taken after Open, so any banner hiding during the load does not spoil the
        // expected increase of exactly one.
        int hidden = Count("Ads: banner hidden");
        Run("click GameEndManager GoToMainMenu");
        Assert.Equal(hidden + 1, Count("Ads: banner hidden"));
        Run("wait 0.1");
        Assert.Equal("Title Screen", Application.loadedLevelName);
        // Set before the second Open, so the reloaded manager sees ads as removed and the click
        // must not add a hide line.
        PlayerPrefs.SetInt("Ads", 1);
        Open("Game Play");
        hidden = Count("Ads: banner hidden");
        Run("click GameEndManager GoToMainMenu", "wait 0.1");
        Assert.Equal(hidden, Count("Ads: banner hidden"));
        Assert.Equal("Title Screen", Application.loadedLevelName);
    }

    [Fact]
    public void Sound_toggle_flips_the_setting_the_icon_and_the_mute_together()
    {
        Open("Game Play");
        // Both objects are kept across the clicks, so each toggle must change these same instances
        // in place.
        UISprite icon = Manager().SoundImage;
        AudioSource audio = Find("PlayerSpawner").audio;
        Assert.Equal(("sound_bt", false), (icon.spriteName, audio.mute));
        Run("click GameEndManager ToggleSound");
        // Muting stores Sound as 0 and unmuting stores it as 1.
        Assert.Equal(("sound_bt_mute", true, 0), (icon.spriteName, audio.mute, PlayerPrefs.GetInt("Sound")));
        Run("click GameEndManager ToggleSound");
        Assert.Equal(("sound_bt", false, 1), (icon.spriteName, audio.mute, PlayerPrefs.GetInt("Sound")));
    }

    [Fact]
    public void Watching_the_video_resumes_with_five_blinks_and_hides_the_panel_even_after_a_retry()
    {
        // Chosen before Open so that the scene holds a car named Red Car.
        PlayerPrefs.SetString("CurrentCar", "Red Car");
        Open("Game Play");
        GameEndManager end = Manager();
        // Switched on by hand to stand for the game-over state the resume button answers.
        end.GameEndPannel.SetActive(true);
        GameObject car = Find("Red Car");
        car.GetComponent<PlayerManagerCamel>().DamagePercent = 80;
        Run("click GameEndManager WatchToResume");
        Assert.Equal(0, car.GetComponent<PlayerManagerCamel>().DamagePercent);
        Assert.False(end.WatchToResumeBtn.activeSelf);
        Assert.Equal((true, false), (car.renderer.enabled, car.collider2D.enabled));
        // Timeline from the click: at 0.3 s the car is hidden, by 1.6 s the panel is gone, at 2.9
        // s the collider is still off, and by 3.1 s both renderer and collider are back on.
        Run("wait 0.3");
        Assert.Equal((false, false), (car.renderer.enabled, car.collider2D.enabled));
        Run("wait 1.3");
        Assert.False(end.GameEndPannel.activeSelf);
        Run("wait 1.3");
        Assert.False(car.collider2D.enabled);
        Run("wait 0.2");
        Assert.Equal((true, true), (car.renderer.enabled, car.collider2D.enabled));

        Run("click GameEndManager Retry", "wait 1");
        end = Manager();
        end.GameEndPannel.SetActive(true);
        Run("click GameEndManager WatchToResume");
        Assert.False(end.WatchToResumeBtn.activeSelf);
        Assert.False(Find("Red Car").collider2D.enabled);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void Remove_ads_and_restore_change_nothing_unpaid_and_set_Ads_once_paid()
    {
        Open("Game Play");
        // Billing.Paid is false here, so each request must print one unpaid line and leave the Ads
        // key unset.
        Run("click GameEndManager BuyNoAds", "click GameEndManager RestoreAds");
        Assert.Equal(1, Count("Store: purchase of no_ads: unpaid"));
        Assert.Equal(1, Count("Store: restore of no_ads: unpaid"));
        Assert.False(PlayerPrefs.HasKey("Ads"));
        Assert.True(Manager().AdsButton.activeSelf);
        // Once paid, the purchase stores Ads as 1, and the reloaded scene's remove-ads button must
        // start hidden.
        Billing.Paid = true;
        Run("click GameEndManager BuyNoAds");
        Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
        Run("click GameEndManager Retry", "wait 0.1");
        Assert.False(Manager().AdsButton.activeSelf);
        // Starts a fresh engine within the same test. The restore that follows is expected to set
        // Ads to 1 again.
        Engine.Reset();
        Open("Game Play");
        Run("click GameEndManager RestoreAds");
        Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
    }

    [Fact]
    public void Leaderboard_and_achievements_open_for_the_signed_in_player()
    {
        Open("Game Play");
        // The stub's Authenticate signs in at once, so the player is already authenticated when
        // the scene is open.
        Assert.True(Social.localUser.authenticated);
        Run("click GameEndManager ShowLeaderboard", "click GameEndManager showAchievementUI");
        Assert.Equal(1, Count("Social: leaderboard screen opened"));
        Assert.Equal(1, Count("Social: achievements screen opened"));
    }

    [Fact]
    public void Sharing_signs_in_where_needed_and_posts_the_score()
    {
        PlayerPrefs.SetInt("YourScore", 42);
        Open("Game Play");
        Run("click GameEndManager OnTwitterButtonClicked");
        Assert.Equal(1, Count("Twitter: signed in"));
        Assert.Equal(1, Count("Twitter: posted I scored 42 in"));
        Run("click GameEndManager OnFacebookButtonClicked");
        // The first Facebook click prints no share during the click itself, and the share shows
        // only after a further 0.1 s. The second click adds one at once.
        Assert.Equal(0, Count("Facebook: shared"));
        Run("wait 0.1");
        Assert.Equal(1, Count("Facebook: shared name=I scored 42 in"));
        Run("click GameEndManager OnFacebookButtonClicked");
        Assert.Equal(2, Count("Facebook: shared name=I scored 42 in"));
    }

    [Fact]
    public void Back_key_goes_to_Selection_only_once_allowed()
    {
        Open("Game Play");
        // With CanGoBack false, Escape must leave the scene unchanged. After it is set, the same
        // key loads Selection.
        Run("key Escape", "wait 0.1");
        Assert.Equal("Game Play", Application.loadedLevelName);
        GameEndManager.CanGoBack = true;
        Run("key Escape", "wait 0.1");
        Assert.Equal("Selection", Application.loadedLevelName);
    }
}
