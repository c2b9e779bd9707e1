using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController instance;
	public GameObject foodPrefab;
	public GameObject aiSnakePrefab;
	public int foodCount = 30;
	public int aiSnakeCount = 4;
	public int fieldSize = 15; // the walls stand at -fieldSize and fieldSize

	public List<GameObject> bonuses = new List<GameObject>();
	public bool isGamePlaing;

	void Awake() {
		instance = this;
	}

	public void StartGame() {
		isGamePlaing = true;
		for (int i = 0; i < foodCount; i++) {
			SpawnFood(RandomPosition());
		}
		for (int i = 0; i < aiSnakeCount; i++) {
			var ai = Instantiate(aiSnakePrefab, RandomPosition(), Quaternion.identity).GetComponentInChildren<AISnakeNew>();
			ai.InitAI("GUEST");
			ai.Init();
		}
		SnakeController.instance.Init();
		SoundsController.instance.PlayMain();
	}

	public void StopGame() {
		isGamePlaing = false;
		SoundsController.instance.StopMain();
	}

	public Food SpawnFood(Vector3 pos) {
		var food = Instantiate(foodPrefab, pos, Quaternion.identity);
		bonuses.Add(food);
		return food.GetComponent<Food>();
	}

	public GameObject GetNearestBonus(Vector3 pos) {
		GameObject nearest = null;
		foreach (var bonus in bonuses) {
			if (nearest == null || Vector3.Distance(bonus.transform.position, pos) < Vector3.Distance(nearest.transform.position, pos)) {
				nearest = bonus;
			}
		}
		return nearest;
	}

	Vector3 RandomPosition() {
		return new Vector3(Random.Range(1 - fieldSize, fieldSize), Random.Range(1 - fieldSize, fieldSize), 0);
	}
}
