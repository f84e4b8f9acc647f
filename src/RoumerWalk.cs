using UnityEngine;
using Greyman;

/// <summary>
/// Drives a civilian or hostage by its RoumerType: idle, walking, hostage pose, running or police
/// alert. When shot it is replaced by a ragdoll.
/// </summary>
public class RoumerWalk : MonoBehaviour {
	/// <summary>
	/// The R_ type.
	/// </summary>
	public RoumerType R_Type;

	/// <summary>
	/// The hostage ID.
	/// </summary>
	public float hostage_ID;

	/// <summary>
	/// The agent.
	/// </summary>
	public NavMeshAgent Agent;

	/// <summary>
	/// The anim.
	/// </summary>
	public Animator Anim;

	/// <summary>
	/// The destination.
	/// </summary>
	public Transform destination;

	/// <summary>
	/// The current destination.
	/// </summary>
	Transform currentDestination;

	public GameObject deadBody;
	public Transform PlayerTaregt;

	/// <summary>
	/// The off screen.
	/// </summary>
	public OffScreenIndicator OffScreen;

	/// <summary>
	/// The show off screen.
	/// </summary>
	public bool showOffScreen;

	/// <summary>
	/// The is innoscent.
	/// </summary>
	public static bool isInnoscent;


	/// <summary>
	/// Raises the awake event.
	/// </summary>
	void Awake()
	{
		// Copied in Awake so the destination is fixed before Start or DoRunRoumer use it.
		currentDestination = destination;

	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		OffScreen = GameObject.FindObjectOfType<OffScreenIndicator>();
		if (OffScreen != null && showOffScreen)
		{
			// Adds this character to the off-screen indicator only when a scene indicator exists
			// and the flag is set.
			OffScreen.AddIndicator(this.transform, 0);
		}
		if (R_Type.Equals(RoumerType.Idle))
		{
		}
		else if (R_Type.Equals(RoumerType.Walker))
		{
			Anim.SetBool("isWalk", true);
			// Walkers and runners need both Agent and destination set, or this throws.
			Agent.SetDestination(currentDestination.position);

		}
		else if (R_Type.Equals(RoumerType.Hostage))
		{
			Anim.SetBool("isHostage", true);
			Anim.SetFloat("Hostage_ID", hostage_ID);


		}
		else if (R_Type.Equals(RoumerType.Runner))
		{
			Anim.SetBool("isRun", true);
			Agent.SetDestination(currentDestination.position);
		}
		else if (R_Type.Equals(RoumerType.Alert_police))
		{
			Anim.SetBool("Shoot_Alert", true);
			Anim.SetFloat("State_ID", 0f);
		}
		if (PlayerTaregt == null)
		{
			// Needs an object tagged "Player" in the scene; without one this throws.
			PlayerTaregt = GameObject.FindGameObjectWithTag("Player").transform;
		}


	}
	void Update()
	{


	}

	/// <summary>
	/// Die this instance.
	/// </summary>
	public void Die()
	{

		// Static flag shared by all instances; once any one dies, it stays true.
		isInnoscent = true;
		if (PlayerTaregt == null)
		{
			PlayerTaregt = GameObject.FindGameObjectWithTag("Player").transform;
		}
		// Pushes the ragdoll away from the player: every rigidbody part gets an impulse of 10
		// along this direction.
		var dir = transform.position - PlayerTaregt.position;
		GameObject ragdolspawn = Instantiate(deadBody, transform.position, transform.rotation) as GameObject;

		Transform[] parts = ragdolspawn.GetComponentsInChildren<Transform>();
		foreach (Transform part in parts)
		{

			if (part.gameObject.GetComponent<Rigidbody>())
			{
				part.gameObject.GetComponent<Rigidbody>().AddForce(dir.normalized * 10, ForceMode.Impulse);
			}
		}
		// Killing any of these characters fails the level.
		Singleton<GameController>.Instance.GS_Controller.innoscentKillLevelFailed();

		Destroy(this.gameObject);
		// The ragdoll is removed 5 seconds later.
		Destroy(ragdolspawn, 5);
		print("dienig of inoscent");
	}

	/// <summary>
	/// Dos the run roumer.
	/// </summary>
	public void DoRunRoumer()
	{
		Anim.SetBool("isHostage", false);
		Anim.SetBool("isRun", true);
		Agent.SetDestination(currentDestination.position);
		// Hostages run faster and start moving sooner once freed; Resume restarts an agent that
		// was stopped.
		Agent.speed = 2.5f;
		Agent.Resume();
		Agent.acceleration = 80.0f;
	}
}
