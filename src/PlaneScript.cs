using System;
using UnityEngine;

[Serializable]
public class PlaneScript : MonoBehaviour
{
	public static PlaneScript self;

	public Vector3 levelTilt;

	public virtual void Awake()
	{
		self = this;
	}

	/// <summary>
	/// The device's current tilt becomes the controls' level position.
	/// </summary>
	public virtual void resetControls()
	{
		levelTilt = Input.acceleration;
	}
}
