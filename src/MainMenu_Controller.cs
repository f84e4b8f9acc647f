/*
 * Runs the main menu scene. Start registers this instance with the shared GameController, loads
 * saved gold, score, mission progress and gun purchases from PlayerPrefs, and sets the lock
 * overlays and store buttons to match. UI buttons then call ButtonPress with a name string, or the
 * index-based methods, to switch panels, music and selections. Gold spending and the
 * rewarded-video bonus both change totalGameGold, save it to the TotalGold key, read it back and
 * refresh goldText, so the field, the saved value and the label stay equal. objectiveUnlock is
 * only allocated by UnlockMissionPlusObjectives, so that must run before MissionSelectionPress.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class MainMenu_Controller : MonoBehaviour
{
	/// <summary>
	/// The main menu UI
	/// </summary>
	public GameObject mainMenu;
	public GameObject store;
	public GameObject guns;
	public GameObject gold;
	public GameObject missions;
	public GameObject exit;
	public GameObject moreGames;
	public GameObject setting;
	/// <summary>
	/// The snipers 3D view.
	/// </summary>
	public GameObject snipers3D;
	public Text goldText;
	public Text scoreText;
	/// <summary>
	/// Guns3D, health and lockGun are indexed together by gun number, and GunsSelectionPress loops
	/// over Guns3D's length, so health and lockGun need at least that many entries.
	/// </summary>
	public GameObject[] Guns3D;
	public GameObject[] health;
	public GameObject[] lockGun;
	/// <summary>
	/// The gold 3D objects.
	/// </summary>

	public GameObject[] gold3D;
	/// <summary>
	/// Paired index for index with gold3D in GoldSelectionPress, so it needs at least as many
	/// entries as gold3D.
	/// </summary>
	public GameObject[] goldPack;
	/// <summary>
	/// For guns 1 to 4, buying a gun hides its Purchase button and shows its Select button, both
	/// here and when GunsPurchasedSave restores state at Start.
	/// </summary>
	public GameObject GunPurchase_0_Button;
	public GameObject GunPurchase_1_Button;
	public GameObject GunPurchase_2_Button;
	public GameObject GunPurchase_3_Button;
	public GameObject GunPurchase_4_Button;
	public GameObject GunSelect_0_Button;
	public GameObject GunSelect_1_Button;
	public GameObject GunSelect_2_Button;
	public GameObject GunSelect_3_Button;
	public GameObject GunSelect_4_Button;

	//mission UI
	public GameObject[] missionObjective;
	public GameObject[] Missions;
	/// <summary>
	/// Lock overlays for the objectives of missions 0, 1 and 2; entry j is hidden when j is at most
	/// that mission's objectiveUnlock value.
	/// </summary>
	public GameObject[] ObjectiveLock0;
	public GameObject[] ObjectiveLock1;
	public GameObject[] ObjectiveLock2;

	public GameObject[] missionLock;
	/// <summary>
	/// Static, so they stay readable from other code after this menu has loaded;
	/// UnlockMissionPlusObjectives refills both from PlayerPrefs, and objectiveUnlock is null until
	/// it runs.
	/// </summary>
	public static int missionUnlock;
	public static int[] objectiveUnlock;

	public GameObject loadingBar;
	public Image filler;


	/// <summary>
	/// A single reused reference that MissionSelectionPress points at each mission's Animator in
	/// turn.
	/// </summary>
	Animator Anim_Missions;

	/// <summary>
	/// The total game gold.
	/// </summary>
	float totalGameGold;
	/// <summary>
	/// The total game score.
	/// </summary>
	float totalGameScore;

	/// <summary>
	/// The pop up text.
	/// </summary>
	public GameObject PopUpText;

	void Start ()
	{
		// Registers this menu on the shared GameController before anything else in Start runs.
		Singleton<GameController>.Instance.MM_Controller = this;
		// Started first, but it acts only after its 0.05 s wait, by which time the rest of Start
		// has set the gold text, the locks and the purchase buttons.
		StartCoroutine(nextlevelSelelctionActive());
		// Gold and score read as 0 when their keys have never been saved.
		totalGameGold = PlayerPrefs.GetFloat("TotalGold");
		goldText.text = totalGameGold.ToString();
		totalGameScore = PlayerPrefs.GetFloat("TotalScore");
		scoreText.text = totalGameScore.ToString();
		// Allocates objectiveUnlock, which MissionSelectionPress indexes.
		UnlockMissionPlusObjectives();
		GunsPurchasedSave();

		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowBanner();
		}
		// Restores normal game speed, whatever timeScale the previous scene left.
		Time.timeScale = 1;


	}

	/// <summary>
	/// Opens the store after a short delay when coming back for the next level.
	/// </summary>
	/// <returns>The next level selelction active.</returns>
	private IEnumerator nextlevelSelelctionActive()
	{
		yield return new WaitForSeconds(0.05f);

		// One-shot flag: it is cleared after the store opens, so the store is not forced open
		// again unless something sets the flag anew.
		if (GameSceneController.nextLevelCheck)
		{
			ButtonPress("Store");
			GameSceneController.nextLevelCheck = false;
		}
	}

	void Update()
	{

		// While the loading bar shows, its fill rises to full in about 2 s; once it passes 0.8 the
		// gameplay scene loads. This check runs every frame, so it repeats until the load takes over.
		if (loadingBar.activeSelf)
		{
			filler.fillAmount += Time.deltaTime / 2;
		}
		if (filler.fillAmount > 0.8f)
		{

			Application.LoadLevel("Gameplay");
		}
	}

	/// <summary>
	/// Dispatches on the exact button name string; a name that matches no case only plays the click
	/// sound. Most cases hide the other panels so that one screen shows at a time, and some also
	/// swap the menu music clip.
	/// </summary>
	public void ButtonPress(string name)
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}
		switch (name)
		{
		case "Play":
			// Play works in two steps: from the mission panel it shows the loading bar, which
			// Update turns into a scene load, and hides the banner; from anywhere else it first
			// opens the mission panel.
			if (missions.activeInHierarchy)
			{
				loadingBar.SetActive(true);
				mainMenu.SetActive(false);
				if (AdsManager.Instance)
				{
					AdsManager.Instance.HideBanner();
				}
			}
			else
			{
				missions.SetActive(true);
				mainMenu.SetActive(false);
				store.SetActive(false);
				snipers3D.SetActive(false);
			}
			break;
		case "Home":
			// The clip is assigned even when music is off, so a later MusicOn, through
			// SoundControl.Update, plays the track for the current screen.
			Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.clip = Singleton<GameController>.Instance.soundControl.homeMusic;
			if (SoundControl.isMusicOn())
			{
				Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.Play();
			}
			mainMenu.SetActive(true);
			store.SetActive(false);
			snipers3D.SetActive(false);
			missions.SetActive(false);
			setting.SetActive(false);
			break;
		case "Store":
			// The guard stops a second Store press, or the delayed call from
			// nextlevelSelelctionActive while the store is already open, from restarting the store
			// music.
			if (!store.activeInHierarchy)
			{
				Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.clip = Singleton<GameController>.Instance.soundControl.storeMusic;
				if (SoundControl.isMusicOn())
				{
					Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.Play();
				}
				mainMenu.SetActive(false);
				store.SetActive(true);
				snipers3D.SetActive(true);
				missions.SetActive(false);
				// The store always opens on its guns tab with the sniper 3D view; the Gold case
				// switches to the gold tab and hides that view.
				guns.SetActive(true);
				gold.SetActive(false);
				setting.SetActive(false);
			}
			break;
		case "Mission":
			Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.clip = Singleton<GameController>.Instance.soundControl.missionSelectionMusic;
			if (SoundControl.isMusicOn())
			{
				Singleton<GameController>.Instance.soundControl.mainMenuMusicManager.Play();
			}
			mainMenu.SetActive(false);
			store.SetActive(false);
			snipers3D.SetActive(false);
			missions.SetActive(true);
			setting.SetActive(false);
			break;
		case "Guns":
			guns.SetActive(true);
			snipers3D.SetActive(true);
			gold.SetActive(false);
			break;
		case "Gold":
			guns.SetActive(false);
			snipers3D.SetActive(false);
			gold.SetActive(true);
			break;
		// YesExit and NoExit answer the exit dialog that BackPress opens.
		case "YesExit":
			Application.Quit();
			break;
		case "NoExit":
			exit.SetActive(false);
			mainMenu.SetActive(true);
			break;
		case "MoreGames":
			moreGames.SetActive(true);
			break;
		case "MoreGamesBack":
			moreGames.SetActive(false);
			break;
		case "Share":
			break;
		case "RateUs":
			// Opens the app's store listing, built from its own bundle identifier.
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
			break;
		case "Setting":
			setting.SetActive(true);
			store.SetActive(false);
			snipers3D.SetActive(false);
			if (AdsManager.Instance)
			{
				AdsManager.Instance.OnSettings();
			}
			break;
		case "SettingBack":
			setting.SetActive(false);
			break;
		}
	}



	/// <summary>
	/// Backs the press.
	/// </summary>
	public void BackPress()
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}
		// Closes the settings, mission and store panels and the 3D view, then shows the exit
		// confirmation; the main menu panel is left as it is.
		setting.SetActive(false);
		exit.SetActive(true);
		snipers3D.SetActive(false);
		missions.SetActive(false);
		store.SetActive(false);
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnExit();
		}
	}

	public void GunsSelectionPress(int nbr)
	{
		// Shows only the model and health display at index nbr, and sets each gun's lock from
		// whether its Gun_i_Purchased key exists. For example, nbr 2 with only gun 1 bought shows
		// model 2, hides lock 1 and shows locks 3 and 4.
		for (int i = 0; i < Guns3D.Length; i++)
		{
			// This runs on every pass, so when there is more than one gun, lock 0 ends hidden even
			// if the i == 0 pass below showed it.
			lockGun[0].SetActive(false);
			if (i == nbr)
			{
				Guns3D[i].SetActive(true);
				health[i].SetActive(true);
			}
			else
			{
				Guns3D[i].SetActive(false);
				health[i].SetActive(false);
			}
			// Purchase state is kept only as whether the key exists; the saved string is never
			// read.
			if (PlayerPrefs.HasKey("Gun_" + i + "_Purchased"))
			{
				lockGun[i].SetActive(false);
			}
			else
			{
				lockGun[i].SetActive(true);
			}
		}
	}

	public void GoldSelectionPress(int nbr)
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}
		for (int i = 0; i < gold3D.Length; i++)
		{

			if (i == nbr)
			{
				gold3D[i].SetActive(true);
				goldPack[i].SetActive(true);
			}
			else
			{
				gold3D[i].SetActive(false);
				goldPack[i].SetActive(false);
			}
		}
	}

	public void MissionSelectionPress(int nbr)
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}

		// Selects mission nbr: its objective panel shows, its Animator gets Scale_Back true while
		// the others get false, and LevelManager records nbr and that mission's unlocked objective
		// as the selected level. Missions needs at least missionObjective's length, and
		// objectiveUnlock holds only three entries.
		for (int i = 0; i < missionObjective.Length; i++)
		{
			if (i == nbr)
			{
				missionObjective[i].SetActive(true);
				LevelManager.selectedMission = nbr;
				Anim_Missions = Missions[i].GetComponent<Animator>();
				Anim_Missions.SetBool("Scale_Back", true);

				LevelManager.SelectedLevel = objectiveUnlock[i];
			}
			else
			{
				missionObjective[i].SetActive(false);
				Anim_Missions = Missions[i].GetComponent<Animator>();

				Anim_Missions.SetBool("Scale_Back", false);
			}
		}
	}

	public void LeveL(int nbr)
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}
		// Replaces the level that MissionSelectionPress chose from objectiveUnlock.
		LevelManager.SelectedLevel = nbr;
		print(LevelManager.SelectedLevel + "seleltedlevel");
	}

	public void Selectgun(int nbr)
	{
		if (SoundControl.isSoundOn())
		{
			Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.buttonClickSound);
		}
		// Records the chosen gun index on LevelManager.
		LevelManager.selectedGun = nbr;
	}

	public void UnlockMissionPlusObjectives()
	{
		// A new three-slot array on each call, one slot per mission; keys that are missing leave
		// 0, and MissionUnlock also reads as 0, so a new player has mission 0 with objective 0
		// open.
		objectiveUnlock = new int[3];

		missionUnlock = PlayerPrefs.GetInt("MissionUnlock");

		if (PlayerPrefs.HasKey("ObjectiveUnlock[0]"))
		{
			objectiveUnlock[0] = PlayerPrefs.GetInt("ObjectiveUnlock[0]", 0);
		}
		else
		{
			objectiveUnlock[0] = 0;
		}
		if (PlayerPrefs.HasKey("ObjectiveUnlock[1]"))
		{
			objectiveUnlock[1] = PlayerPrefs.GetInt("ObjectiveUnlock[1]", 0);
		}
		else
		{
			objectiveUnlock[1] = 0;
		}
		if (PlayerPrefs.HasKey("ObjectiveUnlock[2]"))
		{
			objectiveUnlock[2] = PlayerPrefs.GetInt("ObjectiveUnlock[2]", 0);
		}
		else
		{
			objectiveUnlock[2] = 0;
		}

		// Missions with an index up to missionUnlock are open. For example, missionUnlock 1 with
		// three locks hides locks 0 and 1 and shows lock 2. In each open mission, objective lock j
		// hides when j is at most that mission's objectiveUnlock, so a value of 2 opens objectives
		// 0 to 2.
		for (int i = 0; i < missionLock.Length; i++)
		{

			if (i <= missionUnlock)
			{
				missionLock[i].SetActive(false);

				if (i == 0)
				{
					for (int j = 0; j < ObjectiveLock0.Length; j++)
					{
						if (j <= objectiveUnlock[0])
						{

							ObjectiveLock0[j].SetActive(false);
							// Only mission 0 writes SelectedLevel here, so it defaults to
							// objectiveUnlock[0] until a mission or level is pressed.
							LevelManager.SelectedLevel = objectiveUnlock[0];
						}
						else
						{
							ObjectiveLock0[j].SetActive(true);
						}
					}
				}
				else if (i == 1)
				{
					for (int j = 0; j < ObjectiveLock1.Length; j++)
					{
						if (j <= objectiveUnlock[1])
						{

							ObjectiveLock1[j].SetActive(false);

						}
						else
						{
							ObjectiveLock1[j].SetActive(true);

						}
					}

				}
				else if (i == 2)
				{
					for (int j = 0; j < ObjectiveLock2.Length; j++)
					{
						if (j <= objectiveUnlock[2])
						{

							ObjectiveLock2[j].SetActive(false);

						}
						else
						{
							ObjectiveLock2[j].SetActive(true);

						}
					}

				}

			}
			else
			{
				missionLock[i].SetActive(true);
			}
		}

	}

	// Gold Pruchase
	public void PurcharedGunWithGold(int purchasedNbr)
	{

		// Prices are fixed per gun: 300, 700, 1100 and 1500 for guns 1 to 4, and any other number
		// does nothing. A purchase subtracts the price, saves the result and reads it back; for
		// example, 1000 gold buying gun 2 leaves 300 shown and stored.
		if (purchasedNbr == 1)
		{
			if (totalGameGold >= 300f)
			{
				if (SoundControl.isSoundOn())
				{
					Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.PurchaseSound);
				}
				GunPurchase_1_Button.SetActive(false);
				GunSelect_1_Button.SetActive(true);
				lockGun[1].SetActive(false);

				var GoldPost = totalGameGold - 300.0f;
				PlayerPrefs.SetFloat("TotalGold", GoldPost);
				totalGameGold = PlayerPrefs.GetFloat("TotalGold");
				goldText.text = totalGameGold.ToString();
				// In this branch the pop-up text is set to the success message and stays shown,
				// with no timed hide.
				PopUpText.GetComponent<Text>().text = "YOUR PURCHASED IS DONE";
				PopUpText.SetActive(true);
				PlayerPrefs.SetString("Gun_1_Purchased", "Gun_1_Purchased");
			}
			else
			{
				// With too little gold, the pop-up shows whatever text it currently holds, and
				// PopupTextFalse hides it after 2 s.
				PopUpText.SetActive(true);
				StartCoroutine(PopupTextFalse());
			}
		}
		else if (purchasedNbr == 2)
		{
			if (totalGameGold >= 700f)
			{
				if (SoundControl.isSoundOn())
				{
					Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.PurchaseSound);
				}
				GunPurchase_2_Button.SetActive(false);
				GunSelect_2_Button.SetActive(true);
				lockGun[2].SetActive(false);
				var GoldPost = totalGameGold - 700.0f;
				PlayerPrefs.SetFloat("TotalGold", GoldPost);
				totalGameGold = PlayerPrefs.GetFloat("TotalGold");
				goldText.text = totalGameGold.ToString();
				PlayerPrefs.SetString("Gun_2_Purchased", "Gun_2_Purchased");
			}
			else
			{
				PopUpText.SetActive(true);
				StartCoroutine(PopupTextFalse());
			}
		}
		else if (purchasedNbr == 3)
		{
			if (totalGameGold >= 1100f)
			{
				if (SoundControl.isSoundOn())
				{
					Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.PurchaseSound);
				}
				GunPurchase_3_Button.SetActive(false);
				GunSelect_3_Button.SetActive(true);
				lockGun[3].SetActive(false);
				var GoldPost = totalGameGold - 1100.0f;
				PlayerPrefs.SetFloat("TotalGold", GoldPost);
				totalGameGold = PlayerPrefs.GetFloat("TotalGold");
				goldText.text = totalGameGold.ToString();
				PlayerPrefs.SetString("Gun_3_Purchased", "Gun_3_Purchased");

			}
			else
			{
				PopUpText.SetActive(true);
				StartCoroutine(PopupTextFalse());
			}
		}
		else if (purchasedNbr == 4)
		{
			if (totalGameGold >= 1500f)
			{
				if (SoundControl.isSoundOn())
				{
					Singleton<GameController>.Instance.soundControl.mainMenuSoundManager.PlayOneShot(Singleton<GameController>.Instance.soundControl.PurchaseSound);
				}
				GunPurchase_4_Button.SetActive(false);
				GunSelect_4_Button.SetActive(true);
				lockGun[4].SetActive(false);
				var GoldPost = totalGameGold - 1500.0f;
				PlayerPrefs.SetFloat("TotalGold", GoldPost);
				totalGameGold = PlayerPrefs.GetFloat("TotalGold");
				goldText.text = totalGameGold.ToString();
				PlayerPrefs.SetString("Gun_4_Purchased", "Gun_4_Purchased");
			}
			else
			{
				PopUpText.SetActive(true);
				StartCoroutine(PopupTextFalse());
			}
		}
	}
	/// <summary>
	/// Guns the purchased save.
	/// </summary>
	private void GunsPurchasedSave()
	{
		// Rebuilds the buttons and locks for guns 1 to 4 from the saved Gun_n_Purchased keys,
		// matching the state a gold purchase leaves.
		if (PlayerPrefs.HasKey("Gun_1_Purchased"))
		{
			GunPurchase_1_Button.SetActive(false);
			GunSelect_1_Button.SetActive(true);
			lockGun[1].SetActive(false);
		}
		else
		{
			GunPurchase_1_Button.SetActive(true);
			GunSelect_1_Button.SetActive(false);
			lockGun[1].SetActive(true);
		}
		if (PlayerPrefs.HasKey("Gun_2_Purchased"))
		{
			GunPurchase_2_Button.SetActive(false);
			GunSelect_2_Button.SetActive(true);
			lockGun[2].SetActive(false);
		}
		else
		{
			GunPurchase_2_Button.SetActive(true);
			GunSelect_2_Button.SetActive(false);
			lockGun[2].SetActive(true);
		}
		if (PlayerPrefs.HasKey("Gun_3_Purchased"))
		{
			GunPurchase_3_Button.SetActive(false);
			GunSelect_3_Button.SetActive(true);
			lockGun[3].SetActive(false);
		}
		else
		{
			GunPurchase_3_Button.SetActive(true);
			GunSelect_3_Button.SetActive(false);
			lockGun[3].SetActive(true);
		}
		if (PlayerPrefs.HasKey("Gun_4_Purchased"))
		{
			GunPurchase_4_Button.SetActive(false);
			GunSelect_4_Button.SetActive(true);
			lockGun[4].SetActive(false);
		}
		else
		{
			GunPurchase_4_Button.SetActive(true);
			GunSelect_4_Button.SetActive(false);
			lockGun[4].SetActive(true);
		}
	}
	/// <summary>
	/// Hides the pop-up 2 s after it starts; overlapping runs each hide it at their own time.
	/// </summary>
	IEnumerator PopupTextFalse()
	{
		yield return new WaitForSeconds(2.0f);
		PopUpText.SetActive(false);
	}


	/// <summary>
	/// Rewardeds the vedio gold.
	/// </summary>
	public void RewardedVedioGold()
	{
		if (AdsManager.Instance)
		{
			// Each call adds one subscription, and each callback removes one before acting.
			AdsManager.Instance.OnRewardedVideoCallBack += AdsManager_Instance_OnRewardedVideoCallBack;
			AdsManager.Instance.ShowRewardedVideo(150, "GoldPurchased");
		}
	}

	void AdsManager_Instance_OnRewardedVideoCallBack(int _valueOfReward, string _rewardAmountType)
	{

		AdsManager.Instance.OnRewardedVideoCallBack -= AdsManager_Instance_OnRewardedVideoCallBack;
		// Only the GoldPurchased reward type adds gold: a fixed 150 is added, saved and read back,
		// so 40 becomes 190.
		if (_rewardAmountType.Equals("GoldPurchased"))
		{
			float GoldPost = totalGameGold + 150.0f;
			PlayerPrefs.SetFloat("TotalGold", GoldPost);
			totalGameGold = PlayerPrefs.GetFloat("TotalGold");
			goldText.text = totalGameGold.ToString();
		}
	}

	/// <summary>
	/// Raises the purchasing item event.
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	/// <param name="productID">Product I.</param>
	private void OnPurchasingItem(bool isSuccess, string productID)
	{
		// On success, product ids gun_1 to gun_4 unlock the matching gun's buttons and lock in the
		// UI only; unlike PurcharedGunWithGold, this writes no Gun_n_Purchased key. Other ids and
		// failures are only logged.
		if (isSuccess)
		{
			if (productID == "gun_1")
			{
				GunPurchase_1_Button.SetActive(false);
				GunSelect_1_Button.SetActive(true);
				lockGun[1].SetActive(false);
			}
			else
				if (productID == "gun_2")
			{
				GunPurchase_2_Button.SetActive(false);
				GunSelect_2_Button.SetActive(true);
				lockGun[2].SetActive(false);
			}
			else
				if (productID == "gun_3")
			{
				GunPurchase_3_Button.SetActive(false);
				GunSelect_3_Button.SetActive(true);
				lockGun[3].SetActive(false);
			}
			else
				if (productID == "gun_4")
			{
				GunPurchase_4_Button.SetActive(false);
				GunSelect_4_Button.SetActive(true);
				lockGun[4].SetActive(false);
			}
		}
		print("Product ID: " + productID + " Status: " + isSuccess);
	}
}
