/*
 * Draws the in-flight touch HUD and the pause, failure and completion dialogs with Unity's
 * immediate-mode GUI, and keeps a game state shared through a static field. Start caches the
 * screen size, resets the time scale and the state, reads the rank of the player's helicopter and
 * loads the button textures from Resources. Each OnGUI call first checks the weapon script for an
 * empty target list or zero health, then draws the view that matches gameState. Buttons move
 * gameState between PLAY, PAUSED, FAILED and COMPLETED, and Time.timeScale and the mute flag of
 * the attached AudioSource follow that state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GamePlayGUI : MonoBehaviour
{
    public HelicopterControlScript HelicopterScript;

    public Helicopter_Weapon_Script HelicopterWeaponScript;

    /// <summary>
    /// Screen width cached in Start; every HUD rectangle is a fraction of it, so the layout does
    /// not follow a later resize.
    /// </summary>
    private float w;

    /// <summary>
    /// Screen height cached in Start alongside w.
    /// </summary>
    private float h;

    /// <summary>
    /// Static, so it is shared by all instances and keeps its value across scene loads; Start sets
    /// it back to PLAY.
    /// </summary>
    [NonSerialized]
    public static GameStates gameState = GameStates.PLAY;

    /// <summary>
    /// Area of the missile button; the button and its count label are drawn inside a GUI group at
    /// this rect.
    /// </summary>
    private Rect MissileBtnRect;

    /// <summary>
    /// Area of the drop-bomb button, laid out the same way as the missile button.
    /// </summary>
    private Rect DropBombBtnRect;

    public GUIStyle ForwardBtnStyle;

    public GUIStyle BackwardBtnStyle;

    public GUIStyle GunBtnStyle;

    public GUIStyle MissileBtnStyle;

    public GUIStyle RocketsBtnStyle;

    public GUIStyle DropBombsBtnStyle;

    public AudioClip TargetLockedClip;

    public GUIStyle PauseBtnStyle;

    private Rect DialogBoxRect;

    private Texture2D DialogBgTex;

    private Texture2D AccomplishedTex;

    private Texture2D FailedTex;

    private Texture2D PausedTex;

    public GUIStyle RestartBtnStyle;

    public GUIStyle MenuBtnStyle;

    public GUIStyle ResumeBtnStyle;

    private Texture2D MissionCompleteTex;

    private Texture2D TapToFinishTex;

    public GUIStyle TransparentStyle;

    /// <summary>
    /// Set once no targets remain; it starts the timers in Update and shows the completion banner
    /// and tap area in GamePlayButtons.
    /// </summary>
    private bool MissionCompleted;

    /// <summary>
    /// Seconds since completion; the Mission Complete banner shows while this is under 2.
    /// </summary>
    private float MissionCmpltTimer;

    /// <summary>
    /// Blink timer for the tap-to-finish text; GamePlayButtons resets it to 0 once it reaches 0.8.
    /// </summary>
    private float TapTimer;

    /// <summary>
    /// Visible part of the blink cycle: the text is drawn while TapTimer is under 0.4 and hidden
    /// from 0.4 to 0.8.
    /// </summary>
    private float TapTimerDelay;

    /// <summary>
    /// Rank of the selected helicopter; rank 2 adds the drop-bomb button, and rank 3 or 4 adds both
    /// drop-bomb and missile buttons.
    /// </summary>
    private int HelicopterRank;

    private bool ShowAd;

    public bool adShown;

    public GamePlayGUI()
    {
        TapTimerDelay = 0.4f;
    }

    public void Start()
    {
        w = Screen.width;
        h = Screen.height;
        // The restart buttons reload the level while timeScale may still be 0, so setting it back
        // here starts time again.
        Time.timeScale = 1f;
        gameState = GameStates.PLAY;
        ShowAd = false;
        // The rank table is indexed by the player's helicopter and its entry is unboxed to an int.
        HelicopterRank = RuntimeServices.UnboxInt32(AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter]);
        // Example with w=1280 and h=720: the missile button sits at x=1113.6, y=720-320=400, size
        // 128x72, and the drop-bomb button at y=720-217.6=502.4, just below it.
        MissileBtnRect = new Rect(w * 0.87f, h - w * 0.25f, w * 0.1f, h * 0.1f);
        DropBombBtnRect = new Rect(w * 0.87f, h - w * 0.17f, w * 0.1f, h * 0.1f);
        // Each button style gets its Off texture for normal and its On texture for hover and
        // active, so a pressed button shows the On image.
        ForwardBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Forward_Off");
        ForwardBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Forward_On");
        ForwardBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Forward_On");
        BackwardBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Backward_Off");
        BackwardBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Backward_On");
        BackwardBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Backward_On");
        GunBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/MachineGun_Off");
        GunBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/MachineGun_On");
        GunBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/MachineGun_On");
        RocketsBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Rockets_Off");
        RocketsBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Rockets_On");
        RocketsBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Rockets_On");
        DropBombsBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/DropBombs_Off");
        DropBombsBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/DropBombs_On");
        DropBombsBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/DropBombs_On");
        MissileBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Missiles_Off");
        MissileBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Missiles_On");
        MissileBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Missiles_On");
        PauseBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Pause_Off");
        PauseBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Pause_On");
        PauseBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Pause_On");
        // The dialog box covers the middle 70% of the width and 60% of the height; the dialog
        // contents are laid out in its local coordinates.
        DialogBoxRect = new Rect(w * 0.15f, h * 0.2f, w * 0.7f, h * 0.6f);
        DialogBgTex = (Texture2D)Resources.Load("GamePlay/dialog_bg");
        AccomplishedTex = (Texture2D)Resources.Load("GamePlay/Accomplished_title");
        FailedTex = (Texture2D)Resources.Load("GamePlay/Failed_title");
        PausedTex = (Texture2D)Resources.Load("GamePlay/Pause_title");
        RestartBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/restart_off");
        RestartBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/restart_on");
        RestartBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/restart_on");
        MenuBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/home_off");
        MenuBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/home_on");
        MenuBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/home_on");
        ResumeBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/resume_off");
        ResumeBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/resume_on");
        ResumeBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/resume_on");
        MissionCompleteTex = (Texture2D)Resources.Load("GamePlay/MissionComplete");
        TapToFinishTex = (Texture2D)Resources.Load("GamePlay/TapToFinish");
        // The transparent texture turns the tap-to-finish button into an invisible hit area.
        TransparentStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Transparent");
        TransparentStyle.active.background = (Texture2D)Resources.Load("GamePlay/Transparent");
    }

    public void Update()
    {
        // The timers run only after completion; they add Time.deltaTime, which scales with
        // timeScale.
        if (MissionCompleted)
        {
            MissionCmpltTimer += Time.deltaTime;
            TapTimer += Time.deltaTime;
        }
    }

    /// <summary>
    /// Unity calls OnGUI several times per frame, once per GUI event, so the checks below repeat;
    /// the level comparison keeps the PlayerPrefs write from happening again.
    /// </summary>
    public void OnGUI()
    {
        // The two sides are equal only when TargetObjects.length is 0, that is, when no targets
        // remain.
        if (HelicopterWeaponScript.No_of_Targets == HelicopterWeaponScript.No_of_Targets - HelicopterWeaponScript.TargetObjects.length)
        {
            // "Level" holds the highest unlocked scene index and only grows; example: finishing
            // scene 2 with 2 stored saves 3, while replaying scene 1 saves nothing.
            if (PlayerPrefs.GetInt("Level", 1) < Application.loadedLevel + 1)
            {
                PlayerPrefs.SetInt("Level", Application.loadedLevel + 1);
                // Finishing scene 3 also clears the MI24 locked flag.
                if (Application.loadedLevel == 3)
                    PlayerPrefs.SetInt(AppLevelData.MI24_LOCKED_KEY, 0);

                PlayerPrefs.Save();
            }

            // Completion leaves gameState unchanged; the player stays in PLAY until tapping the
            // finish area.
            MissionCompleted = true;
        }
        else if (HelicopterWeaponScript.HealthValue == 0f)
        {
            if (!ShowAd)
                ShowAd = true;
            // Stops scaled time; OnGUI keeps running, so the failed dialog is still drawn.
            Time.timeScale = 0f;
            gameState = GameStates.FAILED;
        }

        // Only the PLAY branch sets timeScale back to 1 on each call, so resuming from a pause
        // needs nothing but the state change.
        switch (gameState)
        {
            case GameStates.PLAY:
                GetComponent<AudioSource>().mute = false;
                Time.timeScale = 1f;
                GamePlayButtons();
                return;
            case GameStates.PAUSED:
                GetComponent<AudioSource>().mute = true;
                PausedDialog();
                return;
            case GameStates.FAILED:
                GetComponent<AudioSource>().mute = true;
                FailedDialog();
                return;
            case GameStates.COMPLETED:
                GetComponent<AudioSource>().mute = true;
                AccomplishedDialog();
                break;
        }
    }

    public virtual void GamePlayButtons()
    {
        // Pausing sets the state and stops time; the next OnGUI call draws the paused dialog.
        if (GUI.Button(new Rect(w * 0.94f, h * 0.01f, w * 0.05f, w * 0.039f), string.Empty, PauseBtnStyle))
        {
            gameState = GameStates.PAUSED;
            Time.timeScale = 0f;
        }
        if (GUI.RepeatButton(new Rect(w * 0.03f, h * 0.55f, w * 0.13f, h * 0.25f), string.Empty, ForwardBtnStyle))
        { }
        if (GUI.RepeatButton(new Rect(w * 0.052f, h * 0.8f, w * 0.08f, h * 0.15f), string.Empty, BackwardBtnStyle))
        { }
        if (GUI.RepeatButton(new Rect(w * 0.85f, h * 0.82f, w * 0.115f, h * 0.155f), string.Empty, GunBtnStyle))
        { }
        if (GUI.RepeatButton(new Rect(w * 0.72f, h * 0.82f, w * 0.11f, h * 0.15f), string.Empty, RocketsBtnStyle))
        { }
        // The extra weapon buttons depend on the helicopter's rank; ranks outside 2 to 4 get none.
        if (HelicopterRank == 2)
        {
            // BeginGroup makes the inner rects local to DropBombBtnRect, so (0,0) is its top-left
            // corner; every BeginGroup must be paired with an EndGroup.
            GUI.BeginGroup(DropBombBtnRect);
            if (GUI.Button(new Rect(0f, 0f, DropBombBtnRect.width, DropBombBtnRect.height), string.Empty, DropBombsBtnStyle))
            {
                // Plays the lock sound at 0.7 volume, then calls AlliedAttack on the weapon
                // script.
                GetComponent<AudioSource>().PlayOneShot(TargetLockedClip, 0.7f);
                HelicopterWeaponScript.AlliedAttack();
            }

            // The count label sits in the right fifth of the button, between 35% and 65% of its
            // height; adding the count to an empty string turns it into text.
            GUI.Label(
                new Rect(
                    DropBombBtnRect.width * 0.8f,
                    DropBombBtnRect.height * 0.35f,
                    DropBombBtnRect.width * 0.2f,
                    DropBombBtnRect.height * 0.3f
                ),
                RuntimeServices.op_Addition(string.Empty, HelicopterWeaponScript.DropBombsCount)
            );

            GUI.EndGroup();
        }
        else if (HelicopterRank == 3 || HelicopterRank == 4)
        {
            GUI.BeginGroup(DropBombBtnRect);
            if (GUI.Button(new Rect(0f, 0f, DropBombBtnRect.width, DropBombBtnRect.height), string.Empty, DropBombsBtnStyle))
            {
                GetComponent<AudioSource>().PlayOneShot(TargetLockedClip, 0.7f);
                HelicopterWeaponScript.AlliedAttack();
            }

            GUI.Label(
                new Rect(
                    DropBombBtnRect.width * 0.8f,
                    DropBombBtnRect.height * 0.35f,
                    DropBombBtnRect.width * 0.2f,
                    DropBombBtnRect.height * 0.3f
                ),
                RuntimeServices.op_Addition(string.Empty, HelicopterWeaponScript.DropBombsCount)
            );

            GUI.EndGroup();
            // The missile group uses the same layout as the bomb group: a full-size button with
            // its count label at the right.
            GUI.BeginGroup(MissileBtnRect);
            if (GUI.Button(new Rect(0f, 0f, MissileBtnRect.width, MissileBtnRect.height), string.Empty, MissileBtnStyle))
                HelicopterWeaponScript.FireMissile();

            GUI.Label(
                new Rect(
                    MissileBtnRect.width * 0.8f,
                    MissileBtnRect.height * 0.35f,
                    MissileBtnRect.width * 0.2f,
                    MissileBtnRect.height * 0.3f
                ),
                RuntimeServices.op_Addition(string.Empty, HelicopterWeaponScript.GuidedMissileCount)
            );

            GUI.EndGroup();
        }

        // The completion overlay is drawn over the normal HUD, which stays usable.
        if (MissionCompleted)
        {
            // Centred banner: x = w/2 - 0.2w with width 0.4w.
            if (MissionCmpltTimer < 2)
                GUI.DrawTexture(new Rect(w * 0.5f - w * 0.2f, h * 0.01f, w * 0.4f, w * 0.03f), MissionCompleteTex);

            // Blink cycle: the text is visible from 0 to 0.4 s and hidden from 0.4 to 0.8 s, then
            // TapTimer wraps; example: at 0.5 nothing is drawn, and at 0.85 the timer resets to 0.
            if (TapTimer < TapTimerDelay)
                GUI.DrawTexture(new Rect(w * 0.5f - w * 0.1f, h * 0.06f, w * 0.2f, w * 0.02f), TapToFinishTex);
            else if (TapTimer >= 0.8f)
                TapTimer = 0;

            // An invisible button covers both banner lines; tapping it adds the level reward to
            // the saved total and switches to the completed dialog.
            if (GUI.Button(new Rect(w * 0.5f - w * 0.15f, h * 0.04f, w * 0.3f, w * 0.06f), string.Empty, TransparentStyle))
            {
                // GetInt returns 0 when "TotalDoller" has not been saved yet.
                PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") + AppLevelData.doller);
                gameState = GameStates.COMPLETED;
            }
        }
    }

    /// <summary>
    /// Draws a full-screen background and then the dialog box; restart reloads the current scene
    /// and home loads the main menu.
    /// </summary>
    public virtual void AccomplishedDialog()
    {
        GUI.DrawTexture(new Rect(0f, 0f, w, h), DialogBgTex);
        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0f, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), AccomplishedTex);
        // The button's width and height both come from the dialog width, so every dialog button
        // keeps a 2:1 shape.
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.53f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
        {
            // Time is reset before the menu loads, since timeScale carries over between scenes.
            Time.timeScale = 1f;
            Application.LoadLevel("MainMenu1");
        }

        GUI.EndGroup();
        if (!adShown)
            adShown = true;
    }

    /// <summary>
    /// Same layout and buttons as the completed dialog, with the failed title.
    /// </summary>
    public virtual void FailedDialog()
    {
        GUI.DrawTexture(new Rect(0f, 0f, w, h), DialogBgTex);
        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0f, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), FailedTex);
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.53f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
        {
            Time.timeScale = 1f;
            Application.LoadLevel("MainMenu1");
        }

        GUI.EndGroup();
        if (!adShown)
            adShown = true;
    }

    /// <summary>
    /// Three buttons at 13%, 41% and 68% of the dialog width: resume, restart and home.
    /// </summary>
    public virtual void PausedDialog()
    {
        GUI.DrawTexture(new Rect(0f, 0f, w, h), DialogBgTex);
        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0f, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), PausedTex);
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.13f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, ResumeBtnStyle))
        {
            print(RuntimeServices.op_Addition("adShow = ", adShown));
            // Setting the state to PLAY is enough to resume: the next OnGUI call sets timeScale to
            // 1 and unmutes the audio.
            adShown = false;
            gameState = GameStates.PLAY;
        }

        if (GUI.Button(new Rect(DialogBoxRect.width * 0.41f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);
        if (GUI.Button(new Rect(DialogBoxRect.width * 0.68f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
        {
            Time.timeScale = 1f;
            Application.LoadLevel("MainMenu1");
        }

        GUI.EndGroup();
    }
}
