/*
 * Runs the player's snake head on a fixed tick: Init starts a repeating Move every stepTime,
 * Update sets dir from the arrow keys each frame, and OnMove glides a separate smoothHead object
 * ahead of the head and points the gameplay arrow at the nearest bonus.
 */
using UnityEngine;

public class SnakeController : SnakeBase {    
    public static SnakeController instance;
    public GameObject headSmoothPrefab;
    public AudioSource pickupSound;

    [HideInInspector]
    public GameObject smoothHead; // chases head for smooth moving
    
    void Awake() {
        instance = this;
    }

    public override void Init() {        
        // Without this guard a second call would create another smoothHead and schedule a second
        // repeating Move.
        if (isInited) {
            return;
        }

        isInited = true;        
        if (isPlayer) {            
            print ("Init player");
        }
        
        // At 0.15 s per step the head moves about 6.7 times per second.
        stepTime = 0.15f;

        smoothHead = Instantiate(headSmoothPrefab, transform.position, transform.rotation);
        // Parented beside the head rather than under it, so the head's own jumps don't carry it
        // along.
        smoothHead.transform.SetParent(transform.parent);
        // The first step runs at once instead of waiting one stepTime.
        Move();
        InvokeRepeating("Move", stepTime, stepTime);
    }

    protected override void OnMove() {
        // The linear tween lasts one step and ends 0.3 units ahead along dir: head at (2,5) moving
        // right gives (2.3,5).
        iTween.MoveTo (smoothHead, iTween.Hash(
            "x", this.transform.position.x + dir.x * 0.3f,
            "y", this.transform.position.y + dir.y * 0.3f,
            "time", stepTime,
            "easetype", iTween.EaseType.linear
        ));

        GameObject bonus = GameController.instance.GetNearestBonus(transform.position);
        // With no bonus found the arrow keeps its last direction.
        if (bonus != null) {                    
            SnakeUIController.instance.gameplayUI.UpdateArraw(bonus.transform.position - transform.position);
        }
    }   



    // Update is called once per frame
    void Update() {      
        if (!GameController.instance.isGamePlaing) {
            return;
        }

        // If several keys are held, right wins, then down, left and up; with none held, dir keeps
        // its last value.
        if (Input.GetKey(KeyCode.RightArrow)) {
            dir = Vector2.right;
        } else if (Input.GetKey(KeyCode.DownArrow)) {
            dir = -Vector2.up;
        } else if (Input.GetKey(KeyCode.LeftArrow)) {
            dir = -Vector2.right;
        } else if (Input.GetKey(KeyCode.UpArrow)) {
            dir = Vector2.up;
        }
    }
}
