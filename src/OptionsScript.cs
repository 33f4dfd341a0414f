/*
 * Provides an in-game options overlay, opened by a corner button, where the player cycles tilt
 * sensitivity, Y inversion, and sound and music volume; pressing Escape instead brings up a quit
 * confirmation. Awake loads the four settings from PlayerPrefs into static fields and builds the
 * toggle button and the quit dialog. showMenu opens or closes the overlay, pausing the game by
 * zeroing Time.timeScale, and rebuilds the option rows through setupGUI on every open. Each value
 * button's callback advances its setting and calls setMenu, which relabels the buttons and saves
 * all four settings. Update and OnGUI forward to the quit dialog while isExiting is set, and to
 * guiList otherwise.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class OptionsScript : MonoBehaviour
{
	/// <summary>
	/// Shared across the scene: PlaneSelectScript checks it and skips its own Update and OnGUI
	/// while the overlay is up.
	/// </summary>
	public static bool open;
	/// <summary>
	/// Setting ranges are tilt 0..2, invert 0..1, and sound and music 0..2. Awake overwrites these
	/// initializers with stored values, and sound and music default to 2 there rather than 1.
	/// </summary>
	public static int tiltValue = 1;
	public static int invertValue;
	public static int soundValue = 1;
	public static int musicValue = 1;

	public GUIStyle guiOptions;
	public GUIStyle guiClose;
	public GUIStyle guiBG;
	public GUIStyle titleGUI;
	public GUIStyle titleSmallGUI;
	public GUIStyle guiBack;
	public GUIStyle guiBackToMap;
	public GUIStyle switchGUI;
	public GUIStyle switchSmallGUI;

	public bool isTitle;
	public ClickDisplay cc;
	/// <summary>
	/// Rebuilt on every open and null until the first showMenu, which is why Update and OnGUI both
	/// test it for null.
	/// </summary>
	public ArrayList guiList;

	private float hscale;
	private float vscale;
	private float presslock;
	private int soundSwitch;
	private int musicSwitch;
	private int sensSwitch;
	private int invertSwitch;
	private ClickDisplay optClick;
	private float pressLock;
	private ClickDisplay tiltClick;
	private ClickDisplay invertClick;
	private ClickDisplay soundClick;
	private ClickDisplay musicClick;
	private ClickDisplay quitTextClick;
	private ClickDisplay quitYesClick;
	private ClickDisplay quitNoClick;
	/// <summary>
	/// Saved when the overlay opens and restored when it closes, so pausing does not lose a time
	/// scale other than 1.
	/// </summary>
	private float oldTimeScale;
	private ClickDisplay guiItem;
	private int i;
	private float bgAlpha;
	private bool isExiting;

	public virtual void Awake()
	{
		tiltValue = PlayerPrefs.GetInt("tiltValue", 1);
		invertValue = PlayerPrefs.GetInt("invertValue", 0);
		soundValue = PlayerPrefs.GetInt("soundValue", 2);
		musicValue = PlayerPrefs.GetInt("musicValue", 2);
		// Ratios of the current screen to a 1920x1280 reference; a 960x640 screen gives 0.5 for
		// both.
		hscale = Screen.width / 1920f;
		vscale = Screen.height / 1280f;
		optClick = new ClickDisplay();
		optClick.width = 180.2f;
		optClick.height = 180.2f;
		optClick.guiStyle = guiOptions;
		optClick.xPos = 1782;
		optClick.yPos = 135;
		// The corner button toggles the overlay: showMenu closes it when open and opens it when
		// closed.
		optClick.callback = showMenu;
		// On devices flagged for small fonts, the smaller title and switch styles replace the
		// regular ones for the rest of this object's life.
		if (PlanetScript.getUseSmallFonts())
		{
			titleGUI = titleSmallGUI;
			switchGUI = switchSmallGUI;
		}
		// Applies the volumes just read from PlayerPrefs so playback matches the stored settings.
		SoundManager.self.applyVolume();
		// The quit dialog is a label above YES and NO buttons placed 400 units apart; it is drawn
		// and updated only while isExiting is set.
		ClickDisplay click = new ClickDisplay();
		click.width = 1000;
		click.height = 128f;
		click.xPos = 940f;
		click.yPos = 550f;
		click.guiStyle = FontHolder.self.GetMediumFont("c");
		click.outline = true;
		click.str = "QUIT GAME?";
		quitTextClick = click;
		click = new ClickDisplay();
		click.width = 228f;
		click.height = 128f;
		click.xPos = 740f;
		click.yPos = 790f;
		click.guiStyle = FontHolder.self.GetMediumFont("c");
		click.outline = true;
		click.str = "YES";
		click.callback = exitYes;
		quitYesClick = click;
		click = new ClickDisplay();
		click.width = 228f;
		click.height = 128f;
		click.xPos = 1140f;
		click.yPos = 790f;
		click.guiStyle = FontHolder.self.GetMediumFont("c");
		click.outline = true;
		click.str = "NO";
		click.callback = exitNo;
		quitNoClick = click;
	}

	/// <summary>
	/// prepForExit left open set to true, so the showMenu call here takes its closing branch and
	/// restores the saved time scale.
	/// </summary>
	public virtual void exitNo()
	{
		isExiting = false;
		showMenu();
	}

	public virtual void exitYes()
	{
		Application.Quit();
	}

	/// <summary>
	/// Maps each numeric setting to a label and then saves all four settings, so every change is
	/// persisted immediately. A value outside its range leaves the previous label unchanged. It
	/// dereferences the value buttons, so it can only run after setupGUI has created them.
	/// </summary>
	public virtual void setMenu()
	{
		if (tiltValue == 0)
		{
			tiltClick.str = "LOW";
		}
		if (tiltValue == 1)
		{
			tiltClick.str = "MEDIUM";
		}
		if (tiltValue == 2)
		{
			tiltClick.str = "HIGH";
		}
		if (invertValue == 0)
		{
			invertClick.str = "NO";
		}
		if (invertValue == 1)
		{
			invertClick.str = "YES";
		}
		if (soundValue == 0)
		{
			soundClick.str = "OFF";
		}
		if (soundValue == 1)
		{
			soundClick.str = "LOW";
		}
		if (soundValue == 2)
		{
			soundClick.str = "HIGH";
		}
		if (musicValue == 0)
		{
			musicClick.str = "OFF";
		}
		if (musicValue == 1)
		{
			musicClick.str = "LOW";
		}
		if (musicValue == 2)
		{
			musicClick.str = "HIGH";
		}
		PlayerPrefs.SetInt("tiltValue", tiltValue);
		PlayerPrefs.SetInt("invertValue", invertValue);
		PlayerPrefs.SetInt("soundValue", soundValue);
		PlayerPrefs.SetInt("musicValue", musicValue);
	}

	public virtual void closeOptions()
	{
	}

	/// <summary>
	/// Closing the overlay first restores Time.timeScale, which is global; left at 0, it would
	/// carry into the loaded planet scene.
	/// </summary>
	public virtual void backToMap()
	{
		showMenu();
		System.GC.Collect();
		Application.LoadLevel("planet");
	}

	/// <summary>
	/// Builds label and value pairs with labels at x 700 and values at x 1500, in rows 150 apart
	/// starting at y 300. On the title screen every row shifts down 100, so the tilt row sits at y
	/// 400.
	/// </summary>
	public virtual void setupGUI()
	{
		guiList = new ArrayList();
		float labelX = 700f;
		float valueX = 1500f;
		float rowShift = 0f;
		if (isTitle)
		{
			rowShift = 100f;
		}
		ClickDisplay click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = labelX;
		click.yPos = 300f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("r");
		click.outline = true;
		click.str = "TILT SENSITIVITY: ";
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = valueX;
		click.yPos = 300f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("l");
		click.outline = true;
		// The starting strings on the value buttons are replaced by setMenu at the end of this
		// method.
		click.str = "HIGH";
		tiltClick = click;
		click.callback = tiltCallback;
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = labelX;
		click.yPos = 450f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("r");
		click.outline = true;
		click.str = "FLIP Y-CONTROL: ";
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = valueX;
		click.yPos = 450f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("l");
		click.outline = true;
		click.str = "NO";
		invertClick = click;
		click.callback = invertCallback;
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = labelX;
		click.yPos = 600f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("r");
		click.outline = true;
		click.str = "SOUND VOLUME: ";
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = valueX;
		click.yPos = 600f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("l");
		click.outline = true;
		click.str = "NORMAL";
		soundClick = click;
		click.callback = soundCallback;
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = labelX;
		click.yPos = 750f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("r");
		click.outline = true;
		click.str = "MUSIC VOLUME: ";
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = valueX;
		click.yPos = 750f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("l");
		click.outline = true;
		click.str = "NORMAL";
		click.callback = musicCallback;
		musicClick = click;
		guiList.Add(click);
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = labelX;
		click.yPos = 900f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("r");
		// The calibrate row is added only in-game; on the title screen its label is built but
		// never added to guiList.
		click.outline = true;
		if (!isTitle)
		{
			click.str = "CALIBRATE CONTROLS: ";
			guiList.Add(click);
		}
		click = new ClickDisplay();
		click.width = 600;
		click.height = 128f;
		click.xPos = valueX;
		click.yPos = 900f + rowShift;
		click.guiStyle = FontHolder.self.GetSmallFont("l");
		click.outline = true;
		if (!isTitle)
		{
			click.str = "CALIBRATE";
			cc = click;
			guiList.Add(click);
		}
		// The callback is assigned even on the title screen, but the button is then not in
		// guiList, so it is never drawn or updated.
		click.callback = deletePlayerData;
		// The back button slides in from x 2100, off the right edge, over one second and closes
		// the overlay.
		click = new ClickDisplay();
		click.width = 367.2f;
		click.height = 120f;
		click.xPos = 1686f;
		click.yPos = 1170f;
		click.guiStyle = guiBack;
		click.callback = showMenu;
		click.animateFromX = 2100f;
		click.animateFromY = 1178f;
		click.animateDuration = 1f;
		click.animateType = 1;
		guiList.Add(click);
		// The back-to-map button is shown only in-game and slides in from x -500, off the left
		// edge.
		if (!isTitle)
		{
			click = new ClickDisplay();
			click.width = 660f;
			click.height = 120f;
			click.xPos = 367f;
			click.yPos = 1170f;
			click.guiStyle = guiBackToMap;
			click.callback = backToMap;
			click.animateFromX = -500f;
			click.animateFromY = 1178f;
			click.animateDuration = 1f;
			click.animateType = 1;
			guiList.Add(click);
		}
		setMenu();
	}

	/// <summary>
	/// With isTitle set, this erases every PlayerPrefs key, settings included. Otherwise it
	/// relabels the calibrate button, whose cc reference exists only in-game, and asks the plane to
	/// reset its controls.
	/// </summary>
	public virtual void deletePlayerData()
	{
		if (isTitle)
		{
			PlayerPrefs.DeleteAll();
		}
		else
		{
			cc.str = "DONE";
			PlaneScript.self.resetControls();
		}
	}

	/// <summary>
	/// Cycles 0, 1, 2 and back to 0; for example, from 2 it wraps to 0 and setMenu shows LOW.
	/// </summary>
	public virtual void tiltCallback()
	{
		if (tiltValue < 2)
		{
			tiltValue++;
		}
		else
		{
			tiltValue = 0;
		}
		setMenu();
	}

	/// <summary>
	/// Toggles between 0 and 1.
	/// </summary>
	public virtual void invertCallback()
	{
		if (invertValue < 1)
		{
			invertValue++;
		}
		else
		{
			invertValue = 0;
		}
		setMenu();
	}

	/// <summary>
	/// Passes the new level to SoundManager right away, then relabels the button and saves.
	/// </summary>
	public virtual void musicCallback()
	{
		if (musicValue < 2)
		{
			musicValue++;
		}
		else
		{
			musicValue = 0;
		}
		SoundManager.self.applyVolume();
		setMenu();
	}

	/// <summary>
	/// Same 0, 1, 2 cycle as music; the change is applied immediately and then saved.
	/// </summary>
	public virtual void soundCallback()
	{
		if (soundValue < 2)
		{
			soundValue++;
		}
		else
		{
			soundValue = 0;
		}
		SoundManager.self.applyVolume();
		setMenu();
	}

	/// <summary>
	/// Draws nothing while the loading screen shows. The toggle button is drawn whether or not the
	/// overlay is open.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = 0;
		if (LoadingScript.self.show)
		{
			return;
		}
		if (open)
		{
			// Drawn first so the controls after it appear on top. The box is 4 pixels wider than
			// the screen.
			GUI.Box(new Rect(0f, 0f, Screen.width + 4, Screen.height), string.Empty, guiBG);
		}
		optClick.OnGUI();
		if (!open)
		{
			return;
		}
		if (isExiting)
		{
			quitTextClick.OnGUI();
			quitYesClick.OnGUI();
			quitNoClick.OnGUI();
		}
		else if (guiList != null)
		{
			for (int index = 0; index < guiList.Count; index++)
			{
				(guiList[index] as ClickDisplay).OnGUI();
			}
		}
	}

	/// <summary>
	/// Opening saves the time scale and freezes time, then rebuilds the rows so the labels reflect
	/// the current static values. Closing reverses this and swaps the corner icon back.
	/// </summary>
	public virtual void showMenu()
	{
		print("SHOT");
		if (open)
		{
			bgAlpha = 0f;
			open = false;
			Time.timeScale = oldTimeScale;
			optClick.guiStyle = guiOptions;
		}
		else
		{
			isExiting = false;
			open = true;
			oldTimeScale = Time.timeScale;
			Time.timeScale = 0f;
			presslock = 0f;
			setupGUI();
			optClick.guiStyle = guiClose;
		}
	}

	/// <summary>
	/// Opens the overlay straight into quit-confirm mode without building guiList; only the dialog
	/// is shown while isExiting is set.
	/// </summary>
	public virtual void prepForExit()
	{
		isExiting = true;
		open = true;
		oldTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		presslock = 0f;
		optClick.guiStyle = guiClose;
	}

	/// <summary>
	/// Escape raises the quit prompt only while the overlay is closed; once it is open, Escape is
	/// ignored here.
	/// </summary>
	public virtual void Update()
	{
		optClick.Update();
		if (!open)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				prepForExit();
			}
		}
		else if (isExiting)
		{
			quitTextClick.Update();
			quitYesClick.Update();
			quitNoClick.Update();
		}
		else
		{
			if (guiList != null)
			{
				i = 0;
				for (; i < guiList.Count; i++)
				{
					guiItem = guiList[i] as ClickDisplay;
					guiItem.Update();
				}
			}
			if (presslock > 0f)
			{
				presslock -= Time.deltaTime;
			}
		}
	}

	public virtual void Main()
	{
	}
}

/// <summary>
/// Sorts objects as LevelScript through its CompareTo, for non-generic sorts such as
/// ArrayList.Sort.
/// </summary>
[Serializable]
internal class ItemComparer : IComparer
{
	public virtual int Compare(object x, object y)
	{
		return (x as LevelScript).CompareTo(y as LevelScript);
	}
}
