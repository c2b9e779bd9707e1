using System.Collections.Generic;
using UnityEngine;

public class SnakeBase : MonoBehaviour {
	public Transform head;
	public Vector3 dir = Vector2.right;
	public bool isPlayer;
	public bool isInited;
	public float stepTime = 0.15f;
	public GameObject trailPrefab;

	[System.NonSerialized]
	public List<Transform> trail = new List<Transform>();

	void Start() {
		InitStartSnake();
	}

	public virtual void Init() {
		isInited = true;
		InvokeRepeating("Move", stepTime, stepTime);
	}

	// Two body parts are laid behind the head, against dir.
	protected virtual void InitStartSnake() {
		head = transform;
		for (int i = 1; i < 3; i++) {
			AddTrail(head.position - dir * i);
		}
	}

	// The new tail part stays put on the next move.
	public void AddTrail() {
		AddTrail(trail.Count > 0 ? trail[trail.Count - 1].position : head.position);
	}

	void AddTrail(Vector3 pos) {
		var part = Instantiate(trailPrefab, pos, Quaternion.identity);
		part.transform.SetParent(transform.parent);
		part.GetComponent<SnakeTrail>().head = gameObject;
		trail.Add(part.transform);
	}

	protected virtual void Move() {
		for (int i = trail.Count - 1; i >= 0; i--) {
			trail[i].position = i > 0 ? trail[i - 1].position : head.position;
		}
		head.position += dir;
		OnMove();
	}

	protected virtual void OnMove() {
	}

	// Each body part becomes food that can't be eaten for a moment.
	public void Die() {
		if (!isInited) {
			return;
		}
		isInited = false;
		CancelInvoke();
		foreach (var part in trail) {
			GameController.instance.SpawnFood(part.position).ActivateColliderDelay(1f);
		}
		Destroy(transform.parent.gameObject);
		if (isPlayer) {
			GameController.instance.isGamePlaing = false;
			SnakeUIController.instance.OnShowGameOver();
		}
	}
}
