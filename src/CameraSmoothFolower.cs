using UnityEngine;

public class CameraSmoothFolower : MonoBehaviour
{

    public Vector3 offset;
    public Transform target;
    public Transform debugPoint;
    public SnakeController snake;

    public float speed = 1f;

    // Update is called once per frame
    void Update()
    {
        var tPos = target.position + offset;
        var dir = snake.dir;
        // Aims 3 units ahead along the snake's heading.
        tPos = tPos + dir * 3f;

            debugPoint.position = tPos;
            // Closes a deltaTime-dependent share of the gap. At 60 fps the divisor is about 8.3,
            // so the camera moves about 12% per frame.
            transform.position = transform.position + (tPos - transform.position) / (Time.deltaTime/0.002f);
    }
}
