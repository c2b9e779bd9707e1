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
        // Aims 3 units ahead along the snake's heading.
        tPos = tPos + snake.dir * 3f;

            debugPoint.position = tPos;
            // Closes the same share of the gap per second at any frame rate: 12% per frame at 60 fps.
            transform.position = transform.position + (tPos - transform.position) * (1f - Mathf.Exp(-Time.deltaTime/0.1304f));
    }
}
