using UnityEngine;

/// <summary>
/// The weapon: its camera's field of view follows zoomFOV, which the zoom slider sets.
/// </summary>
public class WeaponBehavior : MonoBehaviour
{
	public float zoomFOV = 60;

	void Start()
	{
		Singleton<GameController>.Instance.weaponBehave = this;
	}

	void Update()
	{
		GetComponent<Camera>().fieldOfView = zoomFOV;
	}
}
