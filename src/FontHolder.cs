using System;
using UnityEngine;

[Serializable]
public class FontHolder : MonoBehaviour
{
	public static FontHolder self;

	public GUIStyle smallFont;
	public GUIStyle mediumFont;

	public virtual void Awake()
	{
		self = this;
	}

	public virtual GUIStyle GetSmallFont(string align)
	{
		return aligned(smallFont, align);
	}

	public virtual GUIStyle GetMediumFont(string align)
	{
		return aligned(mediumFont, align);
	}

	/// <summary>
	/// A copy of the style aligned left, centre or right for "l", "c" or "r".
	/// </summary>
	private GUIStyle aligned(GUIStyle style, string align)
	{
		GUIStyle a = new GUIStyle(style);
		a.alignment = TextAnchor.MiddleCenter;
		if (align == "l")
		{
			a.alignment = TextAnchor.MiddleLeft;
		}
		if (align == "r")
		{
			a.alignment = TextAnchor.MiddleRight;
		}
		return a;
	}
}
