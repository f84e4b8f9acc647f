using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void M1_MenuStartShowsSavedGoldScoreProgressAndGuns()
	{
		PlayerPrefs.SetFloat("TotalGold", 1200);
		PlayerPrefs.SetFloat("TotalScore", 5000);
		PlayerPrefs.SetInt("MissionUnlock", 1);
		PlayerPrefs.SetInt("ObjectiveUnlock[0]", 19);
		PlayerPrefs.SetInt("ObjectiveUnlock[1]", 3);
		PlayerPrefs.SetString("Gun_2_Purchased", "Gun_2_Purchased");
		Time.timeScale = 0;
		Scenes.Start();

		MainMenu_Controller menu = Game.MM_Controller;
		Assert.Equal("1200", TextOf("goldText"));
		Assert.Equal("5000", TextOf("scoreText"));
		Assert.False(menu.missionLock[1].activeSelf);
		Assert.True(menu.missionLock[2].activeSelf);
		Assert.False(menu.ObjectiveLock0[19].activeSelf);
		Assert.False(menu.ObjectiveLock1[3].activeSelf);
		Assert.True(menu.ObjectiveLock1[4].activeSelf);
		Assert.True(menu.GunSelect_2_Button.activeSelf);
		Assert.False(menu.GunPurchase_2_Button.activeSelf);
		Assert.True(menu.GunPurchase_1_Button.activeSelf);
		Assert.Contains("AdsManager ShowBanner", output.ToString());
		Assert.True(Game.soundControl.mainMenuMusicManager.isPlaying);
		Assert.Equal("homeMusic", Game.soundControl.mainMenuMusicManager.clip.name);
		Assert.Equal(1, Time.timeScale);
	}
}
