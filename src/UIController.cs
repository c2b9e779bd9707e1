/*
 * Base for UI controllers: shows one screen by type while hiding the rest, and shows or closes
 * popups by type.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	public ScreenBase[] allScreens;
	public PopupBase[] allPopups;
	[HideInInspector]
	public ScreenBase.ScreenType curScreen;

	protected GameObject ShowScreen(ScreenBase.ScreenType type){		
        GameObject ret = null;
		// If no screen matches, all are hidden and null is returned; if several match, all are
		// shown and the last one is returned.
		foreach (ScreenBase scr in allScreens){
			if(scr.screenType == type){								
                scr.Show();
                ret = scr.gameObject;
			}else
				scr.Hide();
		}        

        curScreen = type;
        return ret;
	}

	protected void ClosePopup(PopupBase.PopupType type){
		foreach (PopupBase popup in allPopups) {
			if(popup.popupType == type){				
				popup.Hide();
			}
		}
	}

	protected void ShowPopup(PopupBase.PopupType type){
		foreach (PopupBase popup in allPopups) {
			if(popup.popupType == type){				
				popup.Show();
			}
			else if(type == PopupBase.PopupType.NONE){
				popup.Hide();
			}
		}
	}

}
