/*
 * Sets up the gameplay scene for the static mission, level and gun selection: player rotation, the
 * active level objects, the objective briefing text and sprite, and the objective camera. Awake
 * starts a coroutine that resumes after Start has found AutoTyping. Its second wait gives the
 * level's LevelContol time to register the camera offset it reads. While lerpCheck is set, Update
 * flies the objective camera toward the player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelManager : MonoBehaviour
{
	public Transform MainCamera;
	public bool istestMood;
	public int TestMission;
	public int testLevel;

	public Missions [] mission;
	public static int SelectedLevel = 0;
	public static int selectedMission = 0;
	public GameObject [] Guns;
	public static int selectedGun;

	public GameObject levelObjectiveSpriteMain;
	public AutoTyping autoTyping;

	public Text objectiveTitle;
	public Transform objectiveCamera;
	public Transform mainTargetEnemy;
	public GameObject levelLoadFadeObj;

	public GameObject weaponCamera;
	private float x;
	private float y;
	private float z;


	public Transform mainPlayer;
	[System.NonSerialized]
	public Transform playerPositionMain;
	public bool lerpCheck;

	void Awake()
	{
		print ("calling2222222222222222  " + LevelManager.SelectedLevel);
		if (istestMood)
		{
			// Test mode takes 1-based inspector numbers, so test level 3 of test mission 1 selects
			// indices 2 and 0.
			LevelManager.SelectedLevel = testLevel - 1;
			selectedMission = TestMission-1;

		}

		for (int i = 0; i < mission.Length; i++)
		{
			if (i == selectedMission)
			{
				for (int j = 0; j < mission[i].set_Rot.Length; j++)
				{
					if (j == LevelManager.SelectedLevel)
					{
						mainPlayer.rotation = mission[i].set_Rot[j].localRotation;
					}
				}
			}
		}
		StartCoroutine(ObjectiveCamPlusInitializing());
	}
		// Use this for initialization
	void Start ()
	{
		autoTyping = FindObjectOfType<AutoTyping>();
		Singleton<GameController>.Instance.L_Manager = this;


	}	
	IEnumerator ObjectiveCamPlusInitializing()
	{
		// A zero wait still suspends until a later frame, so Start has assigned autoTyping and
		// registered this manager before the briefing fields are filled.
		yield return new WaitForSeconds(0.0f);
		for (int i = 0; i < mission.Length; i++)
		{
			if (i == selectedMission)
			{
				mission[i].currentMission.SetActive(true);
				print ("calling0000000000000  " + LevelManager.SelectedLevel);
				for (int j = 0; j < mission[i].Level.Length; j++)
				{
					if (j == LevelManager.SelectedLevel)
					{
						print ("calling1111111111  " + LevelManager.SelectedLevel);
						autoTyping.MyString = mission[i].levelObjectiveText[j];
						levelObjectiveSpriteMain.GetComponent<Image>().sprite = mission[i].levelObjectiveSprite[j];
						mission[i].Level[j].SetActive(true);
						objectiveTitle.text = mission[i].titles[j];
						mission[i].objectiveObjects[j].SetActive(true);
						// The camera code below and Update aim at this target, so it is set only
						// when the selected level index exists.
						mainTargetEnemy = mission[i].TargetEnemy[j];
					}
				}
			}
		}
		
		//---------------for gun selection--------------------
		for (int i = 0; i < Guns.Length; i++)
		{
			if (i == selectedGun)
			{
				Guns[i].SetActive(true);
			}
			else
			{
				Guns[i].SetActive(false);
			}
		}
		// By this point the level's LevelContol has registered itself, so its camX, camY and camZ
		// offset can be read.
		yield return new WaitForSeconds(0.1f);		
		x = Singleton<GameController>.Instance.levelControl.camX;
		y =	Singleton<GameController>.Instance.levelControl.camY;
		z = Singleton<GameController>.Instance.levelControl.camZ;
		weaponCamera.SetActive(false);
		objectiveCamera.gameObject.SetActive(true);
		objectiveCamera.position = new Vector3(mainTargetEnemy.position.x + x, mainTargetEnemy.position.y + y, mainTargetEnemy.position.z + z);
	}

	// Update is called once per frame
	void Update ()
	{
		objectiveCamera.LookAt(mainTargetEnemy);
		if (lerpCheck)
		{
			// Dividing by the remaining distance makes the step a constant 15 units per second: at
			// distance 30 with deltaTime 0.02, t is 0.01 and the camera moves 0.3 units.
			objectiveCamera.position = Vector3.Lerp(objectiveCamera.position, playerPositionMain.position, 15 * Time.deltaTime / Vector3.Distance(objectiveCamera.position, playerPositionMain.position));
		}
	}// Update End

	public void NextLevel (int LevelNbr)
	{
		// The static level index survives the scene reload, and Awake of the new instance applies
		// it.
		LevelManager.SelectedLevel = LevelNbr;
		Application.LoadLevel("Gameplay");

	}
}

[System.Serializable]
public class Missions
{
	public GameObject currentMission;
	public GameObject [] Level;

	public GameObject [] levelObjects;
	public GameObject [] objectiveObjects;

	public Sprite [] levelObjectiveSprite;
	public string [] levelObjectiveText;

	public string [] titles;
	public Transform [] TargetEnemy;
	public string[] levelHintText;
	public Transform [] set_Rot;
}
