using UnityEngine.SceneManagement;
using UnityEngine;

public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // This loads on the first frame, and the name must match a scene in the build.
        SceneManager.LoadScene("Game");		        
	}	
}
