// The game's scenes, built in code as Unity would load them: each object and its Inspector fields.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>
	/// The same name is registered for the gameplay scene and loaded by the "load level" command.
	/// </summary>
	public const string Gameplay = "level";

	/// <summary>
	/// A scene's position in this list is its build index: menuScene is 0, SelectCar 1 and level 2.
	/// Clearing first keeps repeated Program.Start calls, as the tests make, from adding
	/// duplicates.
	/// </summary>
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(("menuScene", Menu));
		// SelectCar builds no objects, so loading it only destroys the previous scene's roots.
		Engine.scenes.Add(("SelectCar", () => { }));
		Engine.scenes.Add((Gameplay, Level));
	}

	/// <summary>
	/// With no parent the object is a scene root, so SceneManager.LoadScene destroys it unless it
	/// is kept.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Each component gets its own new object named after it, which is the name commands use to
	/// reach it.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Make(name, parent, active).AddComponent<T>();

	// Private [SerializeField] fields, filled as the Inspector does.
	static void Serialized(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

	static void Menu()
	{
		var m = Add<menus>("menus");
		// Each mission panel is hidden and also sits under the hidden missionSelection, so it
		// becomes findable only once both it and missionSelection are active.
		m.missionSelection = Make("missionSelection", active: false);
		m.mission1 = Make("mission1", m.missionSelection, false);
		m.mission2 = Make("mission2", m.missionSelection, false);
		m.mission3 = Make("mission3", m.missionSelection, false);
		m.mission4 = Make("mission4", m.missionSelection, false);
		m.ExitDialogue = Make("ExitDialogue", active: false);
		m.privacyPolicyButton = Make("privacyPolicyButton");
		m.playBtn = Add<Button>("playBtn");
		m.btnClicked = Add<AudioSource>("btnClicked");
		Add<GooglePlugin>("googlePlugin");
		var panels = new[] { m.mission1, m.mission2, m.mission3, m.mission4 };
		var missions = Add<missionInitializer>("missionInitializer");
		missions.missions = Enumerable.Range(1, 4).Select(n =>
		{
			var info = Add<missionInfo>("mission" + n + "Btn", m.missionSelection);
			info.missionNum = n;
			// Mission buttons start not interactable; the tests expect the menu scripts to enable
			// them from the saved mission.
			info.gameObject.AddComponent<Button>().interactable = false;
			return info;
		}).ToArray();
		var loading = Make("Loading", active: false);
		Add<levelInitializer>("levelInitializer").levels = Enumerable.Range(1, 20).Select(n =>
		{
			// Levels are split five to a panel by (n - 1) / 5: level 6 gives 1 and lands in
			// mission2, and level 20 gives 3 and lands in mission4.
			var info = Add<levelInfo>("level" + n + "Btn", panels[(n - 1) / 5]);
			info.levelNumb = n;
			// All twenty level buttons share one Loading object.
			info.Loading = loading;
			info.gameObject.AddComponent<Button>().interactable = false;
			return info;
		}).ToArray();
		// The level scene adds a second bgMusic; the tests expect the menu's copy to be the only
		// one left after a load.
		Add<bgMusic>("bgMusic");
	}

	static void Level()
	{
		// Prefabs is inactive, so Explosion and the sparkles under it are not found and their
		// scripts do not run; their clones are made as roots and keep their own active flag, so
		// they appear in the scene.
		var prefabs = Make("Prefabs", active: false);
		var hud = Make("HUD");
		var ui = Add<canvas_ui>("canvas");
		ui.Hide = hud;
		ui.controls = Make("controls", hud);
		ui.timer = Add<Text>("timerText", hud);
		ui.LevelnoText = Add<Text>("levelNoText", hud);
		ui.CoinsText = Add<Text>("coinsText", hud);
		// The 60-second limit is a float that is copied into levelDetails.timer below, so later
		// changes to one do not reach the other.
		ui.levelTimer = 60f;
		ui.Loading = Make("Loading", active: false);
		ui.LevelFail = Make("LevelFail", active: false);
		ui.pausePanelBtn = Make("pausePanel", active: false);

		// The Player tag and the collider let "touch" and "hit" commands pass the car to the
		// trigger and weapon scripts.
		var car = Make("car", tag: "Player");
		car.AddComponent<Collider>();
		car.AddComponent<Animator>();
		car.AddComponent<playerHealth>();
		var crash = car.AddComponent<CarCrash>();
		crash.LevelFail = ui.LevelFail;
		crash.LevelCompleted = Make("LevelCompleted", active: false);
		crash.Explosion = Make("Explosion", prefabs);
		crash.containers = Enumerable.Range(0, 8).Select(i => Make("container" + i, active: false)).ToArray();
		crash.Hide = hud;
		crash.shootSound = new AudioClip { name = "crashSound" };
		crash.LevelText = Add<Text>("levelText", hud);
		crash.coinS = ui;
		car.AddComponent<PowerUps>().UpdateCoins = ui;

		Add<LevelsDuplicate>("levels").levels = Enumerable.Range(0, 5).Select(i => Make("levelGroup" + i, active: false)).ToArray();
		for (int i = 1; i <= 3; i++)
			Make("coin" + i, tag: "Coins").AddComponent<Collider>().transform.position = new Vector3(0f, 0f, 20f * i);
		// The three triggers differ only in their tags, which tell the car's scripts what was
		// touched.
		Make("crashTrigger", tag: "CarCrash").AddComponent<Collider>();
		Make("failTrigger", tag: "LevelFail").AddComponent<Collider>();
		Make("completeTrigger", tag: "LevelComplete").AddComponent<Collider>();

		var follow = Add<SmoothFollow>("camera");
		// The Cars array has one element, index 0, so any other vehicle index would fall outside
		// it.
		Serialized(follow, "Cars", new[] { car.transform });
		Serialized(follow, "rotationDamping", 3f);
		Serialized(follow, "heightDamping", 2f);
		Serialized(follow, "distance", 8f);
		Serialized(follow, "height", 3f);

		var waypoints = Make("Waypoints");
		for (int i = 0; i < 3; i++)
			Make("waypoint" + (i + 1), waypoints).transform.position = new Vector3(100f * i, 30f, 100f);
		var agent = Add<NavMeshAgent>("helicopter");
		// At 20 units a second the helicopter moves 20/30 of a unit in each 1/30-second frame.
		agent.speed = 20f;
		agent.stoppingDistance = 1f;
		agent.gameObject.AddComponent<Animator>();
		agent.gameObject.AddComponent<heliRandomPatrol>();

		var weapon = Add<enemyWeapon>("enemyWeapon");
		weapon.sparkle1 = Make("sparkle1", prefabs);
		weapon.sparkle2 = Make("sparkle2", prefabs);
		weapon.collisionSounds = Enumerable.Range(1, 3).Select(i => Add<AudioSource>("collisionSound" + i)).ToArray();
		var enemy = Add<enemyData>("enemyData");
		enemy.followDistance = 15f;
		enemy.Attack = 1f;
		enemy.attackThreshold = 0.8f;
		var details = Add<levelDetails>("levelDetails");
		details.player = car.transform;
		details.timer = ui.levelTimer;
		details.PizzaPickPoint = Make("PizzaPickPoint").transform;
		details.FinishPoint = new[] { Make("FinishPoint") };
		details.PizzaBoy = Make("PizzaBoy").transform;
		details.mainString = "Deliver the pizza";
		Add<bgMusic>("bgMusic");
	}
}
