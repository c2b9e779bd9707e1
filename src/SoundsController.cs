/*
 * Holds the game's audio sources behind a static instance set in Awake, so other code can play the
 * click and start or stop the main music.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour {
    
    public AudioSource click;
	public AudioSource gameover;
    public AudioSource pause;
    public AudioSource point;
    public AudioSource hit;
    public AudioSource main;
    public AudioSource spawn;
    

    public static SoundsController instance;

    public void Click() {        
        instance.click.Play();
    }

    public void PlayMain() {                
        // Repeated calls leave playing music running instead of restarting it.
        if (!main.isPlaying) {
            main.Play();
        }
    }
	
    public void StopMain() {
        main.Stop();
    }

    void Awake () {		
		instance = this;        
    }

    void Update () {
		
	}
}
