/*
 * Steers a computer-controlled snake inherited from SnakeBase. On a per-snake random timer it
 * makes a quarter turn toward the nearest bonus. After each move or turn, a detector placed at the
 * head looks ahead and reverses the heading if something blocks it.
 */
using UnityEngine;

public class AISnakeNew : SnakeBase
{
    public AIWalldetector wallDetecotr;
    private int dirIndex;
 private float maxCheckDirDelay = 4f;


    private Vector2[] directions = new Vector2[]
    {
        Vector2.right,
        Vector2.up,
        Vector2.left,
        Vector2.down
    };

    private GameObject nearestBonus;
    private bool isJustMoved;

 
    public void InitAI(string newName)
    {
        dirIndex = Random.Range(0, directions.Length);
        dir = directions[dirIndex];
    }

    protected override void	InitStartSnake ()
    {
        base.InitStartSnake();
		head.GetComponent<HeadCollisionController> ().nameTF.text = "GUEST"+Random.Range (34332, 76643);
		// The repeat interval is drawn once per snake, from 0 up to maxCheckDirDelay seconds.
		InvokeRepeating ("SlowUpdate", 0f, Random.value * maxCheckDirDelay);

	}

    private void SlowUpdate()
    {
        nearestBonus = GameController.instance.GetNearestBonus(head.position);
        if (nearestBonus == null) return;
        // Only the two quarter turns are candidates, and the indices wrap: heading right (index
        // 0), clockIndex becomes 3 (down) and antiClockIndex becomes 1 (up).
        var clockIndex = dirIndex - 1;
        var antiClockIndex = dirIndex + 1;

        if(clockIndex > directions.Length - 1)
        {
            clockIndex = 0;
        }
        if(clockIndex < 0)
        {
            clockIndex = directions.Length - 1;
        }
        Vector3 clockDir = directions[clockIndex];

        if (antiClockIndex > directions.Length - 1)
        {
            antiClockIndex = 0;
        }
        if (antiClockIndex < 0)
        {
            antiClockIndex = directions.Length - 1;
        }
        Vector3 antiClockDir = directions[antiClockIndex];

        Vector3 nearDir = (nearestBonus.transform.position - head.position).normalized;

        // Compares each turn's unit vector with the unit direction to the bonus. With the bonus
        // straight above while heading right, up is 0 away and down is 2, so up wins; ties also go
        // to the anticlockwise turn.
        if (Vector3.Distance(head.position + clockDir, head.position + nearDir) < 
            Vector3.Distance(head.position + antiClockDir, head.position + nearDir))
        {
            dir = clockDir;
            dirIndex = clockIndex;
        }
        else
        {
            dirIndex = antiClockIndex;
            dir = antiClockDir;
        }

        isJustMoved = true;

    }
    protected override void Move()
    {
        base.Move();
        wallDetecotr.transform.position = head.position;
        isJustMoved = true;

    }


    void Update()
    {
        if (isJustMoved)
        {
            isJustMoved = false;
            if(wallDetecotr.CheckDirection(dir))
            {
                dir = -dir;
            }
        }

    }
}
