using UnityEngine;

public class levelSelection : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Only sets the level index; no range check is done.
	/// </summary>
	public void LeveL(int nbr)
	{
		LevelManager.SelectedLevel = nbr;
	}
}
