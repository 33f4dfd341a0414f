/*
 * Slowly spins the chosen plane model and slides this object so that the model eases toward a
 * fixed horizontal spot. selectPrefab must set cPrefab before Update runs, because Update
 * dereferences it.
 */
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

	public virtual void selectPrefab(int ind)
	{
		print("@@" + ind);
		// Looks up the field named "p" plus the index by reflection, so valid indices are 1..7;
		// any other index finds no field.
		cPrefab = GetType().GetField("p" + ind).GetValue(this) as GameObject;
	}

	public virtual void Update()
	{
		Quaternion rotation = cPrefab.transform.rotation;
		Vector3 angles = rotation.eulerAngles;
		angles.y += Time.deltaTime * 12f;
		rotation.eulerAngles = angles;
		cPrefab.transform.rotation = rotation;
		Vector3 position = transform.localPosition;
		// Moves one seventh of the remaining gap each frame; for example, a gap of 0.7 moves 0.1
		// this frame.
		position.x += (cPrefab.transform.localPosition.x * -1f + 0.5f - transform.position.x) / 7f;
		transform.localPosition = position;
	}

	public virtual void Main()
	{
	}
}
