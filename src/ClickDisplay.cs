using System;
using UnityEngine;

/// <summary>
/// A text or button of the menus, placed by its centre in the 1920x1280 reference layout and
/// scaled to the screen. One with a callback is drawn as a button and calls it when pressed.
/// </summary>
[Serializable]
public class ClickDisplay
{
	public float width;
	public float height;
	public float xPos;
	public float yPos;
	public GUIStyle guiStyle;
	public bool animate;
	public float animateFromX;
	public float animateFromY;
	public float animateDuration;
	public int animateType;
	public bool outline;
	public string str = string.Empty;
	public Color color = Color.white;
	public Action callback;

	private float animateTime;

	/// <summary>
	/// With animate set, slides from (animateFromX, animateFromY) to (xPos, yPos) over
	/// animateDuration seconds of game time; animateType 1 eases out.
	/// </summary>
	public virtual void Update()
	{
		if (animate)
		{
			animateTime += Time.deltaTime;
		}
	}

	public virtual void OnGUI()
	{
		float a = 1f;
		if (animate && animateTime < animateDuration)
		{
			a = animateTime / animateDuration;
			if (animateType == 1)
			{
				a = 1f - (1f - a) * (1f - a);
			}
		}
		float h = Screen.width / 1920f;
		float v = Screen.height / 1280f;
		float x = animateFromX + (xPos - animateFromX) * a;
		float y = animateFromY + (yPos - animateFromY) * a;
		Rect r = new Rect((x - width / 2f) * h, (y - height / 2f) * v, width * h, height * v);
		if (outline)
		{
			GUI.color = Color.black;
			GUI.Label(new Rect(r.x + 2f, r.y + 2f, r.width, r.height), str, guiStyle);
		}
		GUI.color = color;
		if (callback == null)
		{
			GUI.Label(r, str, guiStyle);
		}
		else if (GUI.Button(r, str, guiStyle))
		{
			callback();
		}
	}
}
