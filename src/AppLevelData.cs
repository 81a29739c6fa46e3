using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Data shared by the scenes. Its statics survive scene loads.
/// </summary>
[Serializable]
public class AppLevelData
{
    private static AppLevelData instance;

    /// <summary>
    /// The helicopter chosen in the main menu, by name. Gunship is the menu's first choice.
    /// </summary>
    [NonSerialized]
    public static string PlayerHelicopter = "Gunship";

    [NonSerialized]
    public static Hashtable HelicoptersRank = new Hashtable
    {
        { "Gunship", 1 },
        { "BlackHawk", 2 },
        { "Mi24", 3 },
        { "Tiger", 4 },
        { "F16", 5 }
    };

    /// <summary>
    /// The dollars a cleared mission earns.
    /// </summary>
    [NonSerialized]
    public static int doller = 250;

    /// <summary>
    /// A key of its own: the menu's "Mi24" flag means locked at 0.
    /// </summary>
    [NonSerialized]
    public static string MI24_LOCKED_KEY = "MI24_LOCKED_KEY";

    public static AppLevelData GetInstance()
    {
        if (instance == null)
            instance = new AppLevelData();
        return instance;
    }

    /// <summary>
    /// A font size laid out for a 1280-wide screen, scaled to the screen's width.
    /// </summary>
    public static float GetFontSize(float size)
    {
        return size * Screen.width / 1280f;
    }
}
