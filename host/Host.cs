// The start: plays the part of the Unity player. It builds the scenes (what the scene files would hold)
// and turns typed lines into taps, clicks and key presses, each followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        // The loop stops when a script has called Application.Quit, when input ends, or on a
        // trimmed line reading quit. Quitting is checked before each read, so no further line is
        // taken once it is set.
        while (!Application.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                // A bad number, a missing word or an unknown enum name is reported here, and
                // reading goes on.
                Console.WriteLine("cannot do: " + line + " (" + e.Message + ")");
            }
        }
        // Only a quit asked for by the game prints this. Typing quit or ending input stops
        // silently.
        if (Application.quitting)
            Console.WriteLine("quit");
        // Unity writes PlayerPrefs when the player shuts down.
        PlayerPrefs.Save();
    }

    // Loads scene 0 at 1280x720.
    public static void Start()
    {
        // With the invariant culture, float.Parse and the printed vectors and rects use a dot
        // whatever the machine's locale, so click 12.5 40 reads the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Screen.width = 1280;
        Screen.height = 720;
        // Indices follow this order, so load 1, 2 and 3 all build the same level scene and differ
        // only in index and name.
        Application.scenes = new (string, Action)[]
        {
            ("MainMenu1", MainMenu), ("Level1", Level), ("Level2", Level), ("Level3", Level), ("SelectionMenu", SelectionMenu)
        };
        // The load waits for the end of the frame Execute runs, so the menu's objects exist
        // afterwards but their Start runs in the next frame.
        Execute("load 0");
    }

    // The helicopters are named after their unlock keys, in the order of HelicopterDesc's rows.
    private static void MainMenu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        var script = menu.AddComponent<HelicopterMenu>();
        script.Arr_Helicopters = new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }.Select(name => new GameObject(name)).ToArray();
        script.ClickSound = new AudioClip { name = "Click" };
    }

    private static void Level()
    {
        var helicopter = new GameObject("Helicopter");
        helicopter.transform.position = new Vector3(0f, 10f, 0f);
        var hud = new GameObject("HUD");
        hud.AddComponent<AudioSource>();
        var gui = hud.AddComponent<GamePlayGUI>();
        gui.HelicopterScript = helicopter.AddComponent<HelicopterControlScript>();
        gui.HelicopterWeaponScript = helicopter.AddComponent<Helicopter_Weapon_Script>();
        gui.TargetLockedClip = new AudioClip { name = "TargetLocked" };
        // These are the three active objects tagged Target that Helicopter_Weapon_Script.Start
        // gathers.
        for (int i = 1; i <= 3; i++)
            new GameObject("Target" + i).tag = "Target";
    }

    private static void SelectionMenu() =>
        Console.WriteLine("SelectionMenu: its script is not part of this code, so the scene is empty; type load 1, 2 or 3");

    public static void Execute(string line)
    {
        // Empty entries are dropped, so a blank line has no first word and reaches case null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                // The click is compared with GUI rects as typed, with no flip of y. Like every
                // input here, it is cleared after the one frame that follows.
                Player.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                Player.Frame();
                break;
            case "touch":
                // The phase must be a TouchPhase name, for example touch Began 640 360.
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1]), position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) } };
                Player.Frame();
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                Player.Frame();
                break;
            case "axis":
                // Frame clears the axes, so the value holds for this one frame and later frames
                // read 0.
                Input.axes[words[1]] = float.Parse(words[2]);
                Player.Frame();
                break;
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Player.Frame();
                break;
            case "set":
                // This takes Component.Field and a value, for example set
                // Helicopter_Weapon_Script.HealthValue 0. No frame runs, so the next frame-running
                // command sees the change.
                Set(words[1].Split('.'), words[2]);
                break;
            case "load":
                // A name not in the build gives index -1, which LoadPending reports at the end of
                // the frame instead of loading.
                if (int.TryParse(words[1], out int index))
                    Application.LoadLevel(index);
                else
                    Application.LoadLevel(words[1]);
                Player.Frame();
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
    }

    // Sets a public field of the scene's first such component, as the inspector does.
    private static void Set(string[] componentAndField, string value)
    {
        // First throws when no component of that type exists, and an unknown field name makes
        // SetValue throw. Main reports both as cannot do.
        var component = Player.objects.SelectMany(o => o.components).First(c => c.GetType().Name == componentAndField[0]);
        var field = component.GetType().GetField(componentAndField[1]);
        field.SetValue(component, Convert.ChangeType(value, field.FieldType));
    }

    private static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}, timeScale {Time.timeScale}");
        foreach (var gameObject in Player.objects)
            Console.WriteLine($"  {gameObject.name} {(gameObject.activeSelf ? "active" : "inactive")} {gameObject.transform.position} {gameObject.transform.rotation}");
        foreach (var item in GUI.items)
            Console.WriteLine("  " + item);
    }
}
