using System;
using UnityEngine;

[Serializable]
public class PlaneChooserScript : MonoBehaviour
{
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	public GameObject p6;
	public GameObject p7;
	public GameObject cPrefab;

	/// <summary>
	/// Finds the field "p" plus ind by reflection, so ind must be 1 to 7. Any other value throws at
	/// GetValue, because GetField returns null.
	/// </summary>
	public virtual void selectPrefab(int ind)
	{
		print((object)(("@@") + ind));
		var a = this.GetType().GetField(("p") + ind).GetValue(this);
		cPrefab = a as GameObject;
	}

	public virtual void Update()
	{
		float a;
		// Spins the current plane 12 degrees per second around Y.
		a = cPrefab.transform.rotation.eulerAngles.y + Time.deltaTime * 12f;
		Quaternion b;
		b = cPrefab.transform.rotation;
		Vector3 c;
		c = b.eulerAngles;
		float d;
		Vector3 e;
		c.y = a;
		b.eulerAngles = c;
		cPrefab.transform.rotation = b;
		// Each frame the holder moves 1/7 of the way toward centring the selected plane, which
		// gives an eased slide.
		d = transform.localPosition.x + (cPrefab.transform.localPosition.x * -1f + 0.5f - transform.position.x) / 7f;
		e = transform.localPosition;
		e.x = d;
		transform.localPosition = e;
	}

	public virtual void Main()
	{
	}
}
