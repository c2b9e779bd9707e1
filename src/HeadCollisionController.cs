using UnityEngine;

public class HeadCollisionController : MonoBehaviour {
	public TextMesh nameTF;

	void OnTriggerEnter2D(Collider2D other) {
		var snake = GetComponent<SnakeBase>();
		var food = other.GetComponent<Food>();
		var trail = other.GetComponent<SnakeTrail>();
		if (food != null) {
			food.FlyAndDestroySelf(transform.position);
			snake.AddTrail();
		} else if (trail == null || trail.head != gameObject) {
			// A wall or another snake; the snake's own body is ignored.
			snake.Die();
		}
	}
}
