/*
 * Drives the car selection scene with scripted clicks, then checks the saved preferences, the
 * visible cars and the coin labels. Each test sets preferences, opens a scene, feeds commands to
 * Run, and inspects the results with Find and Count.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    /// <summary>
    /// If Find gives null, reading the component throws instead of failing an assert.
    /// </summary>
    static string Label(string name) => Find(name).GetComponent<UILabel>().text;

    [Fact]
    public void Arrows_cycle_the_cars_both_ways_showing_Select_or_the_price()
    {
        // Yellow starts unlocked, so it shows Select; Police stays locked and shows its price.
        PlayerPrefs.SetInt("YellowCarStatus", 1);
        Open("Selection");
        Assert.NotNull(Find("Red Car"));
        Run("click CarSelection RightButton");
        Assert.Null(Find("Red Car"));
        Assert.NotNull(Find("Yellow Car"));
        Assert.NotNull(Find("SelectButton"));
        Assert.Null(Find("UnlockButton"));
        Run("click CarSelection RightButton");
        Assert.NotNull(Find("Police Car"));
        Assert.NotNull(Find("UnlockButton"));
        Assert.Equal("1000", Label("CoinsNeeded"));
        // The third right click goes from Police back to Red, and the left click wraps back to
        // Police, so the list cycles both ways.
        Run("click CarSelection RightButton");
        Assert.NotNull(Find("Red Car"));
        Run("click CarSelection LeftButton");
        Assert.NotNull(Find("Police Car"));
        Assert.Null(Find("Red Car"));
    }

    [Fact]
    public void Unlock_takes_the_price_or_asks_the_store_and_the_coins_label_follows()
    {
        // The yellow car costs 500, so 620 coins leave 120.
        PlayerPrefs.SetInt("TotalCoins", 620);
        Open("Selection");
        Run("click CarSelection RightButton");
        Assert.Equal("500", Label("CoinsNeeded"));
        Run("click CarSelection UnlockCar", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("YellowCarStatus"));
        Assert.Equal("120", Label("Coins"));
        Assert.NotNull(Find("SelectButton"));
        // Police costs 1000 but only 120 coins remain, so the unlock goes to the store and the
        // unpaid purchase changes nothing.
        Run("click CarSelection RightButton", "click CarSelection UnlockCar", "wait 0.1");
        Assert.Equal(1, Count("Store: purchase of coins_250: unpaid"));
        Assert.Equal(0, PlayerPrefs.GetInt("PoliceCarStatus"));
        Assert.Equal("120", Label("Coins"));
        Billing.Paid = true;
        // Once billing pays, the coins_250 purchase adds 250, so 120 becomes 370.
        Run("click CarSelection UnlockCar", "wait 0.1");
        Assert.Equal("370", Label("Coins"));
    }

    [Fact]
    public void StartGame_saves_the_car_and_Game_Play_shows_only_it_muted_per_Sound()
    {
        Open("Selection");
        // Sound is set after Selection opens, yet the Game Play spawner must still come up muted.
        PlayerPrefs.SetInt("Sound", 0);
        Run("click CarSelection RightButton", "click CarSelection StartGame", "wait 0.1");
        Assert.Equal("Game Play", Application.loadedLevelName);
        Assert.Equal("Yellow Car", PlayerPrefs.GetString("CurrentCar"));
        Assert.NotNull(Find("Yellow Car"));
        Assert.Null(Find("Red Car"));
        Assert.Null(Find("Police Car"));
        Assert.True(Find("PlayerSpawner").audio.mute);
    }

    [Fact]
    public void Back_key_returns_to_the_title()
    {
        Open("Selection");
        Run("key Escape", "wait 0.1");
        Assert.Equal("Title Screen", Application.loadedLevelName);
    }
}
