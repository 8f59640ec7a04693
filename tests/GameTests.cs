/*
 * xUnit tests drive the example host through Program.Command and Program.Start and judge the game
 * by the console text it writes and by the objects left active. The game keeps its progress in
 * static state (PlayerPrefs, Constants, Time.timeScale, the stub's object list), which all tests
 * share. For that reason the constructor resets this state, and parallel runs are turned off
 * below. Most tests start with Program.Start, which loads menuScene and destroys every root that
 * is not kept.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through Program.Command, as typed commands do.
public class GameTests
{
	/// <summary>
	/// Console.SetOut routes all Console output here, including the stub's Debug.Log, so assertions
	/// search this text.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// A bgMusic from an earlier test survives scene loads, as
		// MusicFromTheMenuOutlivesLaterCopies shows, so it is removed before this test starts its
		// own.
		foreach (var music in UnityEngine.Object.FindObjectsOfType<bgMusic>()) UnityEngine.Object.Destroy(music.gameObject);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Constants.selectedLevel = 1;
		Constants.selectedMission = 1;
		Console.SetOut(log);
	}

	/// <summary>
	/// Each command also runs one frame, so a script's reaction is visible when Do returns.
	/// </summary>
	static void Do(params string[] commands) => Array.ForEach(commands, Program.Command);
	/// <summary>
	/// Gives null for inactive or destroyed objects, so Assert.Null checks that something is
	/// hidden.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name);
	static string Text(string name) => Find(name).GetComponent<Text>().text;
	static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;

	/// <summary>
	/// Constants are set after the menu has loaded and before the level loads, so the level scripts
	/// see them on their first frame.
	/// </summary>
	void Play(int level, int mission = 1)
	{
		Program.Start();
		Constants.selectedLevel = level;
		Constants.selectedMission = mission;
		Do("load level");
	}

	[Fact]
	public void SavedProgressHasDefaultsAndLimits()
	{
		// On empty PlayerPrefs the defaults are level 1, mission 1, 100 reward coins, and sound
		// and music on.
		Assert.Equal((1, 1, 100, 1, 1), (gameData.GetCurrentLevel(), gameData.GetCurrentMission(), gameData.GetRewardCoin(), gameData.GetSoundStatus(), gameData.GetMusicStatus()));
		Assert.Equal(0, gameData.GetFirstTimeStatus() + gameData.GetRateUsStatus() + gameData.GetRemoveAdsStatus() + gameData.GetPistolEnabled() + gameData.GetRifleEnabled());
		// The values 21 and 5 are expected to be ignored, which caps progress at level 20 and
		// mission 4.
		gameData.SetCurrentLevel(20);
		gameData.SetCurrentLevel(21);
		gameData.SetCurrentMission(4);
		gameData.SetCurrentMission(5);
		gameData.SetRewardCoin(350);
		gameData.SetSoundStatus(0);
		gameData.SetRemoveAdsStatus();
		Assert.Equal((20, 4, 350, 0, 1), (gameData.GetCurrentLevel(), gameData.GetCurrentMission(), gameData.GetRewardCoin(), gameData.GetSoundStatus(), gameData.GetRemoveAdsStatus()));
	}

	[Fact]
	public void MainMenuOpensMissionsAndLevelPanels()
	{
		Program.Start();
		Assert.Contains("banner-ad-unit set up", log.ToString());
		// Three ad loads are expected when the menu starts.
		Assert.Equal(3, log.ToString().Split("loaded").Length - 1);
		Do("click menus OnplayBtn");
		Assert.Null(Find("playBtn"));
		Assert.Null(Find("privacyPolicyButton"));
		Assert.NotNull(Find("missionSelection"));
		Assert.Contains("interstitial-on-selection shown", log.ToString());
		Do("click menus onMission1", "click menus onMission2", "click menus onMission3", "click menus onMission4");
		Assert.NotNull(Find("level6Btn"));
		Do("click menus levelSelectionBack");
		Assert.All(new[] { 1, 2, 3, 4 }, n => Assert.Null(Find("mission" + n)));
		Assert.NotNull(Find("mission1Btn"));
		Do("click menus missionSelectionBack");
		Assert.NotNull(Find("playBtn"));
		Assert.NotNull(Find("privacyPolicyButton"));
		Assert.Null(Find("missionSelection"));
		// Seven button sounds are expected: OnplayBtn, the four mission taps and the two back
		// buttons.
		Assert.Equal(7, log.ToString().Split("Sound btnClicked").Length - 1);

		gameData.SetCurrentLevel(4);
		SceneManager.LoadScene("menuScene");
		// clearPrefs is set before the next frame, so the menu's Start sees it and resets the
		// saved level.
		UnityEngine.Object.FindObjectOfType<menus>().clearPrefs = true;
		Engine.Run(1, Program.Frame);
		Assert.Equal(1, gameData.GetCurrentLevel());
	}

	[Fact]
	public void ExitDialogueClosesOrQuits()
	{
		Program.Start();
		Do("click menus OnExitPressed");
		Assert.NotNull(Find("ExitDialogue"));
		Assert.Contains("interstitial-on-exit shown", log.ToString());
		Do("click menus OnExitNo");
		Assert.Null(Find("ExitDialogue"));
		Assert.DoesNotContain("Application.Quit", log.ToString());
		Do("click menus OnExitYes");
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void StoreLinksOpenDeveloperAndAppPages()
	{
		Program.Start();
		Do("click menus more_apps", "click menus rate_Us_Link");
		Assert.Contains("Open URL https://play.google.com/store/apps/developer?id=", log.ToString());
		Assert.Contains("Open URL https://play.google.com/store/apps/details?id=", log.ToString());
	}

	[Fact]
	public void PurchaseReachesBillingAndGrantsNothing()
	{
		Program.Start();
		Do("click menus PurchaseProduct remove_ads");
		Assert.Contains("remove_ads not paid", log.ToString());
		Assert.Equal(0, gameData.GetRemoveAdsStatus());
	}

	[Fact]
	public void MissionButtonsFollowTheSavedMissionEveryFrame()
	{
		gameData.SetCurrentMission(2);
		Program.Start();
		Do("click menus OnplayBtn");
		Assert.Equal(new[] { true, true, false, false }, new[] { 1, 2, 3, 4 }.Select(n => Interactable("mission" + n + "Btn")));
		gameData.SetCurrentMission(4);
		// Zero frames of waiting plus the frame the command always runs is enough for Update to
		// refresh the buttons.
		Do("wait 0");
		Assert.True(Interactable("mission4Btn"));
	}

	[Fact]
	public void LevelButtonsUpToTheSavedLevelAreInteractable()
	{
		gameData.SetCurrentLevel(7);
		Program.Start();
		Do("click menus OnplayBtn", "click menus onMission1", "click menus onMission2");
		Assert.Equal(new[] { true, true, false }, new[] { 1, 7, 8 }.Select(n => Interactable("level" + n + "Btn")));
	}

	[Fact]
	public void MissionButtonRecordsItsMission()
	{
		Program.Start();
		Do("click menus OnplayBtn", "click mission3Btn missionStart");
		Assert.Equal(3, Constants.selectedMission);
	}

	[Fact]
	public void LevelButtonStartsVehicleSelection()
	{
		Program.Start();
		Do("click menus OnplayBtn", "click menus onMission1");
		// levels[2] is level3Btn; its Loading object is taken now because the scene change
		// destroys the buttons, while the object can still be read.
		var loading = UnityEngine.Object.FindObjectOfType<levelInitializer>().levels[2].Loading;
		Do("click level3Btn StartGame");
		Assert.Equal(3, Constants.selectedLevel);
		Assert.True(loading.activeSelf);
		Assert.Equal("SelectCar", SceneManager.GetActiveScene().name);
		// Three sounds are expected: OnplayBtn, onMission1 and StartGame.
		Assert.Equal(3, log.ToString().Split("Sound btnClicked").Length - 1);
	}

	[Fact]
	public void LevelSetUpShowsTheLevelAndItsGroups()
	{
		Play(6);
		Assert.Equal("Level: 6", Text("levelText"));
		Assert.Equal("Level : 6", Text("levelNoText"));
		// Of the containers and level groups, only container5 and levelGroup4 should be active for
		// level 6.
		Assert.Equal(new[] { "container5", "levelGroup4" }, UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name).Where(n => n.StartsWith("container") || n.StartsWith("levelGroup")));
		Assert.EndsWith("banner hidden", log.ToString().Split('\n').Last(l => l.StartsWith("Ad:")).Trim());
	}

	[Fact]
	public void CrashTriggerExplodesUnderTheCar()
	{
		Play(1);
		Do("touch car crashTrigger");
		var explosion = Find("car").transform.GetChild(0);
		Assert.Equal("Explosion(Clone)", explosion.name);
		// The explosion copy is a child of the car and is placed at the car's position.
		Assert.Equal(0f, Vector3.Distance(explosion.position, Find("car").transform.position));
		Assert.Contains("Sound crashSound", log.ToString());
	}

	[Fact]
	public void FailTriggerShowsFailPanel()
	{
		Play(1);
		Do("touch car failTrigger");
		Assert.NotNull(Find("LevelFail"));
		Assert.Null(Find("HUD"));
	}

	[Fact]
	public void CompleteTriggerShowsPanelAndUnlocksNextLevel()
	{
		Play(1);
		Do("touch car completeTrigger");
		Assert.NotNull(Find("LevelCompleted"));
		Assert.Null(Find("HUD"));
		Assert.Equal((2, 1), (gameData.GetCurrentLevel(), gameData.GetCurrentMission()));
	}

	(int, int) Complete(int level, int mission, int savedLevel, int savedMission)
	{
		gameData.SetCurrentLevel(savedLevel);
		gameData.SetCurrentMission(savedMission);
		Play(level, mission);
		Do("touch car completeTrigger");
		return (gameData.GetCurrentLevel(), gameData.GetCurrentMission());
	}

	[Fact]
	public void ProgressMovesOnlyFromTheNewestLevelAndMission()
	{
		// Completing the newest level moves progress on, and level 6 starts mission 2. Level 20 in
		// mission 4 stays at the cap. Completing an older level (3 while 8 is saved) leaves
		// progress unchanged. Completing level 6 from mission 2 while mission 1 is saved only
		// raises the level.
		Assert.Equal((6, 2), Complete(5, 1, 5, 1));
		Assert.Equal((11, 3), Complete(10, 2, 10, 2));
		Assert.Equal((16, 4), Complete(15, 3, 15, 3));
		Assert.Equal((20, 4), Complete(20, 4, 20, 4));
		Assert.Equal((8, 2), Complete(3, 1, 8, 2));
		Assert.Equal((7, 1), Complete(6, 2, 6, 1));
	}

	[Fact]
	public void CoinsAddOneHundredEachAndAreSaved()
	{
		Play(1);
		Do("touch car coin1", "touch car coin2");
		Assert.Null(Find("coin1"));
		// Two coins at 100 each give 200, shown on screen and saved under "Coin".
		Assert.Equal("Coin: 200", Text("coinsText"));
		Assert.Equal(200, PlayerPrefs.GetInt("Coin", 0));
	}

	[Fact]
	public void CountdownEndsInFail()
	{
		Play(1);
		// After 10 seconds the countdown from 60 should read 50, and the game-end ad must not have
		// been shown yet.
		Do("wait 10");
		Assert.Equal("Time: 50", Text("timerText"));
		Assert.DoesNotContain("interstitial-on-game-end shown", log.ToString());
		// 51 more seconds pass the end of the countdown.
		Do("wait 51");
		Assert.NotNull(Find("LevelFail"));
		Assert.Null(Find("HUD"));
		Assert.Contains("interstitial-on-game-end shown", log.ToString());
	}

	[Fact]
	public void PauseFreezesTheCountdownUntilResumed()
	{
		Play(1);
		var timer = Find("timerText").GetComponent<Text>();
		Do("click canvas PauseButton", "wait 5");
		// With timeScale 0, Engine.Run sets deltaTime to 0, so the timer stays at 60 through the
		// wait.
		Assert.Equal((0f, "Time: 60"), (Time.timeScale, timer.text));
		Assert.NotNull(Find("pausePanel"));
		Assert.Null(Find("HUD"));
		// Only the log after the level scene was built is searched, so a banner shown in the menu
		// does not count.
		Assert.Contains("Ad: banner shown", log.ToString().Split("Scene level").Last());
		Assert.Contains("interstitial-on-game-end shown", log.ToString());
		Do("click canvas ResumeGame", "wait 5");
		Assert.Equal((1f, "Time: 55"), (Time.timeScale, timer.text));
		Assert.Null(Find("pausePanel"));
		Assert.EndsWith("banner hidden", log.ToString().Trim());
	}

	[Fact]
	public void LeavingALevelRestoresTime()
	{
		// Each pause-menu action is paired with the scene it should lead to.
		foreach (var (method, scene) in new[] { ("GoToMenu", "menuScene"), ("RestartGame", "level"), ("Respawn", "level"), ("Next", "SelectCar") })
		{
			Play(4);
			var canvas = Find("canvas");
			Do("click canvas PauseButton", "click canvas " + method);
			Assert.Equal((1f, scene), (Time.timeScale, SceneManager.GetActiveScene().name));
			// The canvas was destroyed by the scene load, so its implicit bool is false, yet its
			// components can still be read.
			Assert.False(canvas);
			Assert.Equal(method == "RestartGame" || method == "Next", canvas.GetComponent<canvas_ui>().Loading.activeSelf);
			if (method == "RestartGame")
				Assert.Contains("interstitial-on-game-end loaded", log.ToString().Split("interstitial-on-game-end shown").Last());
		}
		// Only Next advances the level, from 4 to 5.
		Assert.Equal(5, Constants.selectedLevel);
	}

	[Fact]
	public void CameraFollowsBehindTheCar()
	{
		Play(1);
		var car = Find("car").transform;
		// The car at (10, 2, 0) faces +x. At a distance of 8 behind and a height of 3 above, the
		// camera should settle at (2, 5, 0) after five seconds of damping.
		car.position = new Vector3(10f, 2f, 0f);
		car.eulerAngles = new Vector3(0f, 90f, 0f);
		Do("wait 5");
		var camera = Find("camera").transform;
		Assert.True(Vector3.Distance(camera.position, new Vector3(2f, 5f, 0f)) < 0.1f);
		Assert.Equal(90f, camera.eulerAngles.y, 0.5f);
	}

	[Fact]
	public void MusicFromTheMenuOutlivesLaterCopies()
	{
		Program.Start();
		var music = UnityEngine.Object.FindObjectOfType<bgMusic>();
		Do("load level");
		Assert.Same(music, UnityEngine.Object.FindObjectsOfType<bgMusic>().Single());
	}

	[Fact]
	public void HelicopterPatrolsTheWaypoints()
	{
		Play(1);
		var heli = Find("helicopter").transform;
		var points = Enumerable.Range(0, 3).Select(i => Find("Waypoints").transform.GetChild(i).position).ToList();
		// One frame at 20 units a second from the origin, straight toward one of the points.
		Assert.Contains(points, p => Math.Abs(Vector3.Distance(new Vector3(), p) - Vector3.Distance(heli.position, p) - 20f / 30f) < 0.01f);
		Do("wait 15");
		Assert.Contains("checkpoint reached", log.ToString());
		Assert.Contains("Animator helicopter: walk", log.ToString());
	}

	[Fact]
	public void EnemyWeaponHurtsOnlyThePlayer()
	{
		Play(1);
		// coin1 is not the player, so the weapon must make no sound.
		Do("hit enemyWeapon coin1");
		Assert.DoesNotContain("collisionSound", log.ToString());
		Do("hit enemyWeapon car");
		// One hit takes 5 from the starting health of 100.
		Assert.Equal(95f, Find("car").GetComponent<playerHealth>().health);
		Assert.Contains("Animator car: hit", log.ToString());
		Assert.Contains("Sound collisionSound", log.ToString());
		Assert.NotNull(Find("sparkle1(Clone)"));
		Assert.NotNull(Find("sparkle2(Clone)"));
		// The sparkle copies are expected to be gone within half a second, through a timed
		// Destroy.
		Do("wait 0.5");
		Assert.Null(Find("sparkle1(Clone)"));
	}
}
