/*
 * Keeps the camera at a fixed offset from the player snake's head, captured on the first frame
 * that head exists, and applies it after all Update calls.
 */
using UnityEngine;

public class CameraFolower : MonoBehaviour {

    Vector3 offset;
    public Transform target;
    bool isInited;

    void Init()
    {
        if (!SnakeController.instance.head) return;
        isInited = true;
        target = SnakeController.instance.head.transform;
        offset = (target.position - transform.position);
    }

	void LateUpdate () {
        if(!isInited)
        {
            Init();
            return;
        }
        transform.position = target.position - offset;
	}
}
