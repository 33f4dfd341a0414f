/*
 * Runs the plane selection screen: a swipeable carousel of seven planes, each with a name, a lock
 * message and a select button. setupGUI spawns the chooser under the camera and builds the
 * displays. Swipes detected in Update call swipePreformed, which steps the index with wraparound,
 * shows that model, and copies the matching lockText and nameText fields, found by name through
 * reflection. selectPlane stores the choice in PlayerPrefs under "planetype". The screen is active
 * only while PlanetScript's mode is "plane" and the options overlay is closed.
 */
using System;
using UnityEngine;

[Serializable]
public class PlaneSelectScript : MonoBehaviour
{
	public PlanetScript ps;
	public GUIStyle guiBack;
	public GUIStyle guiInstructions;
	public GUIStyle guiPlaneText;
	public ClickDisplay back;
	public ClickDisplay instructions;
	public GameObject choosePlanePrefab;
	public GameObject choosePlane;
	public GameObject cam;
	public PlaneChooserScript planeChooserScript;
	public ClickDisplay planeTextClick;
	public ClickDisplay planeNameClick;
	public Color planeNameColor;
	public GUIStyle planeSelectGUI;
	public ClickDisplay planeSelectClick;
	public ClickDisplay planeLockClick;
	public GUIStyle guiLock;
	/// <summary>
	/// An empty lockText means unlocked and selectable, "SELECTED" marks the current choice, and
	/// any other text is shown as the lock message. Indices run 0..7, but the carousel uses only
	/// 1..7.
	/// </summary>
	public string lockText0;
	public string lockText1;
	public string lockText2;
	public string lockText3;
	public string lockText4;
	public string lockText5;
	public string lockText6;
	public string lockText7;
	public string nameText0;
	public string nameText1;
	public string nameText2;
	public string nameText3;
	public string nameText4;
	public string nameText5;
	public string nameText6;
	public string nameText7;
	public bool open;
	public bool touchdown;
	public Vector2 touchdownSpot;
	public Vector2 lasttouchSpot;
	public float ignoreGUITimer;

	private int lastSelInd;
	/// <summary>
	/// Current carousel index, always kept within 1..7 by swipePreformed.
	/// </summary>
	private int ind;

	public PlaneSelectScript()
	{
		lockText0 = string.Empty;
		lockText1 = string.Empty;
		lockText2 = string.Empty;
		lockText3 = string.Empty;
		lockText4 = string.Empty;
		lockText5 = string.Empty;
		lockText6 = string.Empty;
		lockText7 = string.Empty;
		nameText0 = "sdfsd";
		nameText1 = "sdfsd";
		nameText2 = "sdfsf";
		nameText3 = "sdfsdf";
		nameText4 = "sdfsdf";
		nameText5 = "sdfsdf";
		nameText6 = "sdfsdf";
		nameText7 = "sdfsdf";
		// -1 means no plane has been chosen on this screen yet.
		lastSelInd = -1;
		ind = 1;
	}

	public virtual void setupGUI()
	{
		open = true;
		choosePlane = Instantiate(choosePlanePrefab, new Vector3(0f, 0f, 0f), Quaternion.AngleAxis(0f, Vector3.up));
		choosePlane.transform.parent = cam.transform;
		choosePlane.transform.position = new Vector3(0f, 0f, -3f);
		planeChooserScript = choosePlane.GetComponent("PlaneChooserScript") as PlaneChooserScript;
		planeChooserScript.selectPrefab(1);
		ClickDisplay click = new ClickDisplay();
		click.width = 1212f;
		click.height = 178f;
		click.xPos = 960f;
		click.yPos = 1166f;
		click.guiStyle = FontHolder.self.GetSmallFont("c");
		click.animate = true;
		click.animateFromX = 960f;
		click.animateFromY = 1666f;
		click.animateDuration = 1f;
		click.animateType = 1;
		click.outline = true;
		click.str = "SWIPE TO CHOOSE\nUNLOCK PLANES BY COMPLETING GOALS";
		instructions = click;
		click = new ClickDisplay();
		click.width = 1200f;
		click.height = 528f;
		click.xPos = 960f;
		click.yPos = 926f;
		click.guiStyle = FontHolder.self.GetSmallFont("c");
		click.outline = true;
		click.str = "PLANE INFO: HERE U GO";
		click.color = Color.white;
		planeTextClick = click;
		click = new ClickDisplay();
		click.width = 800f;
		click.height = 228f;
		click.xPos = 960f;
		click.yPos = 826f;
		click.guiStyle = FontHolder.self.GetMediumFont("c");
		click.outline = true;
		click.str = "PLANE INFO: HERE U GO";
		click.color = Color.white;
		planeNameClick = click;
		click = new ClickDisplay();
		click.width = 367.2f;
		click.height = 120f;
		click.xPos = 1686f;
		click.yPos = 1170f;
		click.guiStyle = guiBack;
		click.animate = true;
		click.animateFromX = 2100f;
		click.animateFromY = 1178f;
		click.animateDuration = 1f;
		click.animateType = 1;
		back = click;
		back.callback = goBack;
		click = new ClickDisplay();
		click.width = 388.8f;
		click.height = 103.68f;
		click.xPos = 960f;
		click.yPos = 926f;
		click.guiStyle = planeSelectGUI;
		click.callback = selectPlane;
		click.animateFromX = -500f;
		click.animateFromY = 1178f;
		click.animateDuration = 1f;
		click.animateType = 1;
		planeSelectClick = click;
		click = new ClickDisplay();
		click.width = 512f;
		click.height = 512f;
		click.xPos = 960f;
		click.yPos = 526f;
		click.guiStyle = guiLock;
		click.str = string.Empty;
		click.color = Color.white;
		planeLockClick = click;
		// Steps one way and then back, ending at the same index while filling both text displays;
		// for example, 1 wraps to 7 and then returns to 1.
		swipePreformed(1);
		swipePreformed(-1);
	}

	public virtual void selectPlane()
	{
		if (lastSelInd != -1)
		{
			// Clears the previous choice's marker, so that plane shows its select button again.
			GetType().GetField("lockText" + lastSelInd).SetValue(this, string.Empty);
		}
		SoundManager.self.playSound("MenuConfirm", 0f);
		PlayerPrefs.SetInt("planetype", ind);
		GetType().GetField("lockText" + ind).SetValue(this, "SELECTED");
		// The same back-and-forth step refreshes the text for the current index without moving;
		// for example, 4 goes to 3 and back to 4.
		swipePreformed(1);
		swipePreformed(-1);
		lastSelInd = ind;
	}

	/// <summary>
	/// For each plane whose planelock key is above 0, clears its lock text, overriding any
	/// serialized lock message.
	/// </summary>
	public virtual void Awake()
	{
		for (int i = 0; i < 8; i++)
		{
			if (PlayerPrefs.GetInt("planelock" + i, 0) > 0)
			{
				GetType().GetField("lockText" + i).SetValue(this, string.Empty);
			}
		}
	}

	/// <summary>
	/// Destroys the spawned chooser and hands control back to PlanetScript.setLevel.
	/// </summary>
	public virtual void goBack()
	{
		open = false;
		Destroy(choosePlane);
		ps.setLevel();
		SoundManager.self.playSound("MenuBack", 0f);
	}

	public virtual void select()
	{
	}

	/// <summary>
	/// dir is negated, so a rightward drag (dir 1) moves to the previous plane. Clearing touchdown
	/// here ends the drag, so one press gives at most one step, and the 0.2 s timer then blocks the
	/// release from counting as a tap.
	/// </summary>
	public virtual void swipePreformed(int dir)
	{
		dir = -dir;
		touchdown = false;
		if (dir > 0)
		{
			ind++;
			if (ind > 7)
			{
				ind = 1;
			}
		}
		else
		{
			ind--;
			if (ind < 1)
			{
				ind = 7;
			}
		}
		planeChooserScript.selectPrefab(ind);
		ignoreGUITimer = 0.2f;
		planeTextClick.str = GetType().GetField("lockText" + ind).GetValue(this) as string;
		planeNameClick.str = GetType().GetField("nameText" + ind).GetValue(this) as string;
	}

	public virtual void Update()
	{
		if (OptionsScript.open)
		{
			return;
		}
		if (ignoreGUITimer > 0f)
		{
			ignoreGUITimer -= Time.deltaTime;
		}
		if (ps.mode != "plane")
		{
			return;
		}
		instructions.Update();
		planeTextClick.Update();
		planeNameClick.Update();
		planeSelectClick.Update();
		planeLockClick.Update();
		back.Update();
		float scale = ps.vscale;
		// Presses start a drag only inside the band that excludes the top and bottom 140 reference
		// units; at vscale 0.5 that is 70 pixels at each edge.
		if (Input.GetMouseButtonDown(0))
		{
			if (Screen.height - Input.mousePosition.y > 140 * scale)
			{
				if (Screen.height - Input.mousePosition.y < Screen.height - 140 * scale)
				{
					touchdown = true;
					touchdownSpot = Input.mousePosition;
					lasttouchSpot = touchdownSpot;
				}
			}
		}
		// A release with no swipe, once the timer has expired, calls select, which does nothing in
		// this class.
		if (Input.GetMouseButtonUp(0))
		{
			if (ignoreGUITimer <= 0f && touchdown)
			{
				select();
			}
			touchdown = false;
		}
		if (touchdown)
		{
			Vector2 drag = Input.mousePosition - (Vector3)touchdownSpot;
			// A drag longer than 40 pixels counts as a swipe, and the sign of its x component
			// picks the direction.
			if (drag.magnitude > 40)
			{
				if (drag.x < 0)
				{
					swipePreformed(-1);
				}
				if (drag.x > 0)
				{
					swipePreformed(1);
				}
				SoundManager.self.playSound("MenuSwipe", 0f);
			}
		}
	}

	public virtual void OnGUI()
	{
		if (ps.mode != "plane")
		{
			return;
		}
		if (OptionsScript.open)
		{
			return;
		}
		planeNameClick.OnGUI();
		planeTextClick.OnGUI();
		instructions.OnGUI();
		back.OnGUI();
		// Shows the select button only when the lock text is empty; a plane with a lock message
		// gets the lock icon, and the selected plane gets neither.
		if (planeTextClick.str == string.Empty && planeTextClick.str != "SELECTED")
		{
			planeSelectClick.OnGUI();
		}
		else
		{
			if (planeTextClick.str != "SELECTED")
			{
				planeLockClick.OnGUI();
			}
		}
	}

	public virtual void Main()
	{
	}
}
