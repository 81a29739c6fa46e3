using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as `dotnet run` does and drives it with the start's own lines.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Time.timeScale = 1f;
        AudioListener.pause = false;
        Application.quitting = false;
    }

    // With prefs null this is the first launch; else a later one, on the seeded values changed by prefs.
    protected static void Launch(string prefs = null)
    {
        PlayerPrefs.DeleteAll();
        if (prefs != null)
            foreach (var pair in ("Gunship=1 BlackHawk=0 Mi24=0 Tiger=0 F16=0 FirstStart=1 TotalDoller=0 TotalCoins=0 " + prefs).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        Host.Start();
        Host.Execute("frames 1");
    }

    // Unlocks only this helicopter, chooses it in the menu and loads the level, as the selection screen would.
    protected static void Fly(string helicopter, int level = 1, string prefs = "")
    {
        Launch(helicopter + "=1 " + prefs);
        if (helicopter != "Gunship")
            Click("MainMenu/Next_off");
        Host.Execute("load " + level);
        Host.Execute("frames 1");
    }

    protected static GUIItem Item(string content) => GUI.items.FirstOrDefault(item => item.content == content);

    // Clicks near the left edge of the item, clear of the flight sliders that overlap the HUD buttons,
    // then runs the frame that draws the result.
    protected static void Click(string content)
    {
        Rect rect = Item(content).rect;
        Host.Execute($"click {rect.x + 1f} {rect.y + rect.height / 2f}");
        Host.Execute("frames 1");
    }

    protected static T Find<T>() where T : Component => Player.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    protected static string[] Active() => Player.objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();
}
