/*
 * Drives the Gameplay scene end to end: each test seeds PlayerPrefs, starts the scenes, enters
 * gameplay with ToGameplay, then steps it with Do commands such as button presses, deaths, trigger
 * entries, axis input and waits in simulated seconds. Assertions read scene objects, UI text,
 * PlayerPrefs, Time.timeScale and the captured output. State is reached statically through Game,
 * so results depend on the order of steps inside a test. Timed events are pinned by bracketing
 * them between two waits, one just before and one just after.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	/// <summary>
	/// Shortcut to the level manager that holds missions, levels, guns, the player and the
	/// objective camera.
	/// </summary>
	static LevelManager Levels { get { return Game.L_Manager; } }

	/// <summary>
	/// Reads the level control's enemy list by array position; the wave test treats position N as
	/// the enemy released once N kills are counted.
	/// </summary>
	static GameObject Enemy(int index)
	{
		return Game.levelControl.enemies[index];
	}

	/// <summary>
	/// Sends Die to Enemy1 through EnemyN with 0.04 s after each, so Kill(n) takes n × 0.04 s.
	/// Calls overlap: Kill(2) after Kill(1) hits Enemy1 again, yet the wave test's kill count rises
	/// only to 2, so a repeated death is not counted twice.
	/// </summary>
	void Kill(int count)
	{
		for (int i = 1; i <= count; i++)
		{
			Do("Enemy" + i + " Die", "wait 0.04");
		}
	}

	[Fact]
	public void LevelStartShowsTheChosenLevelAndItsObjective()
	{
		PlayerPrefs.SetInt("MissionUnlock", 1);
		PlayerPrefs.SetInt("ObjectiveUnlock[0]", 19);
		Scenes.Start();
		Do("Menu MissionSelectionPress 1", "Menu LeveL 3", "Menu Selectgun 2");
		ToGameplay();
		// Only the chosen mission's marker is active and, within it, only level index 3 of its ten
		// levels.
		Assert.Equal(new[] { false, true, false }, Levels.mission.Select(m => m.currentMission.activeSelf));
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 10).Where(l => Levels.mission[1].Level[l].activeSelf));
		string objective = Levels.mission[1].levelObjectiveText[3];
		// Just after the start the objective text is still being typed out: non-empty, shorter
		// than the full string and a prefix of it; 4 s later it is complete.
		Assert.InRange(TextOf("objectiveText").Length, 1, objective.Length - 1);
		Assert.StartsWith(TextOf("objectiveText"), objective);
		Do("wait 4");
		Assert.Equal(objective, TextOf("objectiveText"));
		// The title counts from one, so mission index 1 and level index 3 read as 2 and 4.
		Assert.Equal("MISSION 2 OBJECTIVE 4", TextOf("objectiveTitle"));
		Assert.Same(Levels.mission[1].levelObjectiveSprite[3], Levels.levelObjectiveSpriteMain.GetComponent<Image>().sprite);
		Assert.Equal("Guns2", string.Join(" ", Levels.Guns.Where(g => g.activeSelf).Select(g => g.name)));
		Assert.Equal(30, Levels.mainPlayer.rotation.eulerAngles.y, 3);
		Vector3 target = Levels.mission[1].TargetEnemy[3].position;
		Vector3 camera = Levels.objectiveCamera.position;
		// The objective camera sits at the target's position offset by (+2, +5, −10).
		Assert.Equal(new[] { target.x + 2, target.y + 5, target.z - 10 }, new[] { camera.x, camera.y, camera.z });
		// Facing the target from that offset needs a yaw of −atan(2 / 10) ≈ −11.31°, which
		// localEulerAngles reports as 360 − 11.31 = 348.69, checked to one decimal.
		Assert.Equal(360 - 11.31f, Levels.objectiveCamera.localEulerAngles.y, 1);
		Assert.True(Game.GS_Controller.GameplayMusic.isPlaying);
		Assert.Equal(2, Count("AdsManager HideBanner"));
	}

	[Fact]
	public void ClosingTheObjectiveStartsCountdownFlyInAndHud()
	{
		Scenes.Start();
		ToGameplay();
		// Camera-to-player distance before closing the dialogue, the baseline for measuring the
		// fly-in.
		float distance = Vector3.Distance(Levels.objectiveCamera.position, Game.levelControl.player.position);
		Do("Game ButtonPress ObjectiveDialogue");
		// The countdown starts at 59 seconds as soon as the dialogue closes.
		Assert.Equal("00 : 59", TextOf("timerText"));
		Do("wait 1");
		// One second later the dialogue has slid to y = −800, the camera fills the screen and has
		// moved about 15 units (14.5 to 15.5) toward the player, while the HUD is still hidden.
		Assert.Equal(-800, Game.GS_Controller.ObjectiveDia.GetComponent<RectTransform>().anchoredPosition.y, 2);
		Assert.Equal(1, Levels.objectiveCamera.GetComponent<Camera>().rect.width);
		Assert.InRange(Vector3.Distance(Levels.objectiveCamera.position, Game.levelControl.player.position), distance - 15.5f, distance - 14.5f);
		Assert.False(Shown("UIHud"));
		// At 3.1 s the HUD, weapon camera and level objects are on, every objective-view object is
		// off and lerpCheck is cleared; the fade overlay is still near opaque and is gone 2.1 s
		// later.
		Do("wait 2.1");
		Assert.True(Shown("UIHud") && Shown("weaponCamera") && Shown("levelObjects"));
		Assert.False(Shown("objectiveCamera") || Shown("ObjectiveDia") || Shown("objectiveObjects") || Levels.lerpCheck);
		Assert.InRange(GameObject.Find("LevelLoadFade(Clone)").GetComponent<Image>().color.a, 0.8f, 1);
		Assert.Equal(1, Levels.mission.SelectMany(m => m.Level).Count(l => l.activeSelf));
		Do("wait 2.1");
		Assert.False(Shown("LevelLoadFade(Clone)"));
	}

	[Fact]
	public void TimeRunningOutFailsTheLevel()
	{
		Scenes.Start();
		ToGameplay();
		// Time runs out between 59.9 and 60.1 s after closing the dialogue: the timer already
		// shows zero at 59.9 but the fail dialog appears only within the next 0.2 s.
		Do("Game ButtonPress ObjectiveDialogue", "wait 59.9");
		Assert.Equal("00 : 00", TextOf("timerText"));
		Assert.False(Shown("LevelFailedDia"));
		Do("wait 0.2");
		Assert.True(Shown("LevelFailedDia"));
		Assert.Equal(1, Count("[sound] levelFailedMusic"));
		// With nothing chosen in the menu, the hint shown is that of mission 0, level 0.
		Assert.Equal(Levels.mission[0].levelHintText[0], TextOf("levelfainedHintDetail"));
		// The game keeps running when the dialog appears and is paused (timeScale 0) within the
		// next 1.5 s.
		Assert.Equal(1, Time.timeScale);
		Do("wait 1.5");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdsManager OnGameFail", output.ToString());
	}

	[Fact]
	public void PauseAndResume()
	{
		Scenes.Start();
		ToGameplay();
		// Pause freezes time and shows the same hint as the fail dialog; Resume brings timeScale
		// back to 1.
		Do("Game ButtonPress Pause");
		Assert.True(Shown("PauseDia"));
		Assert.Equal(Levels.mission[0].levelHintText[0], TextOf("pauseHintDetail"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdsManager OnGamePause", output.ToString());
		Do("Game ButtonPress Resume");
		Assert.False(Shown("PauseDia"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HomeReplayNextAndNextLevelLoadTheirScenes()
	{
		Scenes.Start();
		ToGameplay();
		// Replay from the pause dialog reloads Gameplay within 0.02 s and undoes the pause's
		// timeScale 0.
		Do("Game ButtonPress Pause", "Game ButtonPress Replay", "wait 0.02");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("AdsManager OnReplayButton", output.ToString());
		// NextLevel sets the static SelectedLevel and the reloaded scene activates that level;
		// Replay keeps it.
		Do("Game NextLevel 5", "wait 0.2");
		Assert.Equal(5, LevelManager.SelectedLevel);
		Assert.True(Levels.mission[0].Level[5].activeSelf);
		Do("Game Replay", "wait 0.2");
		Assert.True(Levels.mission[0].Level[5].activeSelf);
		// Home returns to MainMenu with nextLevelCheck false, while Next sets it before loading
		// MainMenu; both count as OnMainMenuButton, hence 2.
		Do("Game ButtonPress Pause", "Game ButtonPress Home", "wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameSceneController.nextLevelCheck);
		ToGameplay();
		Do("Game ButtonPress Next");
		Assert.True(GameSceneController.nextLevelCheck);
		Do("wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(2, Count("AdsManager OnMainMenuButton"));
	}

	[Fact]
	public void LastKillCompletesLevelAddsGoldAndUnlocksNextObjective()
	{
		PlayerPrefs.SetFloat("TotalGold", 500);
		Scenes.Start();
		ToGameplay();
		// The last kill comes under 3 s before time runs out: the level completes and does not fail.
		Do("Game ButtonPress ObjectiveDialogue", "wait 57");
		// Timing: Kill(3) adds 0.12 s and three kills do not complete the level; Kill(4) makes the
		// last kill at about 57.28 s. The 2.9 s wait then reaches about 60.18 s, past the
		// time-out, yet the panel appears between 2.9 and 3.3 s after the last kill and no failure
		// is raised.
		Kill(3);
		Assert.False(Game.GS_Controller.isLevelComplete);
		Kill(4);
		Do("wait 2.9");
		Assert.False(Shown("levelComplete"));
		Do("wait 0.4");
		Assert.True(Shown("levelComplete"));
		// The level awards 100 gold and 1000 score: saved gold goes 500 + 100 = 600, and
		// ObjectiveUnlock[0] advances to 1, opening the next objective.
		Assert.Equal("100", TextOf("goldText"));
		Assert.Equal("1000", TextOf("scoreText"));
		Assert.Equal(600, PlayerPrefs.GetFloat("TotalGold"));
		Assert.Equal(1000, PlayerPrefs.GetFloat("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("ObjectiveUnlock[0]"));
		Do("wait 1.2");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdsManager OnGameComplete", output.ToString());
		Assert.False(Shown("LevelFailedDia") || output.ToString().Contains("AdsManager OnGameFail"));
	}

	[Fact]
	public void LastObjectiveOfMission1UnlocksMission2()
	{
		// The prefs that playing mission 0 through leaves, with mission 1 played up to its last objective.
		PlayerPrefs.SetInt("ObjectiveUnlock[0]", 19);
		PlayerPrefs.SetInt("ObjectiveUnlock[1]", 9);
		PlayerPrefs.SetInt("MissionUnlock", 1);
		PlayerPrefs.SetInt("once", 1);
		Scenes.Start();
		// Replaying mission 0's level at mission 1's marker unlocks nothing.
		Do("Menu ButtonPress Play", "Menu MissionSelectionPress 0", "Menu LeveL 9");
		ToGameplay();
		Kill(4);
		Do("wait 3.3", "Game ButtonPress Home", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("MissionUnlock"));
		// Choosing mission 1 lands on its saved ObjectiveUnlock[1], level 9, the last of its
		// levels 0 to 9.
		Do("Menu ButtonPress Play", "Menu MissionSelectionPress 1");
		ToGameplay();
		Assert.True(Levels.mission[1].Level[9].activeSelf);
		Kill(4);
		// Completing it raises MissionUnlock to 2 while ObjectiveUnlock[1] stays at 9, and back in
		// the menu mission 2's lock is gone.
		Do("wait 3.3");
		Assert.Equal(2, PlayerPrefs.GetInt("MissionUnlock"));
		Assert.Equal(9, PlayerPrefs.GetInt("ObjectiveUnlock[1]"));
		Do("Game ButtonPress Home", "wait 0.02");
		Assert.False(Game.MM_Controller.missionLock[2].activeSelf);
	}

	[Fact]
	public void ShootingAnInnocentFailsTheLevel()
	{
		Scenes.Start();
		ToGameplay();
		// Unit direction from the player to the walker; both parts of the dead body must move at
		// exactly 10 times it.
		Vector3 away = (GameObject.Find("Walker").transform.position - GameObject.Find("Player").transform.position).normalized;
		Do("Walker Die");
		Assert.False(Shown("Walker"));
		Rigidbody[] parts = GameObject.Find("deadBody(Clone)").GetComponentsInChildren<Rigidbody>();
		Assert.Equal(2, parts.Length);
		Assert.All(parts, part => Assert.Equal(new[] { away.x * 10, away.y * 10, away.z * 10 }, new[] { part.velocity.x, part.velocity.y, part.velocity.z }));
		// Killing an innocent fails the level within 3.1 s, with a fixed hint replacing the
		// level's own, and clears RoumerWalk.isInnoscent.
		Do("wait 3.1");
		Assert.True(Shown("LevelFailedDia"));
		Assert.Equal("Oh thats innocent...! Don't shot Innocent, Kill the Terrorists", TextOf("levelfainedHintDetail"));
		Assert.False(RoumerWalk.isInnoscent);
		// The 1.5 s wait lets the fail dialog pause the game; after Resume the body is still there
		// at 0.4 s and gone by 0.6 s.
		Do("wait 1.5", "Game ButtonPress Resume", "wait 0.4");
		Assert.True(Shown("deadBody(Clone)"));
		Do("wait 0.2");
		Assert.False(Shown("deadBody(Clone)"));
	}

	[Fact]
	public void OnlyTheFailColliderFailsTheLevel()
	{
		Scenes.Start();
		ToGameplay();
		// Entering an enemy's collider does nothing; only the fail zone fails the level, within
		// 0.1 s.
		Do("enter Player Enemy1", "wait 0.1");
		Assert.False(Shown("LevelFailedDia"));
		Do("enter Player FailZone", "wait 0.1");
		Assert.True(Shown("LevelFailedDia"));
	}

	[Fact]
	public void FireAlertMakesEnemiesFireOrRunAndHostagesRun()
	{
		Scenes.Start();
		ToGameplay();
		// One kill first, then the alert; the reaction lands between 0.9 and 1.1 s after it.
		Kill(1);
		Do("Level FireAlertRun 1", "wait 0.9");
		Assert.False(Enemy(1).GetComponent<Animator>().GetBool("Hit_1"));
		Do("wait 0.2");
		// enemies[1] runs to its ShipEnemy destination without firing, while enemies[2] fires in
		// place, turned to yaw 198.43.
		Animator runner = Enemy(1).GetComponent<Animator>(), shooter = Enemy(2).GetComponent<Animator>();
		Vector3 goal = Enemy(1).GetComponent<ShipEnemy>().destination.position;
		Assert.True(runner.GetBool("Hit_1") && runner.GetBool("isRun") && !runner.GetBool("isFire"));
		Assert.Equal(goal.x, Enemy(1).GetComponent<NavMeshAgent>().destination.x);
		Assert.True(shooter.GetBool("Hit_1") && shooter.GetBool("isFire") && !shooter.GetBool("isRun"));
		Assert.Equal(198.43f, Enemy(2).transform.localEulerAngles.y, 1);
		// The hostage leaves its pose and runs at speed 2.5 toward the same z as enemies[1]'s
		// goal; the walker is hit but does not run, its agent at 3.5.
		RoumerWalk hostage = GameObject.Find("Hostage").GetComponent<RoumerWalk>(), walker = GameObject.Find("Walker").GetComponent<RoumerWalk>();
		Assert.True(hostage.Anim.GetBool("Hit_1") && hostage.Anim.GetBool("isRun") && !hostage.Anim.GetBool("isHostage"));
		Assert.Equal(2.5f, hostage.Agent.speed);
		Assert.Equal(goal.z, hostage.Agent.destination.z);
		Assert.True(walker.Anim.GetBool("Hit_1") && !walker.Anim.GetBool("isRun"));
		Assert.Equal(3.5f, walker.Agent.speed);
	}

	[Fact]
	public void EachWaveOpensAtItsKillCount()
	{
		Scenes.Start();
		ToGameplay();
		// For each wave w from 1 to 3, enemies[w] stays inactive until w kills are counted and is
		// active by the end of Kill's last wait.
		for (int wave = 1; wave < 4; wave++)
		{
			Assert.False(Enemy(wave).activeSelf);
			Kill(wave);
			Assert.Equal(wave, Game.levelControl.Killcount);
			Assert.True(Enemy(wave).activeSelf);
		}
		// After Enemy4 dies enemies[4] is inactive; at level 10 the same four kills leave it
		// active and the level does not complete.
		Do("Enemy4 Die", "wait 0.1");
		Assert.False(Enemy(4).activeSelf);
		Do("Game NextLevel 10", "wait 0.2");
		Kill(4);
		Assert.True(Enemy(4).activeSelf);
		Assert.False(Game.GS_Controller.isLevelComplete || Shown("levelComplete"));
	}

	[Fact]
	public void CiviliansStartByTheirType()
	{
		Scenes.Start();
		ToGameplay();
		// Start state follows type: Idle sets no movement flags, Walker walks and Runner runs to
		// their destinations, Hostage takes pose 2 with its agent's destination at x 0,
		// Alert_police starts in Shoot_Alert.
		Animator idle = GameObject.Find("Idle").GetComponent<Animator>();
		RoumerWalk walker = GameObject.Find("Walker").GetComponent<RoumerWalk>(), runner = GameObject.Find("Runner").GetComponent<RoumerWalk>();
		RoumerWalk hostage = GameObject.Find("Hostage").GetComponent<RoumerWalk>(), police = GameObject.Find("Alert_police").GetComponent<RoumerWalk>();
		Assert.False(idle.GetBool("isWalk") || idle.GetBool("isRun") || idle.GetBool("isHostage") || idle.GetBool("Shoot_Alert"));
		Assert.True(walker.Anim.GetBool("isWalk") && runner.Anim.GetBool("isRun"));
		Assert.Equal(walker.destination.position.x, walker.Agent.destination.x);
		Assert.Equal(runner.destination.position.z, runner.Agent.destination.z);
		Assert.True(hostage.Anim.GetBool("isHostage"));
		Assert.Equal(2, hostage.Anim.GetFloat("Hostage_ID"));
		Assert.True(police.Anim.GetBool("Shoot_Alert"));
		Assert.Equal(0, hostage.Agent.destination.x);
		// The off-screen indicator tracks the hostage alone.
		Assert.Equal(new[] { hostage.transform }, GameObject.Find("OffScreenIndicator").GetComponent<Greyman.OffScreenIndicator>().targets.Keys);
	}

	[Fact]
	public void ZoomSliderSetsTheWeaponZoom()
	{
		Scenes.Start();
		ToGameplay();
		// The slider is used after the 3.1 s HUD delay; zoomFOV changes at once, the weapon
		// camera's field of view on the next 0.02 s step.
		Do("Game ButtonPress ObjectiveDialogue", "wait 3.1", "slide fovSlider 2.6");
		Assert.Equal(2.6f, Game.weaponBehave.zoomFOV);
		Assert.Equal("X 3.00", TextOf("SliderText"));
		Do("wait 0.02");
		Assert.Equal(2.6f, GameObject.Find("weaponCamera").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void MouseLookTurnsByAxesWithPitchClamped()
	{
		Scenes.Start();
		ToGameplay();
		Transform look = GameObject.Find("MouseLook").transform;
		// Frozen physics rotation leaves turning to the script alone.
		Assert.True(look.GetComponent<Rigidbody>().freezeRotation);
		Do("axis Mouse X 1", "axis Mouse Y 1", "wait 0.1");
		// Euler angles wrap, so pitch 300 is −60°; with MouseX only, yaw moves from 75 to 90 while
		// pitch holds.
		Assert.Equal(new[] { 300f, 75f }, new[] { look.localEulerAngles.x, look.localEulerAngles.y });
		look.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		Do("wait 0.02");
		Assert.Equal(new[] { 300f, 90f }, new[] { look.localEulerAngles.x, look.localEulerAngles.y });
		look.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		// With MouseY only, −2 moves pitch from 300 to 330, that is −60° to −30°, and leaves yaw
		// alone.
		Do("axis Mouse Y -2", "wait 0.02");
		Assert.Equal(new[] { 330f, 90f }, new[] { look.localEulerAngles.x, look.localEulerAngles.y });
	}

	[Fact]
	public void RotationTurnsEachFrame()
	{
		Scenes.Start();
		ToGameplay();
		Transform spinner = GameObject.Find("Rotation").transform;
		float start = spinner.localEulerAngles.y;
		Do("wait 0.2");
		// The spinner gains 15° in 0.2 s, 75° per second of simulated time.
		Assert.Equal(start + 15, spinner.localEulerAngles.y, 3);
	}
}
