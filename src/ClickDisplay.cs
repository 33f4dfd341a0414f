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
		float progress = 1f;
		if (animate && animateTime < animateDuration)
		{
			progress = animateTime / animateDuration;
			if (animateType == 1)
			{
				progress = 1f - (1f - progress) * (1f - progress);
			}
		}
		float hscale = Screen.width / 1920f;
		float vscale = Screen.height / 1280f;
		float x = animateFromX + (xPos - animateFromX) * progress;
		float y = animateFromY + (yPos - animateFromY) * progress;
		Rect rect = new Rect((x - width / 2f) * hscale, (y - height / 2f) * vscale, width * hscale, height * vscale);
		if (outline)
		{
			GUI.color = Color.black;
			GUI.Label(new Rect(rect.x + 2f, rect.y + 2f, rect.width, rect.height), str, guiStyle);
		}
		GUI.color = color;
		if (callback == null)
		{
			GUI.Label(rect, str, guiStyle);
		}
		else if (GUI.Button(rect, str, guiStyle))
		{
			callback();
		}
	}
}
