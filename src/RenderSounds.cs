/*
 * Plays a named sound. It finds the matching entry, then plays one clip drawn at random from it
 * through an AudioSource that Start adds, at the entry's volume times MasterVolume.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Extensions;

[System.Serializable]
public class SoundEntry
{
    public string Name;
    public List<AudioClip> Sounds;
    public bool Optional;
    public float Volume = 1.0f;
}

public class RenderSounds : MonoBehaviour {

    public List<SoundEntry> Sounds = null;

    public static RenderSounds instance;
    AudioSource asrc;

    public float MasterVolume = 1.0f;

	public static void PlaySound(string name)
	{
		// Takes the first entry whose name matches; an unknown name plays nothing.
		var sound = (from e in instance.Sounds where e.Name == name select e).FirstOrDefault();
		if (sound == null)
			return;

		// An entry volume of 0.5 with MasterVolume 0.8 plays at 0.4.
		instance.asrc.PlayOneShot(sound.Sounds.DrawFromAtRandom(), sound.Volume * instance.MasterVolume);
	}

	void Start () {
        instance = this;
        asrc = gameObject.AddComponent<AudioSource>();
	}
}
