/*
 * Drives a touch and OnGUI front screen with three views chosen by two flags: a main menu where
 * the player picks among the unlocked entries of Arr_Helicopters, a store that shows every entry
 * with its details, weapon icons and unlock price, and an exit dialog opened by Escape. Start
 * seeds first-run PlayerPrefs, builds LockedArray from the per-name unlock flags and hides all but
 * entry 0. OnGUI then hands each GUI event to MainMenu, StoreUI or ExitDialog. The field count is
 * the shared cursor: all three views read and move it, Update keeps that entry active every frame,
 * and selection changes write its name to AppLevelData.PlayerHelicopter. Purchases deduct from the
 * saved balances, set the per-name flag and remove the index from LockedArray, so main-menu
 * browsing reaches the new entry at once.
 */
using System;

[Serializable]
public class HelicopterMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Screen width in pixels, read once in Start together with h; every layout rect in this class
	/// is a fraction of these two values.
	/// </summary>
	private int w;

	private int h;

	/// <summary>
	/// Button rects are wrapped in LTRect so LeanTween can slide them; Start places them off screen
	/// and the first MainMenu call tweens them into place.
	/// </summary>
	private LTRect PlayBtnRect;

	private LTRect StoreBtnRect;

	private LTRect MoreBtnRect;

	private LTRect SoundBtnRect;

	/// <summary>
	/// Hit areas for touch tests in screen space, where y is measured from the bottom, unlike GUI
	/// rects, which are measured from the top.
	/// </summary>
	private UnityEngine.Rect playRect;

	private UnityEngine.Rect storeRect;

	/// <summary>
	/// Press latch: set on the first Stationary touch inside storeRect and cleared on that touch's
	/// Ended phase, so one hold fires its action once and shows the pressed texture meanwhile.
	/// </summary>
	private bool storeCheck;

	private UnityEngine.Texture2D storeOff;

	private UnityEngine.Texture2D storeOn;

	private bool playCheck;

	private UnityEngine.Texture2D playOff;

	private UnityEngine.Texture2D playOn;

	private bool moreCheck;

	public UnityEngine.GUIStyle TextStyle;

	public UnityEngine.GUIStyle PlayGUIStyle;

	public UnityEngine.GUIStyle StoreGUIStyle;

	public UnityEngine.GUIStyle SoundGUIStyle;

	public UnityEngine.GUIStyle NextGUIStyle;

	public UnityEngine.GUIStyle PrevGUIStyle;

	public UnityEngine.AudioClip ClickSound;

	/// <summary>
	/// Together with showExit, this picks the view in OnGUI: main menu when true, exit dialog when
	/// false with showExit true, and store when both are false.
	/// </summary>
	private bool showMainMenu;

	private bool showExit;

	private float Timer;

	private float Timer_Delay = 1f;

	private AppLevelData AppLDATA;

	/// <summary>
	/// Guards the one-time slide-in tweens started from MainMenu.
	/// </summary>
	private bool animated;

	private bool SoundOn = true;

	public UnityEngine.GUIStyle BackBtnGUIStyle;

	public UnityEngine.GUIStyle TextGUIStyle;

	private UnityEngine.Texture2D MissilesTex;

	private UnityEngine.Texture2D RocketsTex;

	private UnityEngine.Texture2D GunTex;

	private UnityEngine.Texture2D DropBombsTex;

	private UnityEngine.Texture2D BigMissileTex;

	private UnityEngine.Texture2D DetailsBgTex;

	/// <summary>
	/// Rows follow Arr_Helicopters indices 0 to 4; the columns hold the title, the description, the
	/// values for top speed, range and weight, and the values for length and engine.
	/// </summary>
	public string[,] HelicopterDesc;

	private UnityEngine.Rect DialogBoxRect;

	private UnityEngine.Texture2D DialogBgTex;

	private UnityEngine.Texture2D ExitTex;

	public UnityEngine.GUIStyle YesBtnStyle;

	public UnityEngine.GUIStyle NoBtnStyle;

	/// <summary>
	/// Index into Arr_Helicopters of the helicopter on show; shared by all three views and reset to
	/// 0 whenever the store is entered or left.
	/// </summary>
	private int count;

	/// <summary>
	/// Start uses each entry's GameObject name as its PlayerPrefs unlock key, so the names must
	/// match the keys seeded there.
	/// </summary>
	public UnityEngine.GameObject[] Arr_Helicopters;

	/// <summary>
	/// Boxed int indices of locked helicopters; filled in Start and shrunk by each unlock in
	/// StoreUI.
	/// </summary>
	public System.Collections.ArrayList LockedArray;

	public UnityEngine.GUIStyle LockedTex;

	public UnityEngine.GUIStyle ShareToUnLockedTex;

	/// <summary>
	/// Five rows, one per helicopter, by four text columns; HelicopterDetails fills them.
	/// </summary>
	public HelicopterMenu()
	{
		HelicopterDesc = new string[5, 4];
	}

	public virtual void Start()
	{
		w = UnityEngine.Screen.width;
		h = UnityEngine.Screen.height;
		AppLDATA = AppLevelData.GetInstance();
		LockedArray = new System.Collections.ArrayList();
		showMainMenu = true;
		showExit = false;
		count = 0;
		// The label font size is a base size passed through AppLevelData.GetFontSize.
		TextStyle.fontSize = (int)AppLevelData.GetFontSize(28);
		// GetInt returns 0 for a missing key, so a fresh install runs this block once: only
		// Gunship starts unlocked, and both balances start at 0.
		if (UnityEngine.PlayerPrefs.GetInt("FirstStart") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("Gunship", 1);
			UnityEngine.PlayerPrefs.SetInt("BlackHawk", 0);
			UnityEngine.PlayerPrefs.SetInt("Mi24", 0);
			UnityEngine.PlayerPrefs.SetInt("Tiger", 0);
			UnityEngine.PlayerPrefs.SetInt("F16", 0);
			UnityEngine.PlayerPrefs.SetInt("FirstStart", 1);
			UnityEngine.PlayerPrefs.SetInt("TotalDoller", 0);
			UnityEngine.PlayerPrefs.SetInt("TotalCoins", 0);
			UnityEngine.PlayerPrefs.Save();
		}
		// A 0 flag under the entry's name marks it locked. Example: with names in the seeding
		// order and only BlackHawk bought, LockedArray becomes {2, 3, 4}.
		for (int i = 0; i < 5; i++)
		{
			if (UnityEngine.PlayerPrefs.GetInt(Arr_Helicopters[i].name) == 0)
			{
				LockedArray.Add(i);
			}
		}
		// Only the entry at count, which is 0 here, stays visible.
		for (int i = 0; i < Arr_Helicopters.Length; i++)
		{
			if (i != count)
			{
				Arr_Helicopters[i].SetActive(false);
			}
		}
		// Publishes the selected helicopter's name in the static AppLevelData.PlayerHelicopter.
		AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
		PositionsAndTextureLoaded();
		HelicopterDetails();
		// Start positions lie outside the screen: the store and play buttons at y 1.25h, the more
		// button at x 1.4w and the sound button at x -0.25w. Example at 1280 x 720: the store
		// button starts at y 900 and ends at y 561.6.
		StoreBtnRect = new LTRect(((int)w) * 0.12f, ((int)h) * 1.25f, ((int)w) * 0.28f, ((int)h) * 0.16f);
		MoreBtnRect = new LTRect(((int)w) * 1.4f, ((int)h) * 0.78f, ((int)w) * 0.12f, ((int)h) * 0.16f);
		PlayBtnRect = new LTRect(((int)w) * 0.6f, ((int)h) * 1.25f, ((int)w) * 0.28f, ((int)h) * 0.16f);
		SoundBtnRect = new LTRect(((int)w) * -0.25f, ((int)h) * 0.02f, ((int)w) * 0.1f, ((int)h) * 0.12f);
		// These match the bottom buttons in screen space: storeRect spans y 0.03h to 0.18h from
		// the bottom, roughly the GUI band from 0.82h to 0.97h, where the tweened buttons rest
		// between 0.78h and 0.94h.
		storeRect = new UnityEngine.Rect(((int)w) * 0.14f, ((int)h) * 0.03f, ((int)w) * 0.15f, ((int)h) * 0.15f);
		playRect = new UnityEngine.Rect(((int)w) * 0.73f, ((int)h) * 0.03f, ((int)w) * 0.15f, ((int)h) * 0.15f);
		storeCheck = false;
		playCheck = false;
		moreCheck = false;
	}

	/// <summary>
	/// Re-activating the current entry every frame is what shows a newly chosen helicopter in the
	/// store, whose Prev and Next steps only deactivate the other entries.
	/// </summary>
	public virtual void Update()
	{
		Arr_Helicopters[count].SetActive(true);
		// Unity reports the Android back button as Escape, so either input opens the exit dialog
		// from any view.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			showMainMenu = false;
			showExit = true;
		}
	}

	public virtual void OnGUI()
	{
		// OnGUI runs once per GUI event, often several times a frame, so each view redraws and
		// checks its buttons on every event.
		if (showMainMenu)
		{
			MainMenu();
		}
		else if (!showMainMenu && showExit)
		{
			ExitDialog();
		}
		else
		{
			StoreUI();
		}
	}

	public virtual void MainMenu()
	{
		// RuntimeServices.op_Addition joins the text with the saved int balance.
		UnityEngine.GUI.Label(new UnityEngine.Rect(((int)w) * 0.75f, ((int)h) * 0.05f, ((int)w) * 0.2f, ((int)h) * 0.2f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Total Dollers $", UnityEngine.PlayerPrefs.GetInt("TotalDoller")), TextStyle);
		UnityEngine.GUI.Label(new UnityEngine.Rect(((int)w) * 0.75f, ((int)h) * 0.1f, ((int)w) * 0.2f, ((int)h) * 0.2f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Total Coins: ", UnityEngine.PlayerPrefs.GetInt("TotalCoins")), TextStyle);
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			// A Stationary touch triggers the action; the latch stops repeats while the finger
			// stays down, including across the several OnGUI calls in a frame.
			if (touch.phase == UnityEngine.TouchPhase.Stationary)
			{
				if (storeRect.Contains(touch.position) && !storeCheck)
				{
					storeCheck = true;
					audio.PlayOneShot(ClickSound);
					// Entering the store hides the current entry and restarts at index 0; showExit
					// stays false, so OnGUI falls through to StoreUI.
					Arr_Helicopters[count].SetActive(false);
					count = 0;
					showMainMenu = false;
				}
				if (playRect.Contains(touch.position) && !playCheck)
				{
					playCheck = true;
					audio.PlayOneShot(ClickSound);
					// Loads the SelectionMenu scene; the chosen name is already stored in
					// PlayerHelicopter.
					UnityEngine.Application.LoadLevel("SelectionMenu");
				}
				continue;
			}
			// A latch is cleared only if the finger lifts inside the same hit area.
			if (touch.phase == UnityEngine.TouchPhase.Ended)
			{
				if (storeRect.Contains(touch.position))
				{
					storeCheck = false;
				}
				if (playRect.Contains(touch.position))
				{
					playCheck = false;
				}
			}
		}
		// The texture follows the latch, so the pressed image shows while the touch is held.
		if (!storeCheck)
		{
			UnityEngine.GUI.DrawTexture(StoreBtnRect.rect, storeOff);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(StoreBtnRect.rect, storeOn);
		}
		if (!playCheck)
		{
			UnityEngine.GUI.DrawTexture(PlayBtnRect.rect, playOff);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(PlayBtnRect.rect, playOn);
		}
		// LTRect.rect follows the running tween, so drawing from it on each event animates the
		// buttons. Each tween lasts one second with an ease-out curve and moves one axis only:
		// More and Sound slide in sideways, while Store and Play rise to 0.78h.
		if (!animated)
		{
			animated = true;
			LeanTween.move(MoreBtnRect, new UnityEngine.Vector2(((int)w) * 0.86f, (float)MoreBtnRect.y), 1).setEase(LeanTweenType.easeOutQuad);
			LeanTween.move(StoreBtnRect, new UnityEngine.Vector2((float)StoreBtnRect.x, ((int)h) * 0.78f), 1).setEase(LeanTweenType.easeOutQuad);
			LeanTween.move(PlayBtnRect, new UnityEngine.Vector2((float)PlayBtnRect.x, ((int)h) * 0.78f), 1).setEase(LeanTweenType.easeOutQuad);
			LeanTween.move(SoundBtnRect, new UnityEngine.Vector2(((int)w) * 0.02f, (float)SoundBtnRect.y), 1).setEase(LeanTweenType.easeOutQuad);
		}
		// The click plays before AudioListener.pause silences all audio; a second press unpauses
		// the audio and restores the sound_on icon.
		if (UnityEngine.GUI.Button(SoundBtnRect.rect, string.Empty, SoundGUIStyle))
		{
			audio.PlayOneShot(ClickSound);
			if (SoundOn)
			{
				SoundOn = false;
				UnityEngine.AudioListener.pause = true;
				SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_off");
			}
			else
			{
				SoundOn = true;
				UnityEngine.AudioListener.pause = false;
				SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_on");
			}
		}
		// Prev is hidden at index 0. It steps down, then keeps stepping past locked indices,
		// wrapping from 0 to 4. Example: at 3 with {1, 2} locked, it lands on 0.
		if (count != 0 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, PrevGUIStyle))
		{
			if (count > 0)
			{
				count--;
			}
			else
			{
				count = Arr_Helicopters.Length;
			}
			// The loop ends only on an index that is not in LockedArray.
			while (islocked(count))
			{
				if (count > 0)
				{
					count--;
				}
				else
				{
					count = 4;
				}
			}
			{
				// Exactly one entry is left active, the one at the new count.
				for (int i = 0; i < Arr_Helicopters.Length; i++)
				{
					if (i != count)
					{
						Arr_Helicopters[i].SetActive(false);
					}
					else
					{
						Arr_Helicopters[i].SetActive(true);
					}
				}
			}
			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
		}
		// Next is hidden when count equals the entry count minus the locked count minus one; with
		// five entries and {2, 3, 4} locked, that is index 1. It steps up past locked indices,
		// wrapping from 4 to 0.
		if (count != Arr_Helicopters.Length - LockedArray.Count - 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, NextGUIStyle))
		{
			if (count < 4)
			{
				count++;
			}
			else
			{
				count = 0;
			}
			while (islocked(count))
			{
				if (count < 4)
				{
					count++;
				}
				else
				{
					count = 0;
				}
			}
			{
				for (int i = 0; i < Arr_Helicopters.Length; i++)
				{
					if (i != count)
					{
						Arr_Helicopters[i].SetActive(false);
					}
					else
					{
						Arr_Helicopters[i].SetActive(true);
					}
				}
			}
			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
		}
	}

	public virtual void StoreUI()
	{
		// The balance shown matches the currency of the price below: dollars for indices 1 and 2,
		// coins for 4, and nothing for 0 and 3.
		if (count == 1 || count == 2)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(((int)w) * 0.72f, ((int)h) * 0.05f, ((int)w) * 0.2f, ((int)h) * 0.2f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Total Dollers $", UnityEngine.PlayerPrefs.GetInt("TotalDoller")), TextStyle);
		}
		else if (count == 4)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(((int)w) * 0.72f, ((int)h) * 0.05f, ((int)w) * 0.2f, ((int)h) * 0.2f), Boo.Lang.Runtime.RuntimeServices.op_Addition("Total Coins: ", UnityEngine.PlayerPrefs.GetInt("TotalCoins")), TextStyle);
		}
		// HelicoptersRank is looked up by the entry's name and compared with Boo's
		// EqualityOperator. Rank 1 shows two weapon icons, rank 2 three, rank 3 four, and rank 4
		// or 5 five; any other value shows none. Ranks 3 and up add a row at 0.68h above the 0.84h
		// row.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 1))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.71f, ((int)h) * 0.8f, ((int)w) * 0.1f, ((int)h) * 0.15f), RocketsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.82f, ((int)h) * 0.8f, ((int)w) * 0.1f, ((int)h) * 0.15f), GunTex);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 2))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.655f, ((int)h) * 0.8f, ((int)w) * 0.1f, ((int)h) * 0.15f), DropBombsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.765f, ((int)h) * 0.8f, ((int)w) * 0.1f, ((int)h) * 0.15f), RocketsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.875f, ((int)h) * 0.8f, ((int)w) * 0.1f, ((int)h) * 0.15f), GunTex);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 3))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.765f, ((int)h) * 0.68f, ((int)w) * 0.1f, ((int)h) * 0.15f), MissilesTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.655f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), DropBombsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.765f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), RocketsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.875f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), GunTex);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 4) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 5))
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.71f, ((int)h) * 0.68f, ((int)w) * 0.1f, ((int)h) * 0.15f), MissilesTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.82f, ((int)h) * 0.68f, ((int)w) * 0.1f, ((int)h) * 0.15f), BigMissileTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.655f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), DropBombsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.765f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), RocketsTex);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((int)w) * 0.875f, ((int)h) * 0.84f, ((int)w) * 0.1f, ((int)h) * 0.15f), GunTex);
		}
		// This rect uses w for y and height as well, so its 2:1 shape follows the width alone. The
		// button resets the cursor to 0 and clears the latches, so the main-menu buttons draw
		// unpressed.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(((int)w) * 0.05f, ((int)w) * 0.025f, ((int)w) * 0.15f, ((int)w) * 0.075f), string.Empty, BackBtnGUIStyle))
		{
			showMainMenu = true;
			Arr_Helicopters[count].SetActive(false);
			count = 0;
			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
			storeCheck = false;
			playCheck = false;
			moreCheck = false;
		}
		// BeginGroup makes the rects that follow relative to detailsRect until EndGroup, so they
		// are fractions of its width and height.
		UnityEngine.Rect detailsRect = new UnityEngine.Rect(((int)w) * 0.02f, ((int)h) * 0.73f, ((int)w) * 0.62f, ((int)h) * 0.25f);
		UnityEngine.GUI.BeginGroup(detailsRect);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((int)0, (int)0, detailsRect.width, detailsRect.height), DetailsBgTex);
		// TextGUIStyle is one shared style that is changed before each label; each label uses the
		// size and color set just before it, so the order of these lines matters.
		TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(33);
		TextGUIStyle.normal.textColor = new UnityEngine.Color(0.03f, 0.74f, 0.01f, 1);
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.01f, detailsRect.height * 0.07f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 0], TextGUIStyle);
		TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(42);
		TextGUIStyle.normal.textColor = UnityEngine.Color.white;
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.02f, detailsRect.height * 0.21f, detailsRect.width * 0.45f, detailsRect.height), HelicopterDesc[count, 1], TextGUIStyle);
		TextGUIStyle.normal.textColor = new UnityEngine.Color(0.03f, 0.7f, 0.01f, 1);
		// These field labels line up with the newline-separated values in HelicopterDesc columns 2
		// and 3, drawn at the same height further right.
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.02f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), "Top Speed: \nRange: \nWeight: ", TextGUIStyle);
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), "Length: \nEngine: \n", TextGUIStyle);
		TextGUIStyle.normal.textColor = UnityEngine.Color.white;
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.25f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 2], TextGUIStyle);
		UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 3], TextGUIStyle);
		// The price line shows only while the entry's flag is 0, above the group's bottom edge at
		// 0.75 of its height.
		if (UnityEngine.PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
		{
			TextGUIStyle.fontStyle = UnityEngine.FontStyle.Bold;
			TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(26);
			TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
			TextGUIStyle.normal.textColor = UnityEngine.Color.white;
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "$500", TextGUIStyle);
		}
		if (UnityEngine.PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
		{
			TextGUIStyle.fontStyle = UnityEngine.FontStyle.Bold;
			TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(26);
			TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
			TextGUIStyle.normal.textColor = UnityEngine.Color.white;
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "$1000", TextGUIStyle);
		}
		// Tiger's slot draws a Share button whose return value is not used; the unlock is handled
		// by the large button below.
		if (UnityEngine.PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
		{
			TextGUIStyle.fontStyle = UnityEngine.FontStyle.Bold;
			TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(26);
			TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
			UnityEngine.GUI.Button(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Share ", TextGUIStyle);
		}
		if (UnityEngine.PlayerPrefs.GetInt("F16") == 0 && count == 4)
		{
			TextGUIStyle.fontStyle = UnityEngine.FontStyle.Bold;
			TextGUIStyle.fontSize = (int)AppLevelData.GetFontSize(26);
			TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
			TextGUIStyle.normal.textColor = UnityEngine.Color.white;
			UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "1000 Coins", TextGUIStyle);
		}
		// Everything after this line is placed in full-screen coordinates again.
		UnityEngine.GUI.EndGroup();
		// A large button over the model unlocks the shown entry. Only one branch can match, since
		// each needs a different count, and a click with too small a balance does nothing.
		if (UnityEngine.PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex))
			{
				if (UnityEngine.PlayerPrefs.GetInt("TotalDoller") >= 500)
				{
					// Deducts the price, sets the flag and saves, then drops the index from
					// LockedArray so the main menu can browse to it at once. IndexOf finds the
					// boxed int because ArrayList compares entries with Equals.
					UnityEngine.PlayerPrefs.SetInt("TotalDoller", UnityEngine.PlayerPrefs.GetInt("TotalDoller") - 500);
					UnityEngine.PlayerPrefs.SetInt("BlackHawk", 1);
					UnityEngine.PlayerPrefs.Save();
					LockedArray.RemoveAt(LockedArray.IndexOf(count));
				}
			}
		}
		else if (UnityEngine.PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex))
			{
				if (UnityEngine.PlayerPrefs.GetInt("TotalDoller") >= 1000)
				{
					UnityEngine.PlayerPrefs.SetInt("TotalDoller", UnityEngine.PlayerPrefs.GetInt("TotalDoller") - 1000);
					UnityEngine.PlayerPrefs.SetInt("Mi24", 1);
					UnityEngine.PlayerPrefs.Save();
					LockedArray.RemoveAt(LockedArray.IndexOf(count));
				}
			}
		}
		else if (UnityEngine.PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, ShareToUnLockedTex))
			{
				// A press unlocks Tiger with no balance check.
				UnityEngine.PlayerPrefs.SetInt("Tiger", 1);
				UnityEngine.PlayerPrefs.Save();
				LockedArray.RemoveAt(LockedArray.IndexOf(count));
			}
		}
		else if (UnityEngine.PlayerPrefs.GetInt("F16") == 0 && count == 4)
		{
			// The && evaluates the coin check only after the button reports a click; the button is
			// drawn either way.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex) && UnityEngine.PlayerPrefs.GetInt("TotalCoins") >= 1000)
			{
				UnityEngine.PlayerPrefs.SetInt("TotalCoins", UnityEngine.PlayerPrefs.GetInt("TotalCoins") - 1000);
				UnityEngine.PlayerPrefs.SetInt("F16", 1);
				UnityEngine.PlayerPrefs.Save();
				LockedArray.RemoveAt(LockedArray.IndexOf(count));
			}
		}
		// Store browsing covers every entry, locked or not, without wrapping: Prev is hidden at 0
		// and Next at the last index. These steps only deactivate the other entries, and Update
		// activates the new count.
		if (count != 0 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, PrevGUIStyle))
		{
			if (count > 0)
			{
				count--;
			}
			{
				for (int i = 0; i < Arr_Helicopters.Length; i++)
				{
					if (i != count)
					{
						Arr_Helicopters[i].SetActive(false);
					}
				}
			}
		}
		if (count != Arr_Helicopters.Length - 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, NextGUIStyle))
		{
			if (count < 4)
			{
				count++;
			}
			{
				for (int i = 0; i < Arr_Helicopters.Length; i++)
				{
					if (i != count)
					{
						Arr_Helicopters[i].SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Dims the whole screen with DialogBgTex, then draws the box and its buttons inside
	/// DialogBoxRect's group.
	/// </summary>
	public virtual void ExitDialog()
	{
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((int)0, (int)0, (int)w, (int)h), DialogBgTex);
		UnityEngine.GUI.BeginGroup(DialogBoxRect);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((int)0, (int)0, DialogBoxRect.width, DialogBoxRect.height), ExitTex);
		// Button heights use the box width, which keeps them 2:1. Application.Quit has no effect
		// inside the Unity editor.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, YesBtnStyle))
		{
			UnityEngine.Application.Quit();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(DialogBoxRect.width * 0.53f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, NoBtnStyle))
		{
			// "No" always returns to the main menu, even when Escape was pressed from the store. A
			// locked helicopter left from the store gives way to index 0.
			if (islocked(count))
			{
				Arr_Helicopters[count].SetActive(false);
				count = 0;
			}
			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
			storeCheck = false;
			showMainMenu = true;
			showExit = false;
		}
		UnityEngine.GUI.EndGroup();
	}

	/// <summary>
	/// Loads button backgrounds and icons from Resources by path, and sets hover and active images
	/// so Unity's GUI swaps them with pointer state. Start calls this after reading w and h,
	/// because DialogBoxRect depends on them, and before any OnGUI draws the textures.
	/// </summary>
	public virtual void PositionsAndTextureLoaded()
	{
		PlayGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_off");
		StoreGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_off");
		SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_on");
		NextGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_off");
		NextGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_on");
		NextGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_on");
		PrevGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_off");
		PrevGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_on");
		PrevGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_on");
		storeOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_off");
		storeOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_on");
		playOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_off");
		playOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_on");
		BackBtnGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_off");
		BackBtnGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_on");
		BackBtnGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_on");
		MissilesTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Missils_icon");
		RocketsTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/BigGun_Icons");
		GunTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Gun_Icon");
		DropBombsTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/DropBombs_icon");
		BigMissileTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Big_Missile_Icon");
		DetailsBgTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/store_dialog");
		LockedTex.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Locklarge");
		ShareToUnLockedTex.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/ShareToUnlock");
		// Centres a box 0.7w wide and 0.35w tall. Example at 1280 x 720: x is 640 - 448 = 192, y
		// is 360 - 224 = 136, and the size is 896 x 448.
		DialogBoxRect = new UnityEngine.Rect(((int)w) * 0.5f - ((int)w) * 0.35f, ((int)h) * 0.5f - ((int)w) * 0.175f, ((int)w) * 0.7f, ((int)w) * 0.35f);
		DialogBgTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GamePlay/dialog_bg");
		ExitTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Exit_title");
		YesBtnStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/tick_off");
		YesBtnStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/tick_on");
		YesBtnStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/tick_on");
		NoBtnStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/cross_off");
		NoBtnStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/cross_on");
		NoBtnStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/cross_on");
	}

	/// <summary>
	/// Row order must match Arr_Helicopters. The values in columns 2 and 3 use newlines to line up
	/// with the three and two field labels drawn in StoreUI.
	/// </summary>
	public virtual void HelicopterDetails()
	{
		HelicopterDesc[0, 0] = "Apache";
		HelicopterDesc[0, 1] = "Apache is a four-blade, twin-engine attack helicopter with tailwheel-type \nlanding gear arrangement.";
		HelicopterDesc[0, 2] = "293 km/h \n2220 km \n4,218 kg";
		HelicopterDesc[0, 3] = "18 \nTurboshaft";
		HelicopterDesc[1, 0] = "Black Hawk";
		HelicopterDesc[1, 1] = "The Sikorsky UH-60 Black Hawk is a four-bladed,twin-engine, medium-lift \nutility helicopter.";
		HelicopterDesc[1, 2] = "294 km/h \n2,220 km \n4,819 kg";
		HelicopterDesc[1, 3] = "19.76 m\nT700";
		HelicopterDesc[2, 0] = "Mi-24";
		HelicopterDesc[2, 1] = "The Mi-24 is a large helicopter gunship, attack helicopter and low-capacity\ntroop transport.";
		HelicopterDesc[2, 2] = "332 km/h \n450 km \n8,500 kg";
		HelicopterDesc[2, 3] = "17\nLHTEC T800";
		HelicopterDesc[3, 0] = "Tiger";
		HelicopterDesc[3, 1] = "The Eurocopter Tiger is four-bladed, twin-engined attack helicopter which\nfirst entered service in 2003. In Germany it's known as Tiger.";
		HelicopterDesc[3, 2] = "290 km/h \n800 km \n3060 kg";
		HelicopterDesc[3, 3] = "16 m \nMTR-390";
		HelicopterDesc[4, 0] = "F-16";
		HelicopterDesc[4, 1] = "F-16 Fighting Falcon is a single-engine multirole fighter aircraft \noriginally developed by General Dynamics.";
		HelicopterDesc[4, 2] = "2175 km/h \n4220 km \n8570 kg";
		HelicopterDesc[4, 3] = "15 m \nF110-GE-100";
	}

	/// <summary>
	/// Tests membership of a boxed int in LockedArray: true for locked indices, and false for any
	/// other value, including indices outside 0 to 4.
	/// </summary>
	public virtual bool islocked(int index)
	{
		return LockedArray.Contains(index);
	}
}
