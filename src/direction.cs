/*
 * Turns this object every frame to face the object named target, found once in Start.
 */
using UnityEngine;

public class direction : MonoBehaviour {
	private GameObject Player1;
	// Use this for initialization
	void Start () {
		Player1 = GameObject.Find ("target");
		print ("taget fineded"); 
	}
	
	// Update is called once per frame
	void Update () {

		SmoothLookAt ();
		
	}
	void SmoothLookAt(){
		Vector3 relativePos = Player1.transform.position - transform.position; 
		Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
		// Lerp covers 5*deltaTime of the remaining turn each frame, about 8% at 60 fps, so the
		// turn eases in rather than snapping.
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, 5  * Time.deltaTime); 
	}
}
