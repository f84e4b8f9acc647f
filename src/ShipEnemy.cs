using UnityEngine;

public enum type
{
	Shooter,
	Runner
}

/// <summary>
/// An enemy: on the fire alert a shooter fires at the player and a runner runs to its destination;
/// when shot it counts the kill, and the last kill completes the level.
/// </summary>
public class ShipEnemy : MonoBehaviour
{
	public type enemy_Type;
	public Transform destination;

	public void doFire()
	{
		GetComponent<Animator>().SetBool("isFire", true);
		transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
	}

	public void doRun()
	{
		GetComponent<Animator>().SetBool("isRun", true);
		GetComponent<NavMeshAgent>().SetDestination(destination.position);
	}

	public void Die()
	{
		LevelContol levelControl = Singleton<GameController>.Instance.levelControl;
		levelControl.Killcount++;
		if (levelControl.Killcount == levelControl.totalKill)
		{
			Singleton<GameController>.Instance.GS_Controller.isLevelComplete = true;
		}
		Destroy(gameObject);
	}
}
