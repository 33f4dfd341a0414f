/*
 * Drives the example host through the map and level scenes and checks what gets drawn, the time
 * scale, saved settings, printed sounds and the objects left in the scene. Scenes, GUI draws,
 * PlayerPrefs and the console are all static, so test parallelization is turned off for the
 * assembly and the constructor resets the statics the tests rely on. Each test loads a scene with
 * play, types host commands, and reads GUI.draws, which holds only the last frame.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game would: nothing saved, the overlay closed, time
/// running; then it loads a scene and types commands through the example's host.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Captures everything printed, including the sound lines that the picker test looks for.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Also empties PlayerPrefs.txt, so nothing from an earlier test or run is read back.
		PlayerPrefs.DeleteAll();
		OptionsScript.open = false;
		Time.timeScale = 1f;
		Application.quitRequested = false;
		Console.SetOut(output);
	}

	private static void play(string scene, params string[] commands)
	{
		Host.load(scene);
		foreach (string c in commands)
		{
			Host.run(c);
		}
	}

	private static bool drawn(string text)
	{
		// Matches only a whole quoted text, because each draw line prints its text between quotes.
		return GUI.draws.Exists(d => d.Contains("\"" + text + "\""));
	}

	private static bool drawnIn(string style)
	{
		return GUI.draws.Exists(d => d.StartsWith(style + " "));
	}

	[Theory]
	[InlineData("planet")]
	[InlineData("level")]
	public void optionsOverlayPausesAndClosesByItsBackButtonOrItsSpot(string scene)
	{
		// (1782, 135) is the options button in layout units, and the asserts show that it opens
		// the paused overlay.
		play(scene, "tap 1782 135");
		Assert.True(drawnIn("background") && drawn("MUSIC VOLUME: "));
		Assert.Equal(0f, Time.timeScale);
		Host.run("tap 1686 1170");
		Assert.False(drawnIn("background"));
		Assert.Equal(1f, Time.timeScale);
		Host.run("tap 1782 135");
		Host.run("tap 1782 135");
		Assert.False(drawnIn("background"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void settingsCycleAreSavedAndShownAtTheNextStart()
	{
		play("level", "tap 1782 135", "tap 1500 300", "tap 1500 450", "tap 1500 600", "tap 1500 750", "tap 1500 750");
		Assert.True(drawn("HIGH") && drawn("YES") && drawn("OFF") && drawn("LOW"));
		// applyVolume halves each setting: 0 gives 0 and 1 gives 0.5.
		Assert.Equal(0f, SoundManager.self.sound.volume);
		Assert.Equal(0.5f, SoundManager.self.music.volume);
		Assert.Equal(new[] { 2, 1, 0, 1 }, new[] { "tiltValue", "invertValue", "soundValue", "musicValue" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		Host.run("tap 1686 1170");
		play("planet", "tap 1782 135");
		Assert.True(drawn("HIGH") && drawn("YES") && drawn("OFF"));
		Host.run("tap 1500 400");
		Assert.Equal(0, PlayerPrefs.GetInt("tiltValue", -1));
	}

	[Fact]
	public void calibrateTakesTheTiltAsLevel()
	{
		// tilt runs no frame, so the acceleration is simply already in place when calibrate is
		// pressed.
		play("level", "tilt 0.1 0.2 -0.9", "tap 1782 135", "tap 1500 900");
		Assert.True(drawn("DONE"));
		Assert.Equal(new Vector3(0.1f, 0.2f, -0.9f), PlaneScript.self.levelTilt);
	}

	[Fact]
	public void deletePlayerDataOnTheTitleWipesEveryKey()
	{
		PlayerPrefs.SetInt("planelock3", 1);
		PlayerPrefs.SetInt("soundValue", 0);
		play("planet");
		Object.FindObjectOfType<OptionsScript>().deletePlayerData();
		Assert.Equal(-1, PlayerPrefs.GetInt("planelock3", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("soundValue", -1));
	}

	[Fact]
	public void backToMapClosesTheOverlayAndLoadsThePlanet()
	{
		play("level", "tap 1782 135", "tap 367 1170");
		Assert.False(OptionsScript.open);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Object.FindObjectOfType<PlanetScript>());
	}

	[Fact]
	public void quitPromptsNoRestoresTheSavedTimeScaleAndYesQuits()
	{
		play("level");
		// Set after loading, so the prompt has to give back 0.5 rather than 1.
		Time.timeScale = 0.5f;
		Host.run("escape");
		Assert.True(drawn("QUIT GAME?") && drawn("YES") && drawn("NO"));
		Assert.Equal(0f, Time.timeScale);
		// (1140, 790) answers NO and (740, 790) answers YES.
		Host.run("tap 1140 790");
		Assert.False(drawn("QUIT GAME?"));
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(Application.quitRequested);
		Host.run("escape");
		Host.run("tap 740 790");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void planePickerSwipesSelectsAnUnlockedPlaneAndGoesBack()
	{
		PlayerPrefs.SetInt("planelock2", 1);
		play("planet", "planes");
		Assert.True(drawn("PLANE 1") && drawn("SWIPE TO CHOOSE\nUNLOCK PLANES BY COMPLETING GOALS") && drawnIn("select"));
		// Dragging 500 layout units leftward moves on to the next plane.
		Host.run("swipe 1200 640 700 640");
		Assert.True(drawn("PLANE 2"));
		Host.run("tap 960 926");
		Assert.True(drawn("SELECTED"));
		Assert.Equal(2, PlayerPrefs.GetInt("planetype", 0));
		// One second lets the back button finish sliding in; the last test shows that a sliding
		// button is missed where it is not yet drawn.
		Host.run("wait 1");
		Host.run("tap 1686 1170");
		Assert.Equal("level", Object.FindObjectOfType<PlanetScript>().mode);
		Assert.Null(Object.FindObjectOfType<PlaneChooserScript>());
		Assert.Contains("sound MenuSwipe", output.ToString());
		Assert.Contains("sound MenuConfirm", output.ToString());
		Assert.Contains("sound MenuBack", output.ToString());
	}

	[Fact]
	public void previewTurnsTheChosenPlaneAndSlidesAStepTowardCentringIt()
	{
		play("planet", "planes", "swipe 1200 640 700 640");
		PlaneChooserScript chooser = Object.FindObjectOfType<PlaneChooserScript>();
		float turn = chooser.cPrefab.transform.rotation.eulerAngles.y;
		float x = chooser.transform.localPosition.x;
		// 0.02 seconds rounds to one frame, so each check is the step of a single frame.
		Host.run("wait 0.02");
		Assert.Equal("Plane2", chooser.cPrefab.name);
		Assert.Equal(turn + 0.2f, chooser.cPrefab.transform.rotation.eulerAngles.y, 4);
		Assert.Equal(x + (-0.5f - x) / 7f, chooser.transform.localPosition.x, 4);
	}

	[Fact]
	public void planetCameraIsHeldOnTheTitleThenEasesToTheMapInHalfASecond()
	{
		play("planet", "wait 1");
		Transform cam = Object.FindObjectOfType<PlanetCamScript>().transform;
		Assert.Equal(-6.2557f, cam.position.z, 4);
		Assert.Equal(0.5f, cam.position.y, 4);
		Host.run("planes");
		Host.run("wait 0.25");
		// The camera covers 1.5 along z in 30 frames, but not evenly: 0.8 of it in the first 15
		// frames and 0.7 in the rest.
		Assert.Equal(-5.4557f, cam.position.z, 3);
		Host.run("wait 0.25");
		Assert.Equal(-4.7557f, cam.position.z, 4);
		Assert.Equal(0f, cam.position.y, 4);
	}

	[Fact]
	public void levelsSortByTheirNumber()
	{
		play("planet");
		ArrayList levels = new ArrayList();
		foreach (int n in new[] { 3, 1, 2 })
		{
			LevelScript l = new GameObject("Level" + n).AddComponent<LevelScript>();
			l.levelNumber = n;
			levels.Add(l);
		}
		levels.Sort(new ItemComparer());
		Assert.Equal(new[] { 1, 2, 3 }, levels.Cast<LevelScript>().Select(l => l.levelNumber));
	}

	[Fact]
	public void pickerWrapsWithinOneToSevenAndALockedPlaneShowsTheLockAndCannotBeSelected()
	{
		// Going back from plane 1 wraps round to plane 7.
		play("planet", "planes", "swipe 700 640 1200 640");
		Assert.True(drawn("PLANE 7") && drawn("LOCKED: COMPLETE GOALS") && drawnIn("lock"));
		Assert.False(drawnIn("select"));
		Host.run("tap 960 926");
		Assert.Equal(0, PlayerPrefs.GetInt("planetype", 0));
		Host.run("swipe 1200 640 700 640");
		Assert.True(drawn("PLANE 1"));
	}

	[Fact]
	public void selectingASecondPlaneClearsTheFirstsMark()
	{
		PlayerPrefs.SetInt("planelock2", 1);
		play("planet", "planes", "tap 960 926", "swipe 1200 640 700 640", "tap 960 926", "swipe 700 640 1200 640");
		Assert.True(drawn("PLANE 1") && drawnIn("select"));
		Assert.False(drawn("SELECTED"));
	}

	[Fact]
	public void aSwipeNeedsMoreThanFortyPixelsAwayFromTheTopAndBottom()
	{
		// Host positions are in layout units: at 960 pixels wide, 70 units is 35 screen pixels and
		// 90 units is 45, so only the later swipe passes forty.
		play("planet", "planes", "swipe 960 640 1030 640", "swipe 1200 100 700 100", "swipe 1200 1200 700 1200");
		Assert.True(drawn("PLANE 1"));
		Host.run("swipe 960 640 1050 640");
		Assert.True(drawn("PLANE 7"));
	}

	[Fact]
	public void withNothingSavedSoundAndMusicStartAtFullVolume()
	{
		// Set to values other than the default first, so the asserts show that loading with
		// nothing saved sets full volume instead of keeping these.
		OptionsScript.soundValue = 1;
		OptionsScript.musicValue = 1;
		play("level");
		Assert.Equal(1f, SoundManager.self.sound.volume);
		Assert.Equal(1f, SoundManager.self.music.volume);
	}

	[Fact]
	public void nothingIsDrawnOrPressedWhileTheLoadingScreenShows()
	{
		play("level");
		// Set after loading; the tap then neither draws anything nor opens the overlay.
		LoadingScript.self.show = true;
		Host.run("tap 1782 135");
		Assert.Empty(GUI.draws);
		Assert.False(OptionsScript.open);
	}

	[Fact]
	public void aSlidingButtonIsOnlyPressedWhereItIsDrawnAndArrivesAfterItsDuration()
	{
		// Tapping the back button's final spot at once misses it while it is still sliding.
		play("planet", "planes", "tap 1686 1170");
		Assert.Equal("plane", Object.FindObjectOfType<PlanetScript>().mode);
		Host.run("wait 1");
		// Screen pixels on 960x640 are half the layout: the centre 751.2 + 91.8 = 843 and 555 + 30
		// = 585 double to the layout spot 1686, 1170.
		Assert.Contains("back \"\" (751.2, 555, 183.6, 60)", GUI.draws);
	}
}
