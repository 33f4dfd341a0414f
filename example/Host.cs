// The engine's part, which Unity does in the game: builds the scenes as their Inspector sets them,
// runs Awake once and then frames of Update and OnGUI, and feeds typed taps and keys to them.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public static void Main(string[] args)
	{
		// Any argument other than "level", including none, builds the map, because load tests only
		// for that one name.
		load(args.Length > 0 ? args[0] : "planet");
		string line;
		// Reading stops at the end of input or once a frame calls Application.Quit; the flag is
		// tested first, so no line is read after a quit.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			run(line);
		}
		if (Application.quitRequested)
		{
			Console.WriteLine("quit");
		}
	}

	/// <summary>
	/// What the last scene left goes, the new objects are made, then Awake runs on each script.
	/// </summary>
	public static void load(string name)
	{
		Console.WriteLine("scene " + name);
		Application.levelRequested = null;
		// Every GameObject gets a Transform when it is made, so this reaches all objects; a child
		// already removed along with its parent is simply not found in the scene list again.
		foreach (Transform t in Object.FindObjectsOfType<Transform>())
		{
			Object.Destroy(t.gameObject);
		}
		FontHolder fonts = new GameObject("FontHolder").AddComponent<FontHolder>();
		fonts.smallFont = style("small");
		fonts.mediumFont = style("medium");
		SoundManager sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
		sounds.sound = sounds.gameObject.AddComponent<AudioSource>();
		sounds.music = sounds.gameObject.AddComponent<AudioSource>();
		sounds.clips = new AudioClip[] { new AudioClip { name = "MenuConfirm" }, new AudioClip { name = "MenuBack" }, new AudioClip { name = "MenuSwipe" } };
		new GameObject("Loading").AddComponent<LoadingScript>();
		// The "level" scene holds just the plane; any other name gets the map, its camera and the
		// plane picker, all wired to one PlanetScript.
		if (name == "level")
		{
			new GameObject("Plane").AddComponent<PlaneScript>();
		}
		else
		{
			PlanetScript planet = new GameObject("Planet").AddComponent<PlanetScript>();
			PlanetCamScript cam = new GameObject("Camera").AddComponent<PlanetCamScript>();
			cam.ps = planet;
			PlaneSelectScript select = new GameObject("PlaneSelect").AddComponent<PlaneSelectScript>();
			select.ps = planet;
			select.cam = cam.gameObject;
			select.guiBack = style("back");
			select.planeSelectGUI = style("select");
			select.guiLock = style("lock");
			PlaneChooserScript chooser = new GameObject("PlaneChooser").AddComponent<PlaneChooserScript>();
			// Seven preview planes sit under the chooser at local x = i - 1, so Plane1 is at 0 and
			// Plane7 at 6; a numbered name with no such public field makes GetField return null
			// and SetValue throw.
			for (int i = 1; i <= 7; i++)
			{
				GameObject plane = new GameObject("Plane" + i);
				plane.transform.parent = chooser.transform;
				plane.transform.localPosition = new Vector3(i - 1, 0f, 0f);
				typeof(PlaneChooserScript).GetField("p" + i).SetValue(chooser, plane);
				typeof(PlaneSelectScript).GetField("nameText" + i).SetValue(select, "PLANE " + i);
				typeof(PlaneSelectScript).GetField("lockText" + i).SetValue(select, i == 1 ? string.Empty : "LOCKED: COMPLETE GOALS");
			}
			// A prefab is kept out of the scene until Instantiate copies it.
			Object.Destroy(chooser.gameObject);
			select.choosePlanePrefab = chooser.gameObject;
		}
		OptionsScript options = new GameObject("Options").AddComponent<OptionsScript>();
		options.isTitle = name != "level";
		options.guiOptions = style("options");
		options.guiClose = style("close");
		options.guiBG = style("background");
		options.guiBack = style("back");
		options.guiBackToMap = style("map");
		// Runs last, so each Awake sees every object and field already in place.
		call("Awake");
	}

	/// <summary>
	/// Runs one typed command, positions in the 1920x1280 layout from the top left, then prints
	/// the screen.
	/// </summary>
	public static void run(string command)
	{
		// For example, "tap 10 20" gives values {10, 20} and the case key "tap2"; a blank line or
		// any argument that is not a number gives the empty key and the help text.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] values = new float[Math.Max(words.Length - 1, 0)];
		bool numbers = words.Length > 0;
		for (int i = 0; i < values.Length; i++)
		{
			numbers &= float.TryParse(words[i + 1], out values[i]);
		}
		switch (numbers ? words[0] + values.Length : string.Empty)
		{
			case "tap2":
				frame(values[0], values[1], true, false, KeyCode.None);
				frame(values[0], values[1], false, true, KeyCode.None);
				break;
			case "swipe4":
				frame(values[0], values[1], true, false, KeyCode.None);
				frame(values[2], values[3], false, false, KeyCode.None);
				frame(values[2], values[3], false, true, KeyCode.None);
				break;
			case "escape0":
				frame(0f, 0f, false, false, KeyCode.Escape);
				break;
			// S seconds at 60 frames a second, rounded: wait 0.25 runs 15 frames and wait 0.02
			// runs one.
			case "wait1":
				for (int i = 0; i < Math.Round(values[0] * 60f); i++)
				{
					frame(0f, 0f, false, false, KeyCode.None);
				}
				break;
			// Runs no frame, so the screen printed below is still the one from the last frame.
			case "tilt3":
				Input.acceleration = new Vector3(values[0], values[1], values[2]);
				break;
			case "planes0":
				// FindObjectOfType gives null in the "level" scene, so this command needs the map.
				Object.FindObjectOfType<PlanetScript>().mode = "plane";
				Object.FindObjectOfType<PlaneSelectScript>().setupGUI();
				frame(0f, 0f, false, false, KeyCode.None);
				break;
			default:
				Console.WriteLine("commands: tap X Y, swipe X1 Y1 X2 Y2, escape, wait S, tilt X Y Z, planes");
				return;
		}
		// Only the last OnGUI pass, since frame clears the list just before it.
		foreach (string draw in GUI.draws)
		{
			Console.WriteLine(draw);
		}
		foreach (Transform t in Object.FindObjectsOfType<Transform>())
		{
			Console.WriteLine($"{t.gameObject.name} at {t.position} turned {t.rotation.eulerAngles.y:0.##}");
		}
	}

	private static void frame(float x, float y, bool down, bool up, KeyCode key)
	{
		Time.unscaledDeltaTime = 1f / 60f;
		// Converts from the layout's top left to screen pixels from the bottom left: on the
		// default 960x640 screen, 1782, 135 becomes 891, 572.5, and GUI.Button flips y back to
		// 67.5.
		Input.mousePosition = new Vector3(x * Screen.width / 1920f, Screen.height - y * Screen.height / 1280f, 0f);
		Input.mouseDown = down;
		Input.mouseUp = up;
		Input.keyDown = key;
		call("Update");
		GUI.draws.Clear();
		call("OnGUI");
		// A LoadLevel from either pass waits until both have finished, so the old scene completes
		// its frame first.
		if (Application.levelRequested != null)
		{
			load(Application.levelRequested);
		}
	}

	private static void call(string method)
	{
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
		{
			// GetMethod without flags finds only public methods, and a script without one is
			// skipped.
			b.GetType().GetMethod(method)?.Invoke(b, null);
		}
	}

	private static GUIStyle style(string name)
	{
		// Only the name is kept; GUI prints it first on each draw line, which is how the output
		// tells styles apart.
		return new GUIStyle { name = name };
	}
}
