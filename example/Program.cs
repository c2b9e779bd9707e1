// The host's part and the start: the "Splash" and "Game" scenes built as Unity would load them,
// and the frames; after each line of input, one second of play and a status line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Boot();
string line;
while (!Application.isQuit && (line = Console.ReadLine()) != null) {
	line = line.Trim();
	if (Enum.TryParse(line, out KeyCode key)) Input.held.Add(key);
	else if (line != "") SnakeUIController.instance.gameObject.SendMessage(line);
	Scenes.Play(1);
	Input.held.Clear();
	var ui = SnakeUIController.instance;
	var player = SnakeController.instance;
	Console.WriteLine($"t={Time.time:0.00} screen={ui.curScreen} gameover={ui.allPopups[0].gameObject.activeSelf} " +
		$"head={player.transform.position} dir={player.dir} length={player.trail.Count + 1} " +
		$"food={GameController.instance.bonuses.Count} ai={Engine.objects.Count(g => g.GetComponent<AISnakeNew>())}");
}

public static class Scenes {
	public const float frame = 1 / 60f;

	// Loads Splash and plays until the Game scene has started.
	public static void Boot() {
		SceneManager.builders["Splash"] = () => Make("Splash").AddComponent<Splash>();
		SceneManager.builders["Game"] = BuildGame;
		SceneManager.LoadScene("Splash");
		do Engine.Frame(frame); while (!SnakeUIController.instance);
		Engine.Frame(frame);
	}

	public static void Play(float seconds) {
		for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Engine.Frame(frame);
	}

	static GameObject Make(string name, Transform parent = null) {
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	static Collider2D Box(string name, Transform parent = null) {
		return Make(name, parent).AddComponent<Collider2D>();
	}

	static T Snake<T>(string name, GameObject trailPrefab) where T : SnakeBase {
		var head = Box("Head", Make(name).transform).gameObject;
		head.AddComponent<HeadCollisionController>();
		var snake = head.AddComponent<T>();
		snake.trailPrefab = trailPrefab;
		return snake;
	}

	static void BuildGame() {
		var trail = Box("Trail").gameObject;
		trail.AddComponent<SnakeTrail>();
		var food = Box("Food");
		food.isTrigger = true;
		food.gameObject.AddComponent<Food>().collider = food;
		var smoothHead = Make("SmoothHead");
		Make("Sprite", smoothHead.transform).AddComponent<SnakeSmooth>().target = smoothHead.transform;
		var ai = Snake<AISnakeNew>("AISnake", trail);
		ai.wallDetecotr = Make("WallDetector", ai.transform.parent).AddComponent<AIWalldetector>();
		ai.GetComponent<HeadCollisionController>().nameTF = Make("Name", ai.transform).AddComponent<TextMesh>();
		foreach (var prefab in new[] { trail, food.gameObject, smoothHead, ai.transform.parent.gameObject }) Engine.Asset(prefab);

		var player = Snake<SnakeController>("Player", trail);
		player.isPlayer = true;
		player.headSmoothPrefab = smoothHead;
		var game = Make("GameController").AddComponent<GameController>();
		game.foodPrefab = food.gameObject;
		game.aiSnakePrefab = ai.transform.parent.gameObject;
		for (int i = 0, f = game.fieldSize; i < 4; i++) {
			var wall = Box("Wall");
			wall.transform.position = i < 2 ? new Vector3(f * (2 * i - 1), 0, 0) : new Vector3(0, f * (2 * i - 5), 0);
			wall.size = i < 2 ? new Vector2(1, 2 * f + 1) : new Vector2(2 * f + 1, 1);
		}

		var sounds = Make("Sounds").AddComponent<SoundsController>();
		sounds.click = sounds.gameObject.AddComponent<AudioSource>();
		sounds.main = sounds.gameObject.AddComponent<AudioSource>();
		Make("AudioSingleton").AddComponent<AudioSingleton>().menuClick = new AudioClip();
		Make("AdmobManager").AddComponent<AdmobManager>();

		var ui = Make("UI");
		var menu = Make("MainMenu", ui.transform).AddComponent<ScreenBase>();
		var gameplay = Make("GamePlay", ui.transform).AddComponent<GamePlayScreen>();
		gameplay.screenType = ScreenBase.ScreenType.GAME_PLAY;
		gameplay.arrow = Make("Arrow", gameplay.transform).transform;
		var gameOver = Make("GameOver", ui.transform).AddComponent<PopupBase>();
		gameOver.popupType = PopupBase.PopupType.GAME_OVER;
		var controller = ui.AddComponent<SnakeUIController>();
		controller.allScreens = new ScreenBase[] { menu, gameplay };
		controller.allPopups = new[] { gameOver };
		controller.gameplayUI = gameplay;
		ui.AddComponent<Model>();

		Make("Main Camera").AddComponent<CameraFolower>().transform.position = new Vector3(0, 0, -10);
		var smoothCamera = Make("Smooth Camera").AddComponent<CameraSmoothFolower>();
		smoothCamera.offset = new Vector3(0, 0, -10);
		(smoothCamera.target, smoothCamera.snake) = (player.transform, player);
		smoothCamera.debugPoint = Make("Debug Point").transform;
	}
}
