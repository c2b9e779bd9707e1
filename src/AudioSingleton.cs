/*
 * Keeps one AudioSource alive across scenes and plays clips from a list by index.
 */
using UnityEngine;

public class AudioSingleton : MonoBehaviour {

	public AudioClip menuClick;
	private AudioSource audioPlayer;
	private AudioClip[] sounds;

	private static AudioSingleton instance = null;
	private static AudioSingleton Instance {
		get { return instance; }
	}
 	
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		audioPlayer = gameObject.AddComponent<AudioSource>();

		// The list holds only menuClick, so 0 is the only valid index for play.
		sounds =  new AudioClip[] {menuClick};

		DontDestroyOnLoad(gameObject);
	}

	public void play (int clipIdx) {
		audioPlayer.clip = sounds[clipIdx];
		audioPlayer.Play ();
	}
}
