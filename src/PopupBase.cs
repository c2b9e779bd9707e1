using UnityEngine;

public class PopupBase : MonoBehaviour {
	public enum PopupType { NONE, GAME_OVER }

	public PopupType popupType;

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
