/*
 * Drives the helicopter menu scene through the GameTest host. Each test launches with saved
 * preferences given as key=value pairs, then runs frames, touches, keys and clicks. It checks the
 * drawn GUI items, the active objects, the chosen helicopter and the preferences file. Lock flags
 * are indexed Gunship 0, BlackHawk 1, Mi24 2, Tiger 3 and F16 4, which is what the LockedArray
 * checks rely on.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsTheFlagsAndTotalsOnce()
    {
        Launch();
        // A first launch writes every flag in this order, and only Gunship starts unlocked.
        Assert.Equal(new[] { "Gunship=1", "BlackHawk=0", "Mi24=0", "Tiger=0", "F16=0", "FirstStart=1", "TotalDoller=0", "TotalCoins=0" }, File.ReadAllLines("PlayerPrefs.txt"));
        PlayerPrefs.SetInt("TotalDoller", 700);
        PlayerPrefs.SetInt("BlackHawk", 1);
        // The restart keeps the edited total because FirstStart is already 1, so seeding does not
        // run twice. With BlackHawk now owned, only indices 2 to 4 remain locked.
        Host.Start();
        Host.Execute("frames 1");
        Assert.Equal(700, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(new object[] { 2, 3, 4 }, Find<HelicopterMenu>().LockedArray.ToArray());
    }

    [Fact]
    public void MenuShowsTheTotalsAndSlidesTheButtonsInOverOneSecond()
    {
        Launch("TotalDoller=250 TotalCoins=40");
        Assert.NotNull(Item("Total Dollers $250"));
        Assert.NotNull(Item("Total Coins: 40"));
        Host.Execute("frames 24");
        // After 24 frames the store button has covered three quarters of its 338.4 travel down
        // from 900, so y is 900 - 253.8 = 646.2, compared to one decimal place.
        Assert.Equal(900f - 338.4f * 0.75f, Item("MainMenu/store_off").rect.y, 1);
        Host.Execute("frames 25");
        // After 49 frames in total the slide is complete: 900 - 338.4 = 561.6.
        Assert.Equal(561.6f, Item("MainMenu/store_off").rect.y, 3);
        Assert.Equal(561.6f, Item("MainMenu/play_off").rect.y, 3);
        Assert.Equal(25.6f, Item("MainMenu/sound_on").rect.x, 3);
    }

    [Fact]
    public void NextAndPrevChooseAmongTheUnlockedHelicopters()
    {
        Launch("BlackHawk=1");
        Click("MainMenu/Next_off");
        Assert.Equal("BlackHawk", AppLevelData.PlayerHelicopter);
        // The active set is the menu plus the model of the selected helicopter.
        Assert.Equal(new[] { "Menu", "BlackHawk" }, Active());
        // BlackHawk is the last unlocked helicopter, so no Next button is drawn.
        Assert.Null(Item("MainMenu/Next_off"));
        Click("MainMenu/Prev_off");
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void LockedHelicoptersAreSkippedAndWithAllLockedThereIsNoNext()
    {
        Launch("Mi24=1");
        // Next passes over the locked BlackHawk and lands on Mi24.
        Click("MainMenu/Next_off");
        Assert.Equal("Mi24", AppLevelData.PlayerHelicopter);
        Click("MainMenu/Prev_off");
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
        // A fresh launch with defaults leaves every helicopter but Gunship locked, so Next is
        // hidden.
        Launch();
        Assert.Null(Item("MainMenu/Next_off"));
    }

    [Fact]
    public void SoundButtonPausesAllAudioAndSwapsItsIcon()
    {
        Launch();
        // Waiting 49 frames lets the sound button reach its resting place before it is clicked.
        Host.Execute("frames 49");
        Click("MainMenu/sound_on");
        Assert.True(AudioListener.pause);
        Click("MainMenu/sound_off");
        Assert.False(AudioListener.pause);
        Assert.NotNull(Item("MainMenu/sound_on"));
    }

    [Fact]
    public void HeldTouchOnStoreOpensTheStoreAtTheFirstHelicopterAndOnPlayLoadsSelection()
    {
        Launch("BlackHawk=1");
        Click("MainMenu/Next_off");
        // A held touch at this point presses the store button. The store opens on the first
        // helicopter, which it labels Apache, even though BlackHawk was selected.
        Host.Execute("touch Stationary 250 50");
        Host.Execute("frames 1");
        Assert.NotNull(Item("SelectionMenu/back_off"));
        Assert.NotNull(Item("Apache"));
        Assert.Contains("sound: Click", output.ToString());
        Launch();
        // This touch presses Play, which loads the SelectionMenu level.
        Host.Execute("touch Stationary 1000 50");
        Assert.Equal("SelectionMenu", Application.loadedLevelName);
    }

    [Fact]
    public void StoreShowsDetailsPriceWeaponsAndTheBalanceInTheItemsCurrency()
    {
        Launch("TotalDoller=700 TotalCoins=30");
        Host.Execute("touch Stationary 250 50");
        Host.Execute("frames 1");
        // Gunship is already owned, so neither a price nor a balance is drawn.
        Assert.DoesNotContain(GUI.items, item => item.content.StartsWith("Total") || item.content == "Price: ");
        Assert.Equal(new[] { "StoreMenu/BigGun_Icons", "StoreMenu/Gun_Icon" }, GUI.items.Where(i => i.kind == "DrawTexture").Select(i => i.content).Take(2));
        Click("MainMenu/Next_off");
        foreach (var content in new[] { "Black Hawk", "294 km/h \n2,220 km \n4,819 kg", "Price: ", "$500", "Total Dollers $700", "StoreMenu/DropBombs_icon" })
            Assert.NotNull(Item(content));
        Click("MainMenu/Next_off");
        Click("MainMenu/Next_off");
        // Tiger is the one unlocked by sharing rather than buying.
        Assert.NotNull(Item("Share "));
        Click("MainMenu/Next_off");
        foreach (var content in new[] { "F-16", "1000 Coins", "Total Coins: 30", "StoreMenu/Big_Missile_Icon" })
            Assert.NotNull(Item(content));
        // F16 is last, so Next disappears.
        Assert.Null(Item("MainMenu/Next_off"));
    }

    [Fact]
    public void BuyingUnlocksWithDollarsCoinsOrAShare()
    {
        Launch("TotalDoller=1500 TotalCoins=1000");
        Host.Execute("touch Stationary 250 50");
        Host.Execute("frames 1");
        // Dollars go 1500 to 1000 after the $500 Black Hawk and to 0 after Mi24. Tiger is shared,
        // and F16 takes all 1000 coins.
        foreach (var button in new[] { "StoreMenu/Locklarge", "StoreMenu/Locklarge", "StoreMenu/ShareToUnlock", "StoreMenu/Locklarge" })
        {
            Click("MainMenu/Next_off");
            Click(button);
            Assert.Null(Item(button));
        }
        Assert.Equal(new[] { "Gunship=1", "BlackHawk=1", "Mi24=1", "Tiger=1", "F16=1", "FirstStart=1", "TotalDoller=0", "TotalCoins=0" }, File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Empty(Find<HelicopterMenu>().LockedArray);
    }

    [Fact]
    public void BuyingWithTooLittleMoneyDoesNothing()
    {
        // Each balance is one short: Mi24 costs 1000 dollars and F16 costs 1000 coins.
        Launch("TotalDoller=999 TotalCoins=999");
        Host.Execute("touch Stationary 250 50");
        Host.Execute("frames 1");
        Click("MainMenu/Next_off");
        Click("MainMenu/Next_off");
        Click("StoreMenu/Locklarge");
        Click("MainMenu/Next_off");
        Click("MainMenu/Next_off");
        Click("StoreMenu/Locklarge");
        Assert.NotNull(Item("StoreMenu/Locklarge"));
        Assert.Equal((0, 0, 999, 999), (PlayerPrefs.GetInt("Mi24"), PlayerPrefs.GetInt("F16"), PlayerPrefs.GetInt("TotalDoller"), PlayerPrefs.GetInt("TotalCoins")));
        Assert.Equal(new object[] { 1, 2, 3, 4 }, Find<HelicopterMenu>().LockedArray.ToArray());
    }

    [Fact]
    public void BackLeavesTheStoreForTheMenuAtTheFirstHelicopter()
    {
        Launch("BlackHawk=1");
        Click("MainMenu/Next_off");
        Host.Execute("touch Stationary 250 50");
        Host.Execute("frames 1");
        Click("MainMenu/Next_off");
        Click("MainMenu/Next_off");
        // Leaving the store resets the menu to Gunship, so Prev is not drawn.
        Click("SelectionMenu/back_off");
        Host.Execute("frames 1");
        Assert.NotNull(Item("MainMenu/store_off"));
        Assert.Null(Item("MainMenu/Prev_off"));
        Assert.Equal(new[] { "Menu", "Gunship" }, Active());
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogWhereNoReturnsAndYesQuits()
    {
        Launch();
        // Escape replaces the menu with the quit dialog. The cross closes it and the tick sets
        // quitting.
        Host.Execute("key Escape");
        Assert.NotNull(Item("MainMenu/Exit_title"));
        Click("MainMenu/cross_off");
        Assert.NotNull(Item("MainMenu/store_off"));
        Host.Execute("key Escape");
        Click("MainMenu/tick_off");
        Assert.True(Application.quitting);
    }
}
