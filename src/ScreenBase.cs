using UnityEngine;

public class ScreenBase : MonoBehaviour {
	public enum ScreenType { MAIN_MENU, GAME_PLAY }

	public ScreenType screenType;

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
