/*
 * Plays the select or perfect clip once through the AudioSource on its own object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioClip SelectSound;
	public AudioClip PerfectSound;

	AudioSource audioSource;

	void Awake(){
		instance = this;
		// Without an AudioSource on this object, both Play methods throw.
		audioSource = GetComponent<AudioSource> ();
	}

	public void PlaySelectSound(){
		audioSource.PlayOneShot (SelectSound);
	}

	public void PlayPerfectSound(){
		audioSource.PlayOneShot (PerfectSound);
	}
}
