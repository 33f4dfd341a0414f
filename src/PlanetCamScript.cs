/*
 * Positions the camera each frame from PlanetScript's offsets and selected height. On the title
 * screen it holds fromTitleTimer at 1.5, which pulls the camera back and up. After leaving the
 * title, the timer falls at 3 per second to 0, easing the camera in over half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanetCamScript : MonoBehaviour
{
	public PlanetScript ps;
	public float fromTitleTimer;

	public virtual void Update()
	{
		if (ps.mode == "title")
		{
			fromTitleTimer = 1.5f;
			Vector3 position = transform.position;
			// A timer of 1.5 puts the camera 1.5 further back and 0.5 higher than its settled
			// position.
			position.z = -4.755734f + 1.5f * ps.camOffsetZ - fromTitleTimer;
			position.x = 0f + 0.5f * ps.camOffsetX;
			position.y = 0f + 0.5f * (ps.selectedHeight - 0.1f) * ps.camOffsetY + fromTitleTimer / 3f;
			transform.position = position;
		}
		else
		{
			if (fromTitleTimer > 0f)
			{
				// At 3 per second the 1.5 start reaches 0 after 0.5 s; the clamp stops it from
				// going below 0.
				fromTitleTimer -= Time.deltaTime * 3f;
				if (fromTitleTimer < 0f)
				{
					fromTitleTimer = 0f;
				}
			}
			Vector3 position = transform.position;
			position.z = -4.755734f + 1.5f * ps.camOffsetZ - fromTitleTimer;
			position.x = 0f + 0.5f * ps.camOffsetX;
			position.y = 0f + 0.5f * (ps.selectedHeight - 0.1f) * ps.camOffsetY + fromTitleTimer / 3f;
			transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
