using System;
using UnityEngine;

/// <summary>
/// Plays the scene's sound clips by name through the AudioSource on its own object, so they are
/// heard the same wherever the player stands.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private void Awake()
	{
		AudioManager.instance = this;
		this.source = base.GetComponent<AudioSource>();
	}

	public static void Play2D(string clipName)
	{
		AudioManager.instance.source.clip = Array.Find(AudioManager.instance.clips, (AudioClip clip) => clip.name == clipName);
		AudioManager.instance.source.Play();
	}

	public AudioClip[] clips;

	private static AudioManager instance;

	private AudioSource source;
}
