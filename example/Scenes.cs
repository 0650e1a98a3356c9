// The scenes and prefabs, built in code with the project's components and plain inspector values.
// Art is blank: clips and textures have names only.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	static AudioClip click = new AudioClip { name = "click" };

	/// <summary>
	/// The order fixes each scene's index, since Engine takes loadedLevel from the position in this
	/// list: MainMenu is 0 and HeliScene is 4. The two prefabs are built only on first request,
	/// then kept and reused across loads.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("MissionSelection", MissionSelection);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("PlayScene", PlayScene);
		Engine.AddScene("HeliScene", HeliScene);
		Engine.AddPrefab("Settings", Settings);
		Engine.AddPrefab("QuitUI", QuitUI);
	}

	/// <summary>
	/// The parent setter keeps the world position, and localPosition then overwrites it, so x, y
	/// and z end up relative to the parent: Make("Mission2", screen.transform, 1.5f) lies 1.5 right
	/// of the screen object.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// SetActive(false) wakes nothing, and LoadPending only wakes behaviours of live objects, so
	/// the behaviours on a hidden object get Awake only when a script activates it.
	/// </summary>
	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static AudioSource Audio(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static void MainMenu()
	{
		GameObject menu = Make("MainMenu");
		MainMenuUiController controller = menu.AddComponent<MainMenuUiController>();
		Audio(menu, "menu music");
		controller.clickClip = click;
		controller.adssObj = Make("Remove Ads", menu.transform);
	}

	/// <summary>
	/// Returned rather than left in the scene: LoadPrefab marks it an asset, so it never runs
	/// itself, and only its instances appear; each instance copies the tag.
	/// </summary>
	static GameObject Settings()
	{
		GameObject panel = Make("Settings", tag: "Settings");
		OptionsUIController options = panel.AddComponent<OptionsUIController>();
		Audio(panel, "click");
		options.clickClip = click;
		// These are children of the panel, so when the panel is instantiated Clone points these
		// fields at the copy's own Music, Sound and Sensitivity, not at the prefab's.
		options.Music = Make("Music", panel.transform).AddComponent<UISprite>();
		options.Sound = Make("Sound", panel.transform).AddComponent<UISprite>();
		options.slider = Make("Sensitivity", panel.transform).AddComponent<UISlider>();
		return panel;
	}

	static GameObject QuitUI()
	{
		GameObject panel = Make("QuitUI", tag: "QuitUI");
		panel.AddComponent<QuitUIController>().clickClip = click;
		return panel;
	}

	static void MissionSelection()
	{
		GameObject screen = Make("MissionSelection");
		MissionSelectionUIController controller = screen.AddComponent<MissionSelectionUIController>();
		Audio(screen, "menu music");
		controller.clickClip = click;
		// Both fields hold one and the same two-element array; the missions sit at x = -1.5 and
		// 1.5, from i * 3 - 1.5.
		controller.missionArray = controller.TotalMissions = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject mission = Make("Mission" + (i + 1), screen.transform, i * 3 - 1.5f);
			MissionClick missionClick = mission.AddComponent<MissionClick>();
			missionClick.missionNo = i + 1;
			// Mission colliders start disabled, so "click Mission1" answers that it takes no
			// clicks until a script enables the collider; the level colliders below start enabled.
			mission.AddComponent<BoxCollider>().enabled = false;
			missionClick.lockImage = Make("Mission" + (i + 1) + " Lock", mission.transform).AddComponent<UITexture>();
			missionClick.lockImage.mainTexture = new Texture { name = "lock" };
			controller.missionArray[i] = mission;
		}
	}

	static void LevelSelection()
	{
		GameObject screen = Make("LevelSelection");
		LevelUIController controller = screen.AddComponent<LevelUIController>();
		Audio(screen, "menu music");
		controller.clickClip = click;
		controller.stagesArray = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			// A 5 by 3 grid: x = i % 5 - 2 runs from -2 to 2, and y = 1 - i / 5 uses integer
			// division, giving rows 1, 0 and -1; Level8 (i = 7) sits at 0, 0.
			GameObject level = Make("Level" + (i + 1), screen.transform, i % 5 - 2, 1 - i / 5);
			LevelClick levelClick = level.AddComponent<LevelClick>();
			levelClick.levelNo = i + 1;
			level.AddComponent<BoxCollider>();
			levelClick.lockImage = Make("Level" + (i + 1) + " Lock", level.transform).AddComponent<UISprite>();
			levelClick.lockImage.spriteName = "lock";
			controller.stagesArray[i] = level;
		}
		// Both panels start hidden; the description's controller wakes only once the panel is
		// shown, while its Heading and Details labels already exist under it.
		controller.loadingPanel = Hidden("Loading", screen.transform);
		controller.descContr = Hidden("Description", screen.transform).AddComponent<DescriptionUiController>();
		controller.descContr.heading = Label("Heading", controller.descContr.transform);
		controller.descContr.details = Label("Details", controller.descContr.transform);
	}

	static GameObject LevelCompletePanel(Transform parent)
	{
		GameObject panel = Hidden("LevelComplete", parent);
		LevelCompleteUi complete = panel.AddComponent<LevelCompleteUi>();
		complete.enemykillBonus = Label("Enemy Bonus", panel.transform);
		complete.bonusVal = Label("Health Bonus", panel.transform);
		complete.totalBonus = Label("Total Bonus", panel.transform);
		return panel;
	}

	static GameObject GameOverPanel(Transform parent)
	{
		GameObject panel = Hidden("GameOver", parent);
		panel.AddComponent<GameOverUIController>();
		return panel;
	}

	/// <summary>Five points with a tag, 1.4 apart along x at depth 10.</summary>
	static void Points(string tag, float x, float y)
	{
		// Names run from tag1 to tag5 and have no parent; TankOnLeft1 to TankOnLeft5, for example,
		// span x = -6.6 to -1.0.
		for (int i = 0; i < 5; i++) Make(tag + (i + 1), null, x + i * 1.4f, y, 10, tag);
	}

	/// <summary>
	/// A template, not a live enemy: the caller passes it to Engine.Prefab, which marks it and its
	/// children as assets. Unlike the registered prefabs these are not kept, so the next scene load
	/// kills them and PlayScene builds them again.
	/// </summary>
	static CharacterMovement Enemy(string name, bool animated)
	{
		GameObject enemy = Make(name, tag: "ENEMY");
		CharacterMovement movement = enemy.AddComponent<CharacterMovement>();
		movement.healthReduceRate = 35;
		movement.EnemyDieSound = new AudioClip { name = "enemy dies" };
		movement.PlayerDieSound = new AudioClip { name = "enemy shot" };
		enemy.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1, 1);
		enemy.AddComponent<UISprite>();
		if (animated) enemy.AddComponent<UISpriteAnimation>();
		movement.muzzle = Hidden("Muzzle", enemy.transform);
		movement.EnemyHealthSlider = Make("Health Bar", enemy.transform, 0, 0.7f).AddComponent<UISlider>();
		return movement;
	}

	static GameObject Part(CharacterMovement enemy, string name)
	{
		GameObject part = Make(name, enemy.transform, 0, 0.6f);
		part.AddComponent<UISpriteAnimation>();
		return part;
	}

	static void PlayScene()
	{
		// Only this camera carries the MainCamera tag, so Camera.main finds it; the still camera
		// is reached only through Firing's field.
		GameObject mainCam = Make("Main Camera", tag: "MainCamera");
		mainCam.AddComponent<Camera>();
		Audio(mainCam, "effects");
		mainCam.AddComponent<DragCamera>();
		mainCam.AddComponent<CamTest>().val = 1.78f;
		Camera stillCam = Make("Still Camera").AddComponent<Camera>();

		GameObject gun = Make("Gun", null, 0, -2);
		Pointer pointer = Make("Aim").AddComponent<Pointer>();
		pointer.gun = gun;
		pointer.minX = -4;
		pointer.maxX = 4;
		pointer.minY = -2;
		pointer.maxY = 3;
		pointer.speed = 0.01f;
		GameObject firingObj = Make("Firing");
		Firing firing = firingObj.AddComponent<Firing>();
		Audio(firingObj, "gun");
		firing.circleGameObj = pointer.gameObject;
		firing.stillCam = stillCam;
		firing.fireClip = new AudioClip { name = "gunshot" };
		firing.Gun = gun;
		firing.mazzleImg = Hidden("Muzzle Image", gun.transform);
		firing.Flash = Make("Flash", gun.transform);

		GameObject root = Make("UI Root");
		GamePopUp popup = root.AddComponent<GamePopUp>();
		popup.playerGun = gun;
		popup.cam = mainCam.transform;
		popup.gameOver = GameOverPanel(root.transform);
		popup.gameClear = LevelCompletePanel(root.transform);
		// Built as a root object and turned into a template at once, so no pause menu is in the
		// scene until something instantiates it.
		GameObject pause = Make("PauseUI");
		pause.AddComponent<BaseUI>();
		popup.pauseUI = Engine.Prefab(pause);

		PlayerController player = Make("Player", tag: "Player").AddComponent<PlayerController>();
		player.ref_gamepopup = root;
		player.playerHalthLbl = Label("Health", player.transform, "100").gameObject;
		player.damageImg = Make("Damage", player.transform).AddComponent<Image>();

		// Mission 1 reads indices 0 to 14, mission 2 from index 14.
		LevelController levels = Make("LevelController").AddComponent<LevelController>();
		// Each array has 29 entries, 15 for mission 1 and 14 more, so index 14 serves both as the
		// last level of mission 1 and the first of mission 2.
		levels.totalNoOffEnemies = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 10 };
		levels.EnemiesGenerateSpeed = new int[] { 3, 3, 3, 3, 3, 3, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1, 1, 1 };

		EnemyController enemies = Make("EnemyController").AddComponent<EnemyController>();
		enemies.enemy_prefab = Engine.Prefab(Enemy("Soldier", true).gameObject);
		CharacterMovement paratrooper = Enemy("Paratrooper", true);
		paratrooper.paracuteGB = Part(paratrooper, "Parachute");
		enemies.enemyWithParachute_prefab = Engine.Prefab(paratrooper.gameObject);
		enemies.tank_prefab = Engine.Prefab(Enemy("Tank", false).gameObject);
		CharacterMovement helicopter = Enemy("Helicopter", false);
		helicopter.helicopterlParrGB = Part(helicopter, "Blades");
		enemies.helicopter_prefab = Engine.Prefab(helicopter.gameObject);
		// Spawn points lie 0.8 from their attack points, and 1 above for paratroopers, so soldiers
		// arrive in about 1 s and tanks in 3 s; slots are far enough apart that no path crosses another.
		Points("EnemyOnLeftAttach", -6.6f, 0);
		Points("EnemyOnRightAttach", 1, 0);
		// EnemyLeft3 at -7.4 + 2 * 1.4 = -4.6 lies 0.8 left of EnemyOnLeftAttach3 at -3.8; the
		// left slots end at -1.0 and the right ones start at 1, so the two sides are 2 apart.
		Points("EnemyLeft", -7.4f, 0);
		Points("EnemyRight", 1.8f, 0);
		Points("ParatrooperPosition", -6.6f, 1);
		Points("TankOnLeft", -6.6f, -1);
		Points("TankOnRight", 1, -1);
		// TanksRight lies 0.8 to the right of each left tank slot, and TanksLeft 0.8 to the left
		// of each right one, so these spawn points sit between the two sets of slots.
		Points("TanksRight", -5.8f, -1);
		Points("TanksLeft", 0.2f, -1);
		Points("HelicopterOnLeft", -6.6f, 2);
		Points("HelicopterOnRight", 1, 2);
		Points("HelicopterLeft", -7.4f, 2);
		Points("HelicopterRight", 1.8f, 2);

		GameObject background = Make("Background", null, 0, 0, 20);
		background.AddComponent<UITexture>();
		background.AddComponent<BgController>().bgTexture = new Texture[] { new Texture { name = "mission 1 background" }, new Texture { name = "mission 2 background" } };
		GameObject music = Make("Music");
		Audio(music, "battle loop");
		music.AddComponent<AudioOnOff>();
	}

	static void HeliScene()
	{
		GameObject introCam = Make("Intro Camera");
		introCam.AddComponent<Camera>();
		// Tagged MainCamera but hidden, so Camera.main, which sees only active objects, gives null
		// until CameraSwitcher's DoFade turns the intro camera off and this one on.
		GameObject playCam = Hidden("Play Camera", null);
		playCam.tag = "MainCamera";
		playCam.AddComponent<Camera>();
		CameraSwitcher switcher = Make("CameraSwitcher").AddComponent<CameraSwitcher>();
		switcher.firstCam = introCam;
		switcher.secondCam = playCam;

		UIController ui = Make("UIController").AddComponent<UIController>();
		ui.loading = Make("Loading", ui.transform);
		ui.controls = Hidden("Controls", ui.transform);
		ui.tutorials = new GameObject[] { Hidden("Tutorial1", ui.transform), Hidden("Tutorial2", ui.transform) };
		ui.rescuedLbl = Label("Rescued", ui.transform, "0");
		ui.timeLbl = Label("Time", ui.transform);
		ui.levelCompleteUI = LevelCompletePanel(ui.transform);
		ui.gameOverUI = GameOverPanel(ui.transform);

		SceneController scene = Make("SceneController").AddComponent<SceneController>();
		scene.firstCam = introCam;
		scene.cameraSwitcher = switcher.gameObject;
		scene.uiController = ui;
		// Three level set-ups, each hidden together with its children: camera places at x = -10, 0
		// and 10, and fire targets at x = 20, 25 and 30 with z = 30; once a meta is shown, only
		// its big fire is active.
		scene.levelMetas = new LevelMetaGamePlay[3];
		for (int i = 0; i < 3; i++)
		{
			LevelMetaGamePlay meta = Hidden("Level" + (i + 1) + " Meta", null).AddComponent<LevelMetaGamePlay>();
			meta.levelTime = 5;
			meta.firstcamTransform = Make("Camera Place", meta.transform, i * 10 - 10, 8, -20).transform;
			meta.target = Make("Fire", meta.transform, i * 5 + 20, 0, 30).transform;
			meta.particles = new ParticleSystem[] { Make("Fire Big", meta.transform).AddComponent<ParticleSystem>(), Hidden("Fire Medium", meta.transform).AddComponent<ParticleSystem>(), Hidden("Fire Small", meta.transform).AddComponent<ParticleSystem>() };
			scene.levelMetas[i] = meta;
		}

		// The stub Rigidbody has no gravity, so the helicopter moves only by forces. Its box
		// reaches down to y = 9.5 and the ground's top is at 0.5, so it must fall more than 9
		// before OnCollisionEnter is sent.
		GameObject heli = Make("Helicopter", null, 0, 10);
		HeliController controller = heli.AddComponent<HeliController>();
		Audio(heli, "rotor");
		heli.AddComponent<Rigidbody>();
		heli.AddComponent<BoxCollider>().size = new Vector3(2, 1, 3);
		controller.hose = Make("Hose", heli.transform, 0, -1).AddComponent<HoseController>();
		controller.hose.emiiters = new ParticleEmitter[] { Make("Water", controller.hose.transform).AddComponent<ParticleEmitter>(), Make("Spray", controller.hose.transform).AddComponent<ParticleEmitter>() };
		controller.arrow = Make("Arrow", heli.transform, 0, 1).transform;
		RandomForce crash = heli.AddComponent<RandomForce>();
		crash.rotor = Make("Rotor", heli.transform, 0, 0.6f);
		crash.rotor2 = Make("Tail Rotor", heli.transform, 0, 0.3f, -1.5f);
		crash.destroyerParticle = Hidden("Smoke", heli.transform);
		crash.fireParticle = Hidden("Heli Fire", heli.transform);
		crash.blast = new AudioClip { name = "blast" };

		Make("Ground", tag: "Ground").AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
	}
}
