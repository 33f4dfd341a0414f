/*
 * Gives a level a number and orders levels by it, ascending.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelScript : MonoBehaviour
{
	public int levelNumber;

	public virtual int CompareTo(LevelScript other)
	{
		return levelNumber.CompareTo(other.levelNumber);
	}
}
