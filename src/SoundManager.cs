/*
 * Holds one source for effects and one for music, applies the saved volume settings to them, and
 * plays a clip found by name after a delay.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour
{
	public static SoundManager self;

	public AudioSource sound;
	public AudioSource music;
	public AudioClip[] clips;

	public virtual void Awake()
	{
		self = this;
	}

	/// <summary>
	/// Settings 0, 1 and 2 are off, half and full volume.
	/// </summary>
	public virtual void applyVolume()
	{
		sound.volume = OptionsScript.soundValue / 2f;
		music.volume = OptionsScript.musicValue / 2f;
	}

	public virtual void playSound(string name, float delay)
	{
		// Array.Find gives null when no clip has that name.
		sound.clip = Array.Find(clips, c => c.name == name);
		sound.PlayDelayed(delay);
	}
}
