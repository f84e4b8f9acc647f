/*
 * Runs the gameplay scene's flow around the level: level start after the objective briefing,
 * pause, failure, completion and the buttons on those panels. Other code sets the public
 * isLevelFailed or isLevelComplete flags, and Update turns each flag into a one-time coroutine
 * that shows the matching panel and plays its music. Each coroutine then notifies the ad manager
 * and freezes time. Completion also adds the level's gold and score to totals in PlayerPrefs and
 * advances the stored unlock progress. Most per-level data is read through
 * Singleton<GameController>, where this controller also registers itself in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour
{
	public GameObject LevelFailedDia;
	public GameObject levelComplete;

	public bool isLevelFailed;
	public bool isLevelComplete;

	public float totalGold;
	public float totalScore;
	public Text goldText;
	public Text scoreText;
	public Text headShotText;
	private float CurrnetEarnGold;
	private float CurrnetEarnScore;
	public GameObject PauseDia;

	public static bool nextLevelCheck;
	public GameObject ObjectiveDia;
	public GameObject UIHud;
	public GameObject minimap;
	public GameObject levelLoadFadeObj;// this object contains the levelLoadFadeScript
	public GameObject levelObjects;
	public Text levelfainedHintDetail;
	public Text pauseHintDetail;

	public AutoTyping autoTyping;

	public AudioSource GameplayMusic;
	public AudioSource gamePlaySounds;
	public AudioClip buttonPressSound;
	public AudioClip typingSound;
	public AudioClip levelCompleteMusic;
	public AudioClip LevelFailedMusic;

	int ramdonCheck = 0;
	int once =0;
	int once1 = 0;
	private int score = 0;
    // Use this for initialization
    void Start()
	{

		// Registers this controller so LevelContol's countdown can reach isLevelFailed through the
		// singleton.
		Singleton<GameController>.Instance.GS_Controller = this;
		if (SoundControl.isMusicOn())
		{
			GameplayMusic.Play();
		}
		else
		{
			GameplayMusic.Stop();
		}

		if(AdsManager.Instance)
		{
			AdsManager.Instance.HideBanner();
		}
	}

	void Update()
	{
		// The flags act as one-shot triggers: clearing each right after starting its coroutine
		// keeps the panel from being re-shown every frame.
		if (isLevelFailed || isLevelComplete)
		{
			if (isLevelFailed)
			{
				LevelFailed(0.0f);
				isLevelFailed = false;
			}
			if (isLevelComplete)
			{
				StartCoroutine(LevelCompleted());
				isLevelComplete = false;
			}
		}
    }// Update End

    public Slider fovSlider;
    public Text SliderText;
    public void ZoomFOVSlider()
    {
        // The slider value goes straight to the weapon's zoom field, and the label shows it
        // rounded, for example 3.6 displays as "X 4.00".
        Singleton<GameController>.Instance.weaponBehave.zoomFOV = fovSlider.value;
        SliderText.text = "X " + Mathf.Round(fovSlider.value) + ".00";
    }    

	public void LevelFailed(float sec)
	{
		StartCoroutine(LevelFailedIE(sec));
	}

	IEnumerator LevelFailedIE(float sec)
	{
		yield return new WaitForSeconds(sec);
		LevelFailedDia.SetActive(true);
		if (SoundControl.isMusicOn())
		{
			GameplayMusic.PlayOneShot(LevelFailedMusic);
		}

		// The nested loops only select mission[selectedMission].levelHintText[SelectedLevel]; if
		// either index is out of range, the hint text is left unchanged.
		for (int i = 0; i < Singleton<GameController>.Instance.L_Manager.mission.Length; i++)
		{
			if (i == LevelManager.selectedMission)
			{
				for (int j = 0; j < Singleton<GameController>.Instance.L_Manager.mission[i].Level.Length; j++)
				{
					if (j == LevelManager.SelectedLevel)
					{
						// The static innocent flag takes priority over the level hint and is reset
						// here, so the message appears for this failure only.
						if (RoumerWalk.isInnoscent)
						{
							levelfainedHintDetail.text = "Oh thats innocent...! Don't shot Innocent, Kill the Terrorists";
							RoumerWalk.isInnoscent = false;
						}
						else
						{
							levelfainedHintDetail.text = Singleton<GameController>.Instance.L_Manager.mission[i].levelHintText[j];
						}
					}
				}
			}
		}
		
		// The wait must come before timeScale is set to 0, because WaitForSeconds runs on scaled
		// time and would never finish once time is frozen.
		yield return new WaitForSeconds(1.5f);

		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnGameFail();
		}

		Time.timeScale = 0;
	}

	IEnumerator LevelCompleted()
	{
		yield return new WaitForSeconds(3.0f);


		levelComplete.SetActive(true);
		if (SoundControl.isMusicOn())
		{
			GameplayMusic.PlayOneShot(levelCompleteMusic);
			GameplayMusic.Play();
		}
		yield return new WaitForSeconds(0.2f);
		// By this point the level's LevelContol has registered itself in the singleton, and its
		// levelGold and levelScore are shown as earned.
		goldText.text = (Singleton<GameController>.Instance.levelControl.levelGold).ToString();
		scoreText.text = (Singleton<GameController>.Instance.levelControl.levelScore).ToString();

		// GetFloat returns 0 when the key is missing, so the first completion stores just this
		// level's amounts.
		totalGold = PlayerPrefs.GetFloat("TotalGold") + Singleton<GameController>.Instance.levelControl.levelGold;
		PlayerPrefs.SetFloat("TotalGold", totalGold);

		totalScore = PlayerPrefs.GetFloat("TotalScore") + Singleton<GameController>.Instance.levelControl.levelScore;
		PlayerPrefs.SetFloat("TotalScore", totalScore);

		// Progress moves on only when the level just cleared is the stored unlock marker of the
		// selected mission, and that mission is the newest unlocked, so replaying an earlier level
		// or mission does not unlock anything.
		if (LevelManager.selectedMission == MainMenu_Controller.missionUnlock && LevelManager.SelectedLevel == PlayerPrefs.GetInt("ObjectiveUnlock[" + LevelManager.selectedMission + "]"))
		{
			// Normal case: objectiveUnlock[0] of 5 becomes 6 and is saved. At 19 the branch below
			// handles the end of the first mission. Example: at 19 with missionUnlock 0, the [1]
			// check fails because missionUnlock is not 1. If [1] is not yet 9, the "once" block
			// raises missionUnlock to 1 the first time only.
			if (MainMenu_Controller.objectiveUnlock[0] < 19)
			{
				MainMenu_Controller.objectiveUnlock[0]++;
				PlayerPrefs.SetInt("ObjectiveUnlock[0]", MainMenu_Controller.objectiveUnlock[0]);

			}
			else if (MainMenu_Controller.objectiveUnlock[0] == 19)
			{ 
				if (MainMenu_Controller.objectiveUnlock[1] < 9 && MainMenu_Controller.missionUnlock == 1)
				{
					MainMenu_Controller.objectiveUnlock[1]++;
					PlayerPrefs.SetInt("ObjectiveUnlock[1]", MainMenu_Controller.objectiveUnlock[1]);
					
				}
				else if (MainMenu_Controller.objectiveUnlock[1] == 9)
				{
					if (MainMenu_Controller.objectiveUnlock[2] < 5 && MainMenu_Controller.missionUnlock == 2)
					{
						MainMenu_Controller.objectiveUnlock[2]++;
						PlayerPrefs.SetInt("ObjectiveUnlock[2]", MainMenu_Controller.objectiveUnlock[2]);
						
					}
					
					// once1 and once are persisted flags, so each mission bump below happens a
					// single time across sessions, even when this branch is reached again.
					if (PlayerPrefs.HasKey("once1"))
					{
						once1 = PlayerPrefs.GetInt("once1",0);
					}
					else
					{
						once1 = 0;
					}

					if (once1 == 0)
					{
						MainMenu_Controller.missionUnlock++;
						PlayerPrefs.SetInt("MissionUnlock", MainMenu_Controller.missionUnlock);
						once1 = 1;
						PlayerPrefs.SetInt("once1",1);
					}
					
				}
				
				
				if(PlayerPrefs.HasKey("once"))
				{
					once = PlayerPrefs.GetInt("once");
				}
				else
				{
					once = 0;
				}

				if (once == 0)
				{
					MainMenu_Controller.missionUnlock++;
					PlayerPrefs.SetInt("MissionUnlock", MainMenu_Controller.missionUnlock);
					once = 1;
					PlayerPrefs.SetInt("once",1);
				}
			}
		}
		yield return new WaitForSeconds(1.2f);


		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnGameComplete();
		}

		// Freezes gameplay behind the completion panel; Home, Replay and Next restore timeScale
		// before loading a scene.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Counts score from its current value to target over one second of scaled time, and assigns
	/// target at the end so rounding in the lerp cannot leave it short.
	/// </summary>
	IEnumerator CountTo(int target)
	{
		int start = score;
		float timer = 0;
		while(timer < 1)
		{
			float progress = timer / 1;
			score = (int)Mathf.Lerp(start, target, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		score = target;
	}


	public void Replay()
	{

		Application.LoadLevel("Gameplay");

	}

	IEnumerator inoscentKill()
	{
		// Gives the innocent-kill sequence three seconds before Update picks up the failure flag.
		yield return new WaitForSeconds(3);
		isLevelFailed =true;
		print("calling innoscent killing finction");
		
	}

	public void innoscentKillLevelFailed()
	{

		StartCoroutine(inoscentKill());

	}

	/// <summary>
	/// name is the string passed by each UI button; an unmatched name only plays the click sound.
	/// </summary>
	public void ButtonPress(string name)
	{
		if (SoundControl.isSoundOn())
		{
			gamePlaySounds.PlayOneShot(buttonPressSound);
		}

		switch (name)
		{
			case "Home":
				// Time must be set back to 1 because these buttons are pressed on panels that
				// froze time.
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
				if(AdsManager.Instance)
				{
					AdsManager.Instance.OnMainMenuButton();
				}

			break;

			case "Replay":
				Time.timeScale = 1;
				Application.LoadLevel("GamePlay");
				
				if (AdsManager.Instance)
				{
					AdsManager.Instance.OnReplayButton();
				}
			break;

			case "Pause":
					PauseDia.SetActive(true);

				if (AdsManager.Instance)
				{
					AdsManager.Instance.OnGamePause();
				}

				// Same lookup as on failure: the pause panel shows the hint for the selected
				// mission and level.
				for (int i = 0; i < Singleton<GameController>.Instance.L_Manager.mission.Length; i++)
				{
					if (i == LevelManager.selectedMission)
					{
						for (int j = 0; j < Singleton<GameController>.Instance.L_Manager.mission[i].Level.Length; j++)
						{
							if (j == LevelManager.SelectedLevel)
							{
							   
								pauseHintDetail.text = Singleton<GameController>.Instance.L_Manager.mission[i].levelHintText[j];
							}
						}
					}
				}

				Time.timeScale = 0;
			break;

			case "Resume":
				PauseDia.SetActive(false);
				Time.timeScale = 1;
			break;


			case "Next":
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
				
				if (AdsManager.Instance)
				{
					AdsManager.Instance.OnMainMenuButton();
				}
				// Static, so the value is still set in the main menu after the scene load.
				nextLevelCheck = true;
			break;

			case "ObjectiveDialogue":
				// Starts the level timer and sets lerpCheck, which makes LevelManager.Update fly
				// the objective camera toward the player while the briefing closes.
				Singleton<GameController>.Instance.levelControl.LevelTimeCountDown();
				Singleton<GameController>.Instance.L_Manager.lerpCheck = true;
				ObjectiveDia.GetComponent<UIElementAnimationController>().enabled = true;
				StartCoroutine(tailCallingofObjects());
			break;


		}
	}

	IEnumerator tailCallingofObjects()
	{
		// Timing: after 0.3 s the objective camera goes full screen, and 2.7 s later, about three
		// seconds after the button press, play begins with the HUD, a fade and the weapon camera.
		yield return new WaitForSeconds(0.3f);

		Singleton<GameController>.Instance.L_Manager.objectiveCamera.GetComponent<Camera>().rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

		yield return new WaitForSeconds(2.7f);

		UIHud.SetActive(true);

		// Stops the camera flight before the objective camera is deactivated.
		Singleton<GameController>.Instance.L_Manager.lerpCheck = false;
		GameObject llf = (GameObject)Instantiate(levelLoadFadeObj);
		llf.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2, true);

		Singleton<GameController>.Instance.L_Manager.weaponCamera.SetActive(true);
		Singleton<GameController>.Instance.L_Manager.objectiveCamera.gameObject.SetActive(false);
		ObjectiveDia.SetActive(false);

		// Leaves only the selected level active. It switches on that level's play objects and
		// hides its objective props, turns off the other levels of the selected mission, and turns
		// off every other mission's root and all of its levels.
		for (int i = 0; i < Singleton<GameController>.Instance.L_Manager.mission.Length; i++)
		{
			if (i == LevelManager.selectedMission)
			{
				for (int j = 0; j < Singleton<GameController>.Instance.L_Manager.mission[i].Level.Length; j++)
				{
					if (j == LevelManager.SelectedLevel)
					{
						Singleton<GameController>.Instance.L_Manager.mission[i].levelObjects[j].SetActive(true);
						Singleton<GameController>.Instance.L_Manager.mission[i].objectiveObjects[j].SetActive(false);
					}
					else
					{
						Singleton<GameController>.Instance.L_Manager.mission[i].Level[j].SetActive(false);
					}

				}
			}
			else
			{
				Singleton<GameController>.Instance.L_Manager.mission[i].currentMission.SetActive(false);
				for (int j = 0; j < Singleton<GameController>.Instance.L_Manager.mission[i].Level.Length; j++)
				{
					Singleton<GameController>.Instance.L_Manager.mission[i].Level[j].SetActive(false);

				}
			}
		}
	}
}
