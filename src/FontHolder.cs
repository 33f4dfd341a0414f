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
		GUIStyle copy = new GUIStyle(style);
		copy.alignment = TextAnchor.MiddleCenter;
		if (align == "l")
		{
			copy.alignment = TextAnchor.MiddleLeft;
		}
		if (align == "r")
		{
			copy.alignment = TextAnchor.MiddleRight;
		}
		return copy;
	}
}
