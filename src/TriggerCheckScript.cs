/*
 * When a collider tagged LevelFailedCollider enters this trigger, it marks the level as failed on
 * the shared gameplay controller; other tags are only logged.
 */
using UnityEngine;

public class TriggerCheckScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	void Update()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		print("enter in trigger check Function");

		if (other.gameObject.tag == "LevelFailedCollider")
		{
			print("Inter in Collision detection");
			Singleton<GameController>.Instance.GS_Controller.isLevelFailed = true;
		}
	}
}
