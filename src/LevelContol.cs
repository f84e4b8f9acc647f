/*
 * Holds one level's runtime state: the player spawn, the gold and score earned, kill counts, the
 * enemy and bystander lists, the objective camera offset and the countdown timer. On Start it
 * places the player and registers itself with the singleton, so the scene controller and
 * LevelManager can read these values. As Killcount rises, LateUpdate unlocks enemy waves in order,
 * and FireAlertRun makes every listed enemy and bystander react to a shot after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelContol : MonoBehaviour
{
    public Transform playerPostion;
    public Transform player;
    public Transform mainPlayer; 
    public float levelGold = 0;
    public float levelScore = 0;
    public GameObject[] enemies;
    public GameObject[] roumer;
    public EnemyWays[] enemyWay;
    public int Killcount;
    public int totalKill;
    private GameObject[] currentEnemies;
    private GameObject[] currentRoumer;
    public float camX;
    public float camY;
    public float camZ;
    public int LevelTime;
    public Text timerText;
    public Vector3 lastCameraPos;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Moves the player to the level's spawn point and publishes the player transform as
        // LevelManager's camera-flight target.
        player.position = playerPostion.position;
        Singleton<GameController>.Instance.L_Manager.playerPositionMain = player;
        Singleton<GameController>.Instance.levelControl = this;
        // The working copies let the reaction loops skip entries whose objects have since been
        // destroyed, because a destroyed Unity object compares equal to null.
        currentEnemies = new GameObject[enemies.Length];
        for (int i = 0; i < enemies.Length; i++)
        {
            currentEnemies[i] = enemies[i];
        }
        currentRoumer = new GameObject[roumer.Length];
        for (int i = 0; i < roumer.Length; i++)
        {
            currentRoumer[i] = roumer[i];
        }
    } //end

    // Update is called once per frame
    void Update()
    {

    } //end of Update

    public void LevelTimeCountDown()
    {
        StartCoroutine(Countdown(LevelTime));
    }

    IEnumerator Countdown(int time)
    {
        // time is decremented before it is shown, so with LevelTime 2 the text reads "00 : 1" and
        // then "00 : 00". After one more second the loop exits and the level fails. Reaching
        // totalKill kills after any tick ends the coroutine instead.
        while (time > 0)
        {
            time--;
            if (time > 0)
            {
                timerText.text = "00 : " + time.ToString();
            }
            else
            {
                timerText.text = "00 : 00";
            }
            yield return new WaitForSeconds(1.0f);
            if (Killcount >= totalKill)
            {
                yield break;
            }
            if (time < 1)
            {
                // Writes the expired value, 0, back to LevelTime on the final tick.
                LevelTime = time;
            }
        }
        // The countdown ends early without failing once the level's last kill is made.
        Singleton<GameController>.Instance.GS_Controller.isLevelFailed = true;
        Debug.Log("Countdown Complete!");
    }//end

    /// <summary>
    /// Both reactions start after the same delay and run independently.
    /// </summary>
    public void FireAlertRun(float sec)
    {
        StartCoroutine(EnemiesRunWhenFire(sec));
        StartCoroutine(RoumerRunWhenFire(sec));
    }

    IEnumerator EnemiesRunWhenFire(float sec)
    {
        yield return new WaitForSeconds(sec);
        for (int i = 0; i < enemies.Length; i++)
        {
            if (currentEnemies[i] != null)
            {
                ShipEnemy se = currentEnemies[i].GetComponent<ShipEnemy>();
                if (se != null)
                {
                    se.GetComponent<Animator>().SetTrigger("Hit_1");
                    // Shooters return fire and every other enemy type runs, and both first play
                    // the hit trigger.
                    if (se.enemy_Type.Equals(type.Shooter))
                    {
                        se.doFire();
                        print("calling alert enemy");
                    }
                    else
                    {
                        se.doRun();
                    }
                }
            }
        }//forloop
    } //end

    void LateUpdate()
    {
		// Waves unlock by cumulative kills. For wave sizes 3, 2 and 4, wave 1 activates at 3
		// kills, wave 2 at 5 and wave 3 at 9. The check runs every frame, so a wave is
		// re-activated for as long as Killcount stays at that total. The fifth wave exists only
		// for SelectedLevel 10 and above, and enemyWay must hold an entry for every branch that is
		// reached.
		if (Killcount == enemyWay [0].ways.Length) 
		{
			for (int i = 0; i < enemyWay [1].ways.Length; i++) 
			{
				enemyWay [1].ways [i].SetActive (true);
			
			}	
		}else if (Killcount == enemyWay [0].ways.Length + enemyWay [1].ways.Length){
			for (int i = 0; i < enemyWay [2].ways.Length; i++) 
			{
				enemyWay [2].ways [i].SetActive (true);

			}
		}else if (Killcount == enemyWay [0].ways.Length + enemyWay [1].ways.Length + enemyWay [2].ways.Length) {
			for (int i = 0; i < enemyWay [3].ways.Length; i++) 
			{
				enemyWay [3].ways [i].SetActive (true);

			}
		}else if (Killcount == enemyWay [0].ways.Length + enemyWay [1].ways.Length + enemyWay [2].ways.Length + enemyWay [3].ways.Length && LevelManager.SelectedLevel>=10) {
			for (int i = 0; i < enemyWay [4].ways.Length; i++) 
			{
				enemyWay [4].ways [i].SetActive (true);

			}
		}
    }//lateupdate

    IEnumerator RoumerRunWhenFire(float sec)
    {
        yield return new WaitForSeconds(sec);
        print("it is calling to run of roumer........................");
        for (int i = 0; i < roumer.Length; i++)
        {
            if (currentRoumer[i] != null)
            {
                RoumerWalk roumerWalker = currentRoumer[i].GetComponent<RoumerWalk>();
                if (roumerWalker != null)
                {
                    roumerWalker.GetComponent<Animator>().SetTrigger("Hit_1");
                    // Every bystander plays the hit trigger, but only Hostage types run.
                    if (roumerWalker.R_Type.Equals(RoumerType.Hostage))
                    {
                        roumerWalker.DoRunRoumer();
                    }
                }
            }
        }//forloop
    } //end
}
[System.Serializable]
public class EnemyWays
{
    public GameObject[] ways;
}
