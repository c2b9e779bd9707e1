/*
 * Switches between the main menu and gameplay screens and stops or starts the game to match,
 * toggles pause through Model, and shows the game-over popup after an ad call. Start picks the
 * first screen from Model's play-again flag.
 */
using UnityEngine;

public class SnakeUIController : UIController {	
    public GamePlayScreen gameplayUI;

    bool isPaused;

    public static SnakeUIController instance;		
	// Use this for initialization
	void Awake () {     
        instance = this;
    }

    void Start() {
        // In play-again mode the menu is skipped and play starts at once.
        if (!Model.isPlayAgaineMode) {
            OnShowMainMenu();
        }
        else {
            OnShowGamePlay();                	
        }
    }    

    // Update is called once per frame
    void Update () {		
        // Escape quits only while the main menu is the current screen.
        if (Input.GetKeyDown(KeyCode.Escape) && curScreen == ScreenBase.ScreenType.MAIN_MENU) {
            Application.Quit();
        }
	}

    public void OnPause() {        
        // Each call flips the state, so every call alternates between freezing and unfreezing.
        isPaused = !isPaused;
        if (isPaused) {
            Model.instance.FreezGame();            
        } 
        else {
            Model.instance.UnFreezGame();
        }
    }

    public void OnShowMainMenu() {
        // NONE hides every popup before the screen changes.
        ShowPopup(PopupBase.PopupType.NONE);
        ShowScreen(ScreenBase.ScreenType.MAIN_MENU);
        GameController.instance.StopGame();
    }

    public void OnShowGamePlay() {
        ShowPopup(PopupBase.PopupType.NONE);
        ShowScreen(ScreenBase.ScreenType.GAME_PLAY);                
        GameController.instance.StartGame();        
    }

    public void OnShowGameOver() {
        AdmobManager.instance.ShowRequetedInterstita();
        ShowPopup(PopupBase.PopupType.GAME_OVER); 
    }
}
