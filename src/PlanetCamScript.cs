using System;
using UnityEngine;

[Serializable]
public class PlanetCamScript : MonoBehaviour
{
	public PlanetScript ps;
	public float fromTitleTimer;

	public virtual void Update()
	{
		// On the title screen the timer is held at 1.5, which keeps the camera 1.5 back and 0.5
		// up. Once the mode changes, the timer falls at 3 per second, so the camera eases to the
		// map view in 0.5 seconds.
		if (ps.mode == "title")
		{
			fromTitleTimer = 1.5f;
			float a;
			a = -4.755734f + 1.5f * ps.camOffsetZ - fromTitleTimer;
			Vector3 b;
			b = transform.position;
			b.z = a;
			transform.position = b;
			float e;
			e = 0f + 0.5f * ps.camOffsetX;
			Vector3 j;
			j = transform.position;
			j.x = e;
			transform.position = j;
			float m;
			m = 0f + 0.5f * (ps.selectedHeight - 0.1f) * ps.camOffsetY + fromTitleTimer / 3f;
			Vector3 n;
			n = transform.position;
			n.y = m;
			transform.position = n;
		}
		else
		{
			if (!(fromTitleTimer <= 0f))
			{
				fromTitleTimer -= Time.deltaTime * 3f;
				if (fromTitleTimer < 0f)
				{
					fromTitleTimer = 0f;
				}
			}
			float q;
			q = -4.755734f + 1.5f * ps.camOffsetZ - fromTitleTimer;
			Vector3 r;
			r = transform.position;
			r.z = q;
			transform.position = r;
			float w;
			w = 0f + 0.5f * ps.camOffsetX;
			Vector3 aa;
			aa = transform.position;
			aa.x = w;
			transform.position = aa;
			float x;
			x = 0f + 0.5f * (ps.selectedHeight - 0.1f) * ps.camOffsetY + fromTitleTimer / 3f;
			Vector3 ad;
			ad = transform.position;
			ad.y = x;
			transform.position = ad;
		}
	}

	public virtual void Main()
	{
	}
}
