using UnityEngine;

public class arrowrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees per frame with no deltaTime, so the spin speed follows the frame rate.
		transform.Rotate(new Vector3(0,5,0));
	}
}
