/*
 * Plays levels through the host's own command lines and checks pausing, restarting, weapons, saved
 * progress, failure and flight. Each test starts with Fly, which reseeds PlayerPrefs, unlocks one
 * helicopter and loads the level. The tests then click HUD items by their texture names and read
 * the scene, the time scale, the GUI calls, the printed output and PlayerPrefs.txt. Because the
 * engine state is static and shared, every Fly rebuilds the scene from scratch.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Destroyed targets are removed from the scene's objects, so this counts those still standing.
    /// </summary>
    private static int Targets => GameObject.FindGameObjectsWithTag("Target").Length;

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        Fly("Gunship");
        Click("GamePlay/Pause_Off");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Item("GamePlay/Pause_title"));
        Click("GamePlay/resume_off");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Item("GamePlay/Pause_Off"));
        var before = Find<Helicopter_Weapon_Script>();
        Click("GamePlay/Pause_Off");
        Click("GamePlay/restart_off");
        Host.Execute("frames 1");
        Assert.Equal(("Level1", 1f), (Application.loadedLevelName, Time.timeScale));
        // The reload built new objects, so the weapon script found now is a different instance.
        Assert.NotSame(before, Find<Helicopter_Weapon_Script>());
        Click("GamePlay/Pause_Off");
        Click("GamePlay/home_off");
        Assert.Equal(("MainMenu1", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void EachWeaponTapSpendsOneAndDestroysATarget()
    {
        Fly("BlackHawk");
        Click("GamePlay/DropBombs_Off");
        Assert.Contains("sound: TargetLocked", output.ToString());
        // One bomb takes the targets from 3 to 2 and the bombs from 3 to 2. Some GUI call in the
        // frame must then carry the text 2.
        Assert.Equal((2, 2), (Targets, Find<Helicopter_Weapon_Script>().DropBombsCount));
        Assert.NotNull(Item("2"));
        Fly("Mi24");
        Click("GamePlay/Missiles_Off");
        Assert.Equal((2, 1), (Targets, Find<Helicopter_Weapon_Script>().GuidedMissileCount));
    }

    [Fact]
    public void RankDecidesTheWeaponButtons()
    {
        // Each row gives whether a helicopter's HUD shows the bomb button and the missile button.
        foreach (var (helicopter, bombs, missiles) in new[] { ("Gunship", false, false), ("BlackHawk", true, false), ("Tiger", true, true), ("F16", false, false) })
        {
            Fly(helicopter);
            Assert.Equal(bombs, Item("GamePlay/DropBombs_Off") != null);
            Assert.Equal(missiles, Item("GamePlay/Missiles_Off") != null);
        }
    }

    [Fact]
    public void WeaponsDoNothingAtZeroOrWithNoTargetLeft()
    {
        Fly("Mi24");
        Host.Execute("set Helicopter_Weapon_Script.GuidedMissileCount 0");
        Click("GamePlay/Missiles_Off");
        Assert.Equal(3, Targets);
        // With 5 bombs, the first three taps destroy the three targets (5 to 2), and the fourth
        // finds none, so the count stays 2.
        Host.Execute("set Helicopter_Weapon_Script.DropBombsCount 5");
        for (int i = 0; i < 4; i++)
            Click("GamePlay/DropBombs_Off");
        Assert.Equal((0, 2), (Targets, Find<Helicopter_Weapon_Script>().DropBombsCount));
    }

    [Fact]
    public void ClearingTheLastTargetSavesProgressAndTheTapPaysTheReward()
    {
        Fly("BlackHawk", 3, "TotalDoller=100");
        for (int i = 0; i < 3; i++)
            Click("GamePlay/DropBombs_Off");
        // The file is read directly, so progress must already be written when the last target
        // falls, not only at shutdown.
        Assert.Contains("Level=4", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Contains("MI24_LOCKED_KEY=0", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.NotNull(Item("GamePlay/TapToFinish"));
        // The prompt blinks: it is hidden after 25 frames and back after 20 more.
        Host.Execute("frames 25");
        Assert.Null(Item("GamePlay/TapToFinish"));
        Host.Execute("frames 20");
        Assert.NotNull(Item("GamePlay/TapToFinish"));
        Assert.NotNull(Item("GamePlay/MissionComplete"));
        Host.Execute("frames 60");
        Assert.Null(Item("GamePlay/MissionComplete"));
        Click("GamePlay/Transparent");
        Host.Execute("frames 5");
        // One reward on top of the seeded 100 gives 100 + 250 = 350.
        Assert.Equal(100 + AppLevelData.doller, PlayerPrefs.GetInt("TotalDoller"));
        Assert.NotNull(Item("GamePlay/Accomplished_title"));
        Click("GamePlay/restart_off");
        Assert.Equal(3, Application.loadedLevel);
        for (int i = 0; i < 3; i++)
            Click("GamePlay/DropBombs_Off");
        Click("GamePlay/Transparent");
        Click("GamePlay/home_off");
        Host.Execute("frames 1");
        // A second clear of the replayed level pays again, so the menu shows 100 + 2 × 250 = 600.
        Assert.NotNull(Item("Total Dollers $" + (100 + 2 * AppLevelData.doller)));
    }

    [Fact]
    public void LevelIsNeverLoweredAndOnlyLevelThreeWritesTheMi24Key()
    {
        Fly("BlackHawk", 2);
        for (int i = 0; i < 3; i++)
            Click("GamePlay/DropBombs_Off");
        Assert.Contains("Level=3", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.DoesNotContain("MI24_LOCKED_KEY=0", File.ReadAllLines("PlayerPrefs.txt"));
        // Level is seeded at 3, and clearing level 1 must leave it at 3.
        Fly("BlackHawk", 1, "Level=3");
        for (int i = 0; i < 3; i++)
            Click("GamePlay/DropBombs_Off");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void HealthAtZeroStopsTimeAndOpensTheFailedDialog()
    {
        Fly("Gunship");
        Host.Execute("set Helicopter_Weapon_Script.HealthValue 0");
        Host.Execute("frames 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Item("GamePlay/Failed_title"));
        Click("GamePlay/restart_off");
        Host.Execute("frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Item("GamePlay/Pause_Off"));
        // A second failure after the restart, so going home must also put the time scale back to
        // 1.
        Host.Execute("set Helicopter_Weapon_Script.HealthValue 0");
        Host.Execute("frames 1");
        Click("GamePlay/home_off");
        Assert.Equal(("MainMenu1", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void HelicopterRisesMovesOnTheAxisAndTurnsByTheSliders()
    {
        Fly("Gunship");
        var control = Find<HelicopterControlScript>();
        float height = control.transform.position.y;
        Host.Execute("frames 10");
        // The helicopter rises about 1 over 10 frames, compared to one decimal place.
        Assert.Equal(height + 1f, control.transform.position.y, 1);
        Host.Execute("axis Vertical 1");
        Assert.True(control.transform.position.z > 0.1f);
        Assert.Contains("vertical", output.ToString());
        // Each click runs a frame and lands on a slider, setting the vertical one to -1 and the
        // horizontal one to 1 from where the click falls in the slider's rect.
        Host.Execute("click 1200 72");
        Host.Execute("click 1151 684");
        Assert.Equal((-1f, 1f), (control.VSliderValue, (float)System.Math.Round(control.HSliderValue, 2)));
        float z = control.transform.position.z;
        Host.Execute("frames 50");
        Assert.Equal(z + 10f, control.transform.position.z, 0);
        Assert.True(control.transform.rotation.y > 0.01f && control.transform.rotation.z < -0.01f);
        // The target follows the current angles, so the helicopter keeps turning while a slider is held.
        Quaternion turned = control.transform.rotation;
        Host.Execute("frames 500");
        Quaternion now = control.transform.rotation;
        // For unit quaternions, the absolute dot product is the cosine of half the angle between
        // them. Below 0.9, the helicopter has turned more than about 52 degrees in those 500
        // frames.
        Assert.True(System.Math.Abs(turned.x * now.x + turned.y * now.y + turned.z * now.z + turned.w * now.w) < 0.9f);
    }
}
