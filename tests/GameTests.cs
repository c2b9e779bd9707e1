using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts from a freshly booted program, set to spawn no food or AI snakes.
public class GameTests {
	SnakeUIController ui => SnakeUIController.instance;
	SnakeController player => SnakeController.instance;
	GameController game => GameController.instance;

	public GameTests() {
		Engine.Reset();
		Model.isPlayAgaineMode = false;
		Scenes.Boot();
		game.foodCount = game.aiSnakeCount = 0;
	}

	static string Output(Action act) {
		var log = new StringWriter();
		Console.SetOut(log);
		act();
		return log.ToString();
	}

	void Press(string button) => ui.gameObject.SendMessage(button);

	static void Hold(KeyCode key, float seconds) {
		Input.held.Add(key);
		Scenes.Play(seconds);
		Input.held.Clear();
	}

	static T Find<T>() where T : Component => Engine.objects.Select(g => g.GetComponent<T>()).First(c => c);

	[Fact]
	public void StartShowsTheMenuAndBannerAndEscapeQuitsOnlyFromTheMenu() {
		Assert.Contains("[ad] banner", Output(() => Hold(KeyCode.UpArrow, 1)));
		Assert.Equal((ScreenBase.ScreenType.MAIN_MENU, Vector2.right), (ui.curScreen, (Vector2)player.dir));
		Press("OnShowGamePlay");
		Hold(KeyCode.Escape, 0.1f);
		Assert.False(Application.isQuit);
		Press("OnShowMainMenu");
		Scenes.Play(0.1f);
		Hold(KeyCode.Escape, 0.1f);
		Assert.True(Application.isQuit);
	}

	[Fact]
	public void PlaySpawnsFoodAndAISnakesAndStepsThePlayerEveryStepTime() {
		(game.foodCount, game.aiSnakeCount) = (100, 2);
		Press("OnShowGamePlay");
		var ais = Engine.objects.Where(g => g.GetComponent<AISnakeNew>()).ToList();
		Assert.Equal((ScreenBase.ScreenType.GAME_PLAY, 100, 2), (ui.curScreen, game.bonuses.Count, ais.Count));
		Assert.All(game.bonuses.Select(g => g.transform.position),
			p => Assert.True(Math.Abs(p.x) < game.fieldSize && Math.Abs(p.y) < game.fieldSize && p.x % 1 == 0 && p.y % 1 == 0));
		ais.ForEach(g => g.transform.parent.gameObject.SetActive(false));
		Scenes.Play(0.92f);
		Assert.Equal(7, player.transform.position.x);
	}

	[Fact]
	public void ArrowKeysSteerTheSmoothHeadGlidesAheadAndTheArrowPointsAtFood() {
		game.SpawnFood(new Vector3(-8, 0, 0));
		game.SpawnFood(new Vector3(1, 5, 0));
		Press("OnShowGamePlay");
		Assert.Equal(90, ui.gameplayUI.arrow.rotation.eulerAngles.z, 3);
		player.CancelInvoke();
		Scenes.Play(0.15f);
		Assert.Equal(1.3f, player.smoothHead.transform.position.x, 3);
		Input.held.UnionWith(new[] { KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.DownArrow });
		Engine.Frame(Scenes.frame);
		Assert.Equal(Vector2.down, (Vector2)player.dir);
		Hold(KeyCode.RightArrow, 0.02f);
		Assert.Equal(Vector2.right, (Vector2)player.dir);
	}

	[Fact]
	public void EatenFoodLeavesAtOnceShrinksAndIsDestroyedAndTheSnakeGrows() {
		var food = game.SpawnFood(new Vector3(3, 0, 0));
		Press("OnShowGamePlay");
		Scenes.Play(0.32f);
		Assert.Equal((0, 3), (game.bonuses.Count, player.trail.Count));
		Scenes.Play(0.4f);
		Assert.True(food && food.transform.localScale.x < 0.3f);
		Scenes.Play(0.1f);
		Assert.False(food);
	}

	[Fact]
	public void AISnakeIsAGuestTurnsAQuarterTowardFoodAndReversesAtAWall() {
		game.aiSnakeCount = 2;
		Press("OnShowGamePlay");
		var ais = Engine.objects.Select(g => g.GetComponent<AISnakeNew>()).Where(c => c).ToList();
		var ai = ais[0];
		ai.transform.position = ai.wallDetecotr.transform.position = new Vector3(5, 5, 0);
		ais[1].transform.position = new Vector3(-5, -5, 0);
		do ai.InitAI("GUEST"); while (ai.dir.x != 0);
		Engine.Frame(Scenes.frame);
		ais.ForEach(a => a.CancelInvoke());
		Assert.Equal((2, 2), (ai.trail.Count, ais[1].trail.Count));
		Assert.Matches("^GUEST[0-9]{5}$", ai.GetComponent<HeadCollisionController>().nameTF.text);
		Vector3 dir = ai.dir, turn = new Vector3(-dir.y, dir.x, 0);
		game.SpawnFood(ai.transform.position + turn * 5 + dir);
		ai.gameObject.SendMessage("SlowUpdate");
		Engine.Frame(Scenes.frame);
		Assert.Equal(turn, ai.dir);
		ai.transform.position = turn * (game.fieldSize - 3);
		ai.gameObject.SendMessage("Move");
		Engine.Frame(Scenes.frame);
		Assert.Equal(-turn, ai.dir);
		ai.gameObject.SendMessage("Move");
		Engine.Frame(Scenes.frame);
		Assert.True(ai);
	}

	[Fact]
	public void PlayerOnAWallDiesIntoFoodGameOverShowsAnAdAndPlayAgainStartsAtOnce() {
		Scenes.Play(10);
		Press("OnShowGamePlay");
		Assert.Contains("[ad] interstitial", Output(() => Scenes.Play(2.2f)));
		Assert.Equal((false, false, true), (game.isGamePlaing, (bool)player, ui.allPopups[0].gameObject.activeSelf));
		var food = game.bonuses.Select(g => g.GetComponent<Food>().collider).ToList();
		Assert.Equal((2, false), (food.Count, food[0].enabled));
		Scenes.Play(1.1f);
		Assert.True(food[0].enabled);
		Press("PlayAgain");
		Scenes.Play(0.1f);
		Assert.Equal(ScreenBase.ScreenType.GAME_PLAY, ui.curScreen);
	}

	[Fact]
	public void PauseFreezesTheGameAndTheNextResumesIt() {
		Press("OnShowGamePlay");
		Press("OnPause");
		Scenes.Play(1);
		Assert.Equal(1, player.transform.position.x);
		Press("OnPause");
		Scenes.Play(0.16f);
		Assert.Equal(2, player.transform.position.x);
	}

	[Fact]
	public void CamerasFollowTheHead() {
		Press("OnShowGamePlay");
		var smooth = Find<CameraSmoothFolower>();
		var x = smooth.transform.position.x;
		Engine.Frame(Scenes.frame);
		Assert.Equal(new Vector3(1, 0, -10), Find<CameraFolower>().transform.position);
		Assert.Equal(new Vector3(4, 0, -10), smooth.debugPoint.position);
		Assert.Equal(x + (4 - x) * 0.12f, smooth.transform.position.x, 4);
		Engine.Frame(0.001f);
		Assert.InRange(smooth.transform.position.x, x, 4);
	}

	[Fact]
	public void InterstitialsAreLimitedAndReloadedHideLetsTheBannerShowAgainAndNoAdsTurnsAdsOff() {
		var ads = AdmobManager.instance;
		Func<string> interstitial = () => Output(ads.ShowRequetedInterstita);
		Assert.Empty(interstitial());
		Scenes.Play(10);
		Assert.NotEmpty(interstitial());
		Scenes.Play(5);
		Assert.Empty(interstitial());
		ads.showNotOftenSec = 4;
		Assert.Empty(interstitial());
		Assert.NotEmpty(interstitial());
		ads.Hide();
		Assert.Contains("[ad] banner", Output(ads.Show));
		PlayerPrefs.SetString("no_ads", "true");
		ads.Hide();
		Scenes.Play(10);
		Assert.DoesNotContain("[ad]", Output(ads.Show) + interstitial());
		AdmobManager.instance = null;
		var premium = new GameObject("Ads").AddComponent<AdmobManager>();
		premium.showFullScreenBunnerOnStart = true;
		premium.Init();
		Assert.True(premium.isPremium);
	}

	[Fact]
	public void MusicPlaysInPlayAndTheAudioSingletonSurvivesAReload() {
		Press("OnShowGamePlay");
		var sounds = SoundsController.instance;
		sounds.Click();
		Assert.True(sounds.main.isPlaying && sounds.click.isPlaying);
		Press("OnShowMainMenu");
		Assert.False(sounds.main.isPlaying);
		var audio = Find<AudioSingleton>();
		Press("PlayAgain");
		Scenes.Play(0.1f);
		Assert.Same(audio, Engine.objects.Select(g => g.GetComponent<AudioSingleton>()).Single(c => c));
		audio.play(0);
		var source = audio.GetComponent<AudioSource>();
		Assert.True(source.isPlaying && source.clip == audio.menuClick);
	}

	[Fact]
	public void SnakeSmoothDetachesAndClosesItsShareAndCalculateAnglePrintsTheAngle() {
		var target = new GameObject("Target").transform;
		var smooth = new GameObject("Smooth").AddComponent<SnakeSmooth>();
		smooth.transform.SetParent(target);
		(smooth.target, target.position) = (target, new Vector3(0, 2, 0));
		var angle = new GameObject("Angle").AddComponent<CalculateAngle>();
		(angle.p1, angle.p2) = (smooth.transform, target);
		Assert.Equal("90", Output(() => Engine.Frame(Scenes.frame)).Trim());
		Assert.Null(smooth.transform.parent);
		Assert.Equal(0.6f, smooth.transform.position.y, 3);
		Engine.Frame(0.001f);
		Assert.InRange(smooth.transform.position.y, 0.6f, 2);
	}
}
