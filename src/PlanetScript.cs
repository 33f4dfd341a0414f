/*
 * Keeps the map's mode, which starts at "title", its camera offsets and its screen scale.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanetScript : MonoBehaviour
{
	public string mode = "title";
	public float camOffsetX;
	public float camOffsetY;
	public float camOffsetZ;
	public float selectedHeight;
	public float vscale;

	public virtual void Awake()
	{
		// Scaled against the 1280-pixel reference height, so 640 gives 0.5.
		vscale = Screen.height / 1280f;
	}

	public virtual void setLevel()
	{
		mode = "level";
	}

	public static bool getUseSmallFonts()
	{
		return Screen.width < 960;
	}
}
