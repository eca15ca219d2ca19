/*
 * Plays the game's clips. Each of the five public methods hands its AudioClip, wired by the scene,
 * to MakeSound, and as a Singleton the instance can be reached through GetInstance from anywhere.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource, only while GameManager.soundOn.
/// </summary>
public class SoundManager : Singleton<SoundManager> {
	public AudioClip clickSound;
	public AudioClip gameOverSound;
	public AudioClip fallSound;
	public AudioClip deadSound;
	public AudioClip scoreSound;
	private AudioSource audioSource;

	/// <summary>
	/// MakeSound plays through this source, so no sound can play before Awake has run.
	/// </summary>
	void Awake () {
		audioSource = gameObject.AddComponent<AudioSource> ();
	}

	public void MakeClickSound () {
		MakeSound (clickSound);
	}

	public void MakeGameOverSound () {
		MakeSound (gameOverSound);
	}

	public void MakeFallSound () {
		MakeSound (fallSound);
	}

	public void MakeDeadSound () {
		MakeSound (deadSound);
	}

	public void MakeScoreSound () {
		MakeSound (scoreSound);
	}

	void MakeSound (AudioClip clip) {
		if (Singleton<GameManager>.GetInstance ().soundOn) {
			audioSource.PlayOneShot (clip);
		}
	}
}
