/*
 * Drives the main menu scene: saved PlayerPrefs shown at start, the panel and music each button
 * brings up, the exit dialog, sound switches, buying guns with gold, store previews, mission and
 * level choice, rewarded gold, the loading bar and the way gameplay's Next leads back into the
 * store. Panels and Music reduce the menu to short strings, so each assertion states the whole
 * visible set of panels, or the clip and whether it plays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuStartShowsSavedGoldScoreProgressAndGuns()
	{
		PlayerPrefs.SetFloat("TotalGold", 1200);
		PlayerPrefs.SetFloat("TotalScore", 5000);
		PlayerPrefs.SetInt("MissionUnlock", 1);
		PlayerPrefs.SetInt("ObjectiveUnlock[0]", 19);
		PlayerPrefs.SetInt("ObjectiveUnlock[1]", 3);
		PlayerPrefs.SetString("Gun_2_Purchased", "Gun_2_Purchased");
		// timeScale is left at 0 beforehand to show that starting the menu resets it to 1.
		Time.timeScale = 0;
		Scenes.Start();

		MainMenu_Controller menu = Game.MM_Controller;
		Assert.Equal("1200", TextOf("goldText"));
		Assert.Equal("5000", TextOf("scoreText"));
		// Locks follow saved progress: MissionUnlock 1 opens mission 1 and keeps 2 locked;
		// ObjectiveUnlock[1] at 3 opens objective 3 and keeps 4 locked.
		Assert.False(menu.missionLock[1].activeSelf);
		Assert.True(menu.missionLock[2].activeSelf);
		Assert.False(menu.ObjectiveLock0[19].activeSelf);
		Assert.False(menu.ObjectiveLock1[3].activeSelf);
		Assert.True(menu.ObjectiveLock1[4].activeSelf);
		// A stored Gun_2_Purchased key swaps gun 2's purchase button for its select button; gun 1
		// still shows purchase.
		Assert.True(menu.GunSelect_2_Button.activeSelf);
		Assert.False(menu.GunPurchase_2_Button.activeSelf);
		Assert.True(menu.GunPurchase_1_Button.activeSelf);
		Assert.Contains("AdsManager ShowBanner", output.ToString());
		Assert.True(Game.soundControl.mainMenuMusicManager.isPlaying);
		Assert.Equal("homeMusic", Game.soundControl.mainMenuMusicManager.clip.name);
		Assert.Equal(1, Time.timeScale);
	}
}

public class MenuJobTests : Play
{
	static MainMenu_Controller Menu { get { return Game.MM_Controller; } }

	/// <summary>
	/// Names of the panels active in the hierarchy, in the array's fixed order and joined by
	/// spaces, so a comparison covers the exact visible set.
	/// </summary>
	static string Panels()
	{
		MainMenu_Controller m = Menu;
		GameObject[] panels = { m.mainMenu, m.store, m.guns, m.gold, m.missions, m.exit, m.moreGames, m.setting, m.snipers3D, m.loadingBar };
		return string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name));
	}

	/// <summary>
	/// The menu clip's name followed by playing or stopped.
	/// </summary>
	static string Music()
	{
		AudioSource music = Game.soundControl.mainMenuMusicManager;
		return music.clip.name + (music.isPlaying ? " playing" : " stopped");
	}

	[Fact]
	public void ButtonsShowPanelsWithTheirMusic()
	{
		Scenes.Start();
		Do("Menu ButtonPress Store");
		Assert.Equal("store guns snipers3D", Panels());
		Assert.Equal("storeMusic playing", Music());
		Do("Menu ButtonPress Gold");
		Assert.Equal("store gold", Panels());
		Do("Menu ButtonPress Guns");
		Assert.Equal("store guns snipers3D", Panels());
		Do("Menu ButtonPress Mission");
		Assert.Equal("missions", Panels());
		Assert.Equal("missionSelectionMusic playing", Music());
		Do("Menu ButtonPress Home");
		Assert.Equal("mainMenu", Panels());
		Assert.Equal("homeMusic playing", Music());
		Do("Menu ButtonPress Setting");
		Assert.Equal("mainMenu setting", Panels());
		Assert.Contains("AdsManager OnSettings", output.ToString());
		Do("Menu ButtonPress SettingBack", "Menu ButtonPress MoreGames");
		Assert.Equal("mainMenu moreGames", Panels());
		Do("Menu ButtonPress MoreGamesBack", "Menu ButtonPress Share", "Menu ButtonPress Unknown");
		Assert.Equal("mainMenu", Panels());
		// Every press above plays a click, the Unknown button included: 11 presses, 11 clicks, and
		// Share and Unknown leave only mainMenu.
		Assert.Equal(11, Count("[sound] click"));
		// Play opens missions first; a second Play from there adds the loading bar.
		Do("Menu ButtonPress Play");
		Assert.Equal("missions", Panels());
		Do("Menu ButtonPress Play");
		Assert.Equal("missions loadingBar", Panels());
		Assert.Equal(2, Count("AdsManager HideBanner") + Count("AdsManager ShowBanner"));
	}

	[Fact]
	public void ExitDialogNoAndYes()
	{
		Scenes.Start();
		// Back from the store shows the exit dialog alone; No returns to mainMenu and only Yes
		// sets Host.quit.
		Do("Menu ButtonPress Store", "Menu BackPress");
		Assert.Equal("exit", Panels());
		Assert.Contains("AdsManager OnExit", output.ToString());
		Do("Menu ButtonPress NoExit");
		Assert.Equal("mainMenu", Panels());
		Assert.False(Host.quit);
		Do("Menu ButtonPress YesExit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		Scenes.Start();
		Do("Menu ButtonPress RateUs");
		// The store link is built from Application.bundleIdentifier and found in the captured
		// output.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, output.ToString());
	}

	[Fact]
	public void MusicAndSoundSwitches()
	{
		Scenes.Start();
		// The music pref is inverted, 1 after MusicOff and 0 after MusicOn; the clip stops only on
		// the next 0.02 s step.
		Do("Menu MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(Game.soundControl.musicOffButton.activeSelf && !Game.soundControl.musicOnButton.activeSelf);
		Assert.Equal("homeMusic playing", Music());
		Do("wait 0.02");
		Assert.Equal("homeMusic stopped", Music());
		Do("Menu MusicOn", "wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal("homeMusic playing", Music());
		// The sound pref reads 0 once sound is on again; the click count is 3 after this run and 4
		// after the next Home press.
		Do("Menu soundOff", "Menu ButtonPress Home", "Menu soundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(Game.soundControl.soundOnButton.activeSelf && !Game.soundControl.soundOffButton.activeSelf);
		Assert.Equal(3, Count("[sound] click"));
		Do("Menu ButtonPress Home");
		Assert.Equal(4, Count("[sound] click"));
	}

	[Fact]
	public void BuyGunWithGoldOrSeeThePopup()
	{
		PlayerPrefs.SetFloat("TotalGold", 1000);
		Scenes.Start();
		// Gun 2 costs 1000 − 300 = 700; after buying, its select button replaces purchase and
		// lock, and the purchase is saved.
		Do("Menu ButtonPress Store", "Menu PurcharedGunWithGold 2");
		Assert.Equal(300, PlayerPrefs.GetFloat("TotalGold"));
		Assert.Equal("300", TextOf("goldText"));
		Assert.True(Shown("GunSelect2"));
		Assert.False(Shown("GunPurchase2") || Shown("lockGun2"));
		Assert.True(PlayerPrefs.HasKey("Gun_2_Purchased"));
		// Gun 4 costs more than the 300 left: nothing is spent or saved, and the popup stays
		// between 1.9 and 2.1 s.
		Do("Menu PurcharedGunWithGold 4");
		Assert.True(Shown("PopUpText"));
		Assert.Equal(300, PlayerPrefs.GetFloat("TotalGold"));
		Assert.False(PlayerPrefs.HasKey("Gun_4_Purchased"));
		Do("wait 1.9");
		Assert.True(Shown("PopUpText"));
		Do("wait 0.2");
		Assert.False(Shown("PopUpText"));
		// Gun 1 takes the whole 300, so a balance equal to the price suffices, and the popup
		// reports the purchase.
		Do("Menu PurcharedGunWithGold 1");
		Assert.Equal("0", TextOf("goldText"));
		Assert.Equal("YOUR PURCHASED IS DONE", TextOf("PopUpText"));
	}

	[Fact]
	public void GunPreviewAndChoiceReachGameplay()
	{
		PlayerPrefs.SetString("Gun_3_Purchased", "Gun_3_Purchased");
		Scenes.Start();
		// Previewing gun 3 shows its model and health; owned gun 3 has no lock while 1, 2 and 4
		// keep theirs, and the choice carries into gameplay as Guns3.
		Do("Menu ButtonPress Store", "Menu GunsSelectionPress 3");
		Assert.Equal("Guns3D3 health3 lockGun1 lockGun2 lockGun4", string.Join(" ", Menu.Guns3D.Concat(Menu.health).Concat(Menu.lockGun).Where(g => g.activeSelf).Select(g => g.name)));
		Do("Menu Selectgun 3");
		ToGameplay();
		Assert.Equal("Guns3", string.Join(" ", Game.L_Manager.Guns.Where(g => g.activeSelf).Select(g => g.name)));
	}

	[Fact]
	public void GoldPackChoice()
	{
		Scenes.Start();
		Do("Menu ButtonPress Store", "Menu ButtonPress Gold", "Menu GoldSelectionPress 2");
		Assert.Equal("gold3D2 goldPack2", string.Join(" ", Menu.gold3D.Concat(Menu.goldPack).Where(g => g.activeSelf).Select(g => g.name)));
	}

	[Fact]
	public void MissionAndLevelChoice()
	{
		PlayerPrefs.SetInt("MissionUnlock", 1);
		PlayerPrefs.SetInt("ObjectiveUnlock[0]", 19);
		PlayerPrefs.SetInt("ObjectiveUnlock[1]", 4);
		Scenes.Start();
		// Choosing mission 1 opens its objective panel, sets its Scale_Back flag and preselects
		// the level saved in ObjectiveUnlock[1], 4; either LeveL handler then overrides it.
		Do("Menu ButtonPress Play", "Menu MissionSelectionPress 1");
		Assert.Equal("missionObjective1", string.Join(" ", Menu.missionObjective.Where(g => g.activeSelf).Select(g => g.name)));
		Assert.True(Menu.Missions[1].GetComponent<Animator>().GetBool("Scale_Back"));
		Assert.False(Menu.Missions[0].GetComponent<Animator>().GetBool("Scale_Back"));
		Assert.Equal(1, LevelManager.selectedMission);
		Assert.Equal(4, LevelManager.SelectedLevel);
		Do("Menu LeveL 2");
		Assert.Equal(2, LevelManager.SelectedLevel);
		Do("levelSelection LeveL 3");
		Assert.Equal(3, LevelManager.SelectedLevel);
	}

	[Fact]
	public void RewardedVideoGivesGoldOncePerVideo()
	{
		PlayerPrefs.SetFloat("TotalGold", 100);
		Scenes.Start();
		// Each video adds 150 gold: 100 → 250 → 400, saved and shown.
		Do("Menu RewardedVedioGold");
		Assert.Equal(250, PlayerPrefs.GetFloat("TotalGold"));
		Do("Menu RewardedVedioGold");
		Assert.Equal(400, PlayerPrefs.GetFloat("TotalGold"));
		Assert.Equal("400", TextOf("goldText"));
	}

	[Fact]
	public void LoadingBarFillsThenGameplayLoads()
	{
		Scenes.Start();
		// The second Play starts the bar; at 1 s it is about half full and still in MainMenu, and
		// Gameplay is loaded by 1.7 s.
		Do("Menu ButtonPress Play", "Menu ButtonPress Play", "wait 1");
		Assert.InRange(Menu.filler.fillAmount, 0.45f, 0.55f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("wait 0.7");
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelOpensTheStore()
	{
		Scenes.Start();
		ToGameplay();
		// Next reaches MainMenu within 0.04 s with the store still closed; by 0.1 s the store
		// panels are open and nextLevelCheck is cleared.
		Do("Game ButtonPress Next", "wait 0.04");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Menu.store.activeSelf);
		Do("wait 0.06");
		Assert.Equal("store guns snipers3D", Panels());
		Assert.False(GameSceneController.nextLevelCheck);
	}
}
