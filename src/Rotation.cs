using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 1.5 degrees around Y each frame, so the spin speed depends on frame rate.
		transform.Rotate (0, 1.5F , 0);

	}
}
