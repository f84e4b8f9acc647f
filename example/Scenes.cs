/*
 * Builds the menu and gameplay scenes in code and registers each builder with Host under its scene
 * name. The builders run while Host is loading, so objects are created and wired without any Awake
 * or Start calls. Host wakes the new active roots once the builder returns. The gameplay builder
 * gives every level a LevelContol with five enemies and one civilian of each kind, sized by
 * levelCounts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Greyman;

/// <summary>
/// The two scenes in code, as the editor's scene files would hold them. Objects are named after the
/// fields that hold them, array items with their index after the name. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are the level counts of the three missions. They size each mission's objective lock
	/// row and its per-level arrays.
	/// </summary>
	public static readonly int[] levelCounts = { 20, 10, 6 };

	public static void Start()
	{
		Host.scenes["MainMenu"] = MainMenu;
		Host.scenes["Gameplay"] = Gameplay;
		// This object is made outside a scene load, so its component wakes at once. Its Awake
		// marks the object kept, so scene loads never destroy it.
		new GameObject("AdsManager").AddComponent<AdsManager>();
		Application.LoadLevel("MainMenu");
		// This runs one 0.02-second frame. A pending scene request is carried out at the start of
		// a frame, and then Start runs on the new scripts, all before the first command is read.
		Host.Step(0.02f);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// While a scene is being built, SetActive only records the flag. Nothing is woken or put
		// to sleep until the builder has finished.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static GameObject[] Row(string name, int count, GameObject parent, bool firstOnly)
	{
		// Objects are named with their index appended. With firstOnly set, only index 0 is active,
		// so Row("health", 5, …, true) gives health0 shown and health1 to health4 hidden.
		return Enumerable.Range(0, count).Select(i => Make(name + i, parent, !firstOnly || i == 0)).ToArray();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void MainMenu()
	{
		GameObject menu = Make("Menu");
		MainMenu_Controller mm = menu.AddComponent<MainMenu_Controller>();
		SoundControl sc = menu.AddComponent<SoundControl>();
		sc.mainMenuMusicManager = menu.AddComponent<AudioSource>();
		sc.mainMenuSoundManager = menu.AddComponent<AudioSource>();
		sc.buttonClickSound = Clip("click");
		sc.homeMusic = Clip("homeMusic");
		sc.storeMusic = Clip("storeMusic");
		sc.missionSelectionMusic = Clip("missionSelectionMusic");
		sc.PurchaseSound = Clip("purchase");
		sc.typingSound = Clip("typing");

		mm.goldText = Label("goldText", null);
		mm.scoreText = Label("scoreText", null);
		mm.mainMenu = Make("mainMenu");
		mm.store = Make("store", null, false);
		mm.guns = Make("guns", mm.store);
		mm.gold = Make("gold", mm.store, false);
		mm.missions = Make("missions", null, false);
		mm.exit = Make("exit", null, false);
		mm.moreGames = Make("moreGames", null, false);
		mm.setting = Make("setting", null, false);
		sc.musicOnButton = Make("musicOnButton", mm.setting);
		sc.musicOffButton = Make("musicOffButton", mm.setting);
		sc.soundOnButton = Make("soundOnButton", mm.setting);
		sc.soundOffButton = Make("soundOffButton", mm.setting);
		mm.snipers3D = Make("snipers3D", null, false);
		mm.Guns3D = Row("Guns3D", 5, mm.snipers3D, true);
		mm.health = Row("health", 5, mm.guns, true);
		mm.lockGun = Row("lockGun", 5, mm.guns, false);
		GameObject[] buy = Row("GunPurchase", 5, mm.guns, false);
		GameObject[] select = Row("GunSelect", 5, mm.guns, false);
		// Gun 0 starts without its lock and its purchase button, while guns 1 to 4 show both.
		mm.lockGun[0].SetActive(false);
		buy[0].SetActive(false);
		mm.GunPurchase_0_Button = buy[0];
		mm.GunPurchase_1_Button = buy[1];
		mm.GunPurchase_2_Button = buy[2];
		mm.GunPurchase_3_Button = buy[3];
		mm.GunPurchase_4_Button = buy[4];
		mm.GunSelect_0_Button = select[0];
		mm.GunSelect_1_Button = select[1];
		mm.GunSelect_2_Button = select[2];
		mm.GunSelect_3_Button = select[3];
		mm.GunSelect_4_Button = select[4];
		mm.gold3D = Row("gold3D", 3, mm.gold, true);
		mm.goldPack = Row("goldPack", 3, mm.gold, true);

		mm.missionObjective = Row("missionObjective", 3, mm.missions, false);
		foreach (GameObject objective in mm.missionObjective)
		{
			objective.SetActive(false);
		}
		mm.Missions = Row("Missions", 3, mm.missions, false);
		foreach (GameObject mission in mm.Missions)
		{
			mission.AddComponent<Animator>();
		}
		mm.missionLock = Row("missionLock", 3, mm.missions, false);
		// Each mission's objective panel gets one lock per level, so mission 0 has
		// ObjectiveLock0_0 to ObjectiveLock0_19 for its 20 levels.
		mm.ObjectiveLock0 = Row("ObjectiveLock0_", levelCounts[0], mm.missionObjective[0], false);
		mm.ObjectiveLock1 = Row("ObjectiveLock1_", levelCounts[1], mm.missionObjective[1], false);
		mm.ObjectiveLock2 = Row("ObjectiveLock2_", levelCounts[2], mm.missionObjective[2], false);

		mm.loadingBar = Make("loadingBar", null, false);
		mm.filler = Add<Image>("filler", mm.loadingBar);
		mm.filler.fillAmount = 0;
		mm.PopUpText = Label("PopUpText", null, "NOT ENOUGH GOLD").gameObject;
		mm.PopUpText.SetActive(false);
		Make("levelSelection").AddComponent<levelSelection>();
	}

	static void Gameplay()
	{
		GameObject game = Make("Game");
		GameSceneController gs = game.AddComponent<GameSceneController>();
		LevelManager lm = game.AddComponent<LevelManager>();
		gs.GameplayMusic = game.AddComponent<AudioSource>();
		gs.GameplayMusic.clip = Clip("gameplayMusic");
		gs.gamePlaySounds = game.AddComponent<AudioSource>();
		gs.buttonPressSound = Clip("click");
		gs.typingSound = Clip("typing");
		gs.levelCompleteMusic = Clip("levelCompleteMusic");
		gs.LevelFailedMusic = Clip("levelFailedMusic");

		gs.LevelFailedDia = Make("LevelFailedDia", null, false);
		gs.levelfainedHintDetail = Label("levelfainedHintDetail", gs.LevelFailedDia);
		gs.levelComplete = Make("levelComplete", null, false);
		gs.goldText = Label("goldText", gs.levelComplete);
		gs.scoreText = Label("scoreText", gs.levelComplete);
		gs.headShotText = Label("headShotText", gs.levelComplete);
		gs.PauseDia = Make("PauseDia", null, false);
		gs.pauseHintDetail = Label("pauseHintDetail", gs.PauseDia);
		gs.ObjectiveDia = Make("ObjectiveDia");
		// The RectTransform must be added before any child is made. Adding it replaces the
		// object's Transform, and children already under the old one would not move to the new
		// one.
		gs.ObjectiveDia.AddComponent<RectTransform>();
		UIElementAnimationController slide = gs.ObjectiveDia.AddComponent<UIElementAnimationController>();
		// It is left disabled, so it gets no OnEnable and no Update until something enables it.
		slide.enabled = false;
		slide.moveToPos = new Vector3(0, -800, 0);
		slide.speed = 0.5f;
		gs.autoTyping = Add<AutoTyping>("objectiveText", gs.ObjectiveDia);
		// AutoTyping fetches this Text in every Update, so the Text must sit on the same object.
		gs.autoTyping.gameObject.AddComponent<Text>();
		lm.objectiveTitle = Label("objectiveTitle", gs.ObjectiveDia);
		lm.levelObjectiveSpriteMain = Add<Image>("levelObjectiveSpriteMain", gs.ObjectiveDia).gameObject;
		gs.UIHud = Make("UIHud", null, false);
		gs.minimap = Make("minimap", gs.UIHud);
		gs.fovSlider = Add<Slider>("fovSlider", gs.UIHud);
		// The listener ignores the value it is given; it calls ZoomFOVSlider on each change that
		// onValueChanged reports.
		gs.fovSlider.onValueChanged.AddListener(value => gs.ZoomFOVSlider());
		gs.SliderText = Label("SliderText", gs.UIHud);
		Text timerText = Label("timerText", null);

		GameObject fade = Make("LevelLoadFade");
		fade.AddComponent<Image>();
		fade.AddComponent<LevelLoadFade>();
		// Host.Prefab takes the fade out of the scene's object list, so it is never found, updated
		// or destroyed by a load. gs and lm keep a reference to it.
		Host.Prefab(fade);
		gs.levelLoadFadeObj = lm.levelLoadFadeObj = fade;
		GameObject ragdoll = Make("deadBody");
		ragdoll.AddComponent<Rigidbody>();
		Make("spine", ragdoll).AddComponent<Rigidbody>();
		// The ragdoll and its spine child become a prefab in the same way, and every civilian gets
		// it as deadBody.
		Host.Prefab(ragdoll);

		GameObject player = Make("Player");
		// ShipEnemy.doFire finds the player by this tag.
		player.tag = "Player";
		player.AddComponent<TriggerCheckScript>();
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		lm.mainPlayer = player.transform;
		GameObject failZone = Make("FailZone");
		// The command "enter Player FailZone" sends OnTriggerEnter with this collider to the
		// player's scripts.
		failZone.tag = "LevelFailedCollider";
		failZone.AddComponent<Collider>();
		Camera objectiveCamera = Add<Camera>("objectiveCamera");
		// The viewport runs from 0.6 to 1.0 on both axes, which is the top-right 40% of the screen
		// each way.
		objectiveCamera.rect = new Rect(0.6f, 0.6f, 0.4f, 0.4f);
		lm.objectiveCamera = lm.MainCamera = objectiveCamera.transform;
		lm.weaponCamera = Make("weaponCamera");
		lm.weaponCamera.AddComponent<Camera>();
		lm.weaponCamera.AddComponent<WeaponBehavior>();
		lm.Guns = Row("Guns", 5, lm.weaponCamera, false);
		Add<OffScreenIndicator>("OffScreenIndicator");
		Add<MouseLook>("MouseLook").gameObject.AddComponent<Rigidbody>();
		Add<Rotation>("Rotation");

		lm.mission = new Missions[levelCounts.Length];
		for (int m = 0; m < levelCounts.Length; m++)
		{
			// n is mission m's level count, for example 6 for mission 2, and it sizes every
			// per-level array below.
			int n = levelCounts[m];
			Missions mission = lm.mission[m] = new Missions
			{
				currentMission = Make("Mission" + m, null, false),
				Level = new GameObject[n], levelObjects = new GameObject[n], objectiveObjects = new GameObject[n],
				levelObjectiveSprite = new Sprite[n], levelObjectiveText = new string[n], titles = new string[n],
				TargetEnemy = new Transform[n], levelHintText = new string[n], set_Rot = new Transform[n]
			};
			for (int l = 0; l < n; l++)
			{
				// Every level object is named Level and starts hidden, as do the containers
				// Mission0 to Mission2.
				GameObject level = mission.Level[l] = Make("Level", mission.currentMission, false);
				mission.levelObjects[l] = Make("levelObjects", level, false);
				mission.objectiveObjects[l] = Make("objectiveObjects", level, false);
				mission.levelObjectiveSprite[l] = new Sprite { name = "objective" + m + "_" + l };
				mission.levelObjectiveText[l] = "Mission " + (m + 1) + ", objective " + (l + 1) + ": shoot the terrorists, spare the civilians.";
				mission.titles[l] = "MISSION " + (m + 1) + " OBJECTIVE " + (l + 1);
				mission.levelHintText[l] = "Hint " + (m + 1) + "-" + (l + 1) + ": kill every terrorist before the time runs out.";
				mission.set_Rot[l] = Make("set_Rot", level).transform;
				// Each level turns 10 degrees further about y, so level 3 faces 30 degrees.
				mission.set_Rot[l].localRotation = Quaternion.Euler(0, 10 * l, 0);

				LevelContol lc = level.AddComponent<LevelContol>();
				lc.player = lc.mainPlayer = player.transform;
				lc.playerPostion = Make("playerPostion", level).transform;
				// The player start moves back one unit per level, so level 3 starts at (0, 2, -3).
				lc.playerPostion.position = new Vector3(0, 2, -l);
				Transform goal = Make("destination", level).transform;
				goal.position = new Vector3(10, 0, 10);
				lc.enemies = new GameObject[5];
				lc.enemyWay = new EnemyWays[5];
				for (int w = 0; w < 5; w++)
				{
					// The enemies are Enemy1 to Enemy5, placed 5 units apart on x, and only Enemy1
					// starts active.
					GameObject enemy = lc.enemies[w] = Make("Enemy" + (w + 1), level, w == 0);
					enemy.transform.position = new Vector3(5 * w, 0, 30);
					ShipEnemy se = enemy.AddComponent<ShipEnemy>();
					// Even indexes shoot and odd indexes run, so Enemy1, Enemy3 and Enemy5 are
					// shooters and Enemy2 and Enemy4 are runners.
					se.enemy_Type = w % 2 == 0 ? type.Shooter : type.Runner;
					se.destination = goal;
					enemy.AddComponent<Animator>();
					enemy.AddComponent<NavMeshAgent>();
					enemy.AddComponent<Collider>();
					lc.enemyWay[w] = new EnemyWays { ways = new[] { enemy } };
				}
				// The fifth wave opens from level index 10 on, so only those levels count its kill.
				lc.totalKill = l >= 10 ? 5 : 4;
				// Every level's target enemy is its Enemy1.
				mission.TargetEnemy[l] = lc.enemies[0].transform;
				// This makes one civilian per RoumerType value, in the enum's order, so roumer[2]
				// is the Hostage.
				lc.roumer = ((RoumerType[])Enum.GetValues(typeof(RoumerType))).Select(kind => Civilian(kind, level, goal, ragdoll)).ToArray();
				// Rewards rise with the level index, so level 5 pays 150 gold and 1500 score.
				lc.levelGold = 100 + 10 * l;
				lc.levelScore = 1000 + 100 * l;
				lc.LevelTime = 60;
				lc.timerText = timerText;
				lc.camX = 2;
				lc.camY = 5;
				lc.camZ = -10;
			}
		}
	}

	static GameObject Civilian(RoumerType kind, GameObject level, Transform goal, GameObject ragdoll)
	{
		// The civilian is named after its kind, for example Alert_police. Every civilian starts at
		// (-5, 0, 20) and is given the level's shared destination.
		GameObject civilian = Make(kind.ToString(), level);
		civilian.transform.position = new Vector3(-5, 0, 20);
		RoumerWalk walk = civilian.AddComponent<RoumerWalk>();
		walk.R_Type = kind;
		walk.Anim = civilian.AddComponent<Animator>();
		walk.Agent = civilian.AddComponent<NavMeshAgent>();
		walk.destination = goal;
		walk.deadBody = ragdoll;
		// Every civilian gets hostage_ID 2, which is the index of the Hostage entry in roumer.
		walk.hostage_ID = 2;
		walk.showOffScreen = kind == RoumerType.Hostage;
		return civilian;
	}
}
