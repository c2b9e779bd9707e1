using UnityEngine;
using UnityEngine.SceneManagement;

public class Model : MonoBehaviour {
	public static Model instance;
	public static bool isPlayAgaineMode;

	void Awake() {
		instance = this;
	}

	public void FreezGame() {
		Time.timeScale = 0f;
	}

	public void UnFreezGame() {
		Time.timeScale = 1f;
	}

	// The game-over popup's button: the reloaded scene starts play at once.
	public void PlayAgain() {
		isPlayAgaineMode = true;
		SceneManager.LoadScene("Game");
	}
}
