/*
 * Controls a food item's collider and its collected animation, which tweens it toward a point
 * while shrinking before destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Food : MonoBehaviour {

    public Collider2D collider;
	
    public void ActivateColliderDelay(float timer)
    {
        collider.enabled = false;
        Invoke("ActivateCollider", timer);
    }
    void ActivateCollider()
    {
        collider.enabled = true;
    }

    public void FlyAndDestroySelf(Vector3 pos)
    {
        collider.enabled = false;
        // It leaves GameController's bonus list at once, before the animation ends; the destroy
        // delay matches the 0.5 s tweens.
        GameController.instance.bonuses.Remove(gameObject);
        iTween.MoveTo(gameObject, pos, 0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
        Invoke("DestroySelf", 0.5f);
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

    void OnDisable()
    {
        CancelInvoke("ActivateCollider");
    }
}
