/*
 * The scene's sound player, reached through instance. Its clips play only while sound is on.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController instance;

	public AudioClip ButtonClick;
	public AudioClip BallCrash;

	AudioSource audioSource;

	void Awake () 
	{
		instance = this;
		audioSource = GetComponent<AudioSource> ();
	}

	public void PlayButtonClick () 
	{
		play (ButtonClick);
	}

	public void PlayBallCrash () 
	{
		play (BallCrash);
	}

	void play (AudioClip clip) 
	{
		if (GameSettings.SoundOn) 
		{
			audioSource.PlayOneShot (clip);
		}
	}
}
