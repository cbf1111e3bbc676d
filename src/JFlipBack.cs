/*
 * Pressing R stops the body, keeps only its yaw, turns it by up to 5 degrees from the horizontal
 * axis within 0–360, and lifts it one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
		if(Input.GetKeyDown("r")) {
			rigidbody.velocity = new Vector3(0,0,0);
			Vector3 angles = transform.localRotation.eulerAngles;
			angles.x = 0;
			angles.y = Mathf.Repeat(angles.y + Input.GetAxis("Horizontal") * 5, 360);
			angles.z = 0;
			transform.localRotation = Quaternion.Euler(angles);
			transform.localPosition = transform.localPosition + Vector3.up;
		}
	}
}
