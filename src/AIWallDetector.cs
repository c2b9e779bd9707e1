/*
 * Reports whether a collider that doesn't share the detector's parent lies one to two units ahead
 * along dir.
 */
using UnityEngine;

public class AIWalldetector : MonoBehaviour
{
	public bool CheckDirection(Vector2 dir)
    {
		var result = Physics2D.Raycast(transform.position + (Vector3)dir, dir, 1f);
		Debug.DrawRay(transform.position, dir);
		if(result.collider != null && result.collider.transform.parent != transform.parent){
			return true;
		}
		return false;
    }
}
