/*
 * Rotates this needle to show the car's wheel drive mode, closing a fifth of the gap to the target
 * each frame.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor = 51;
	void Start () {
		
	}
	void Update () {
		int wD = 0;
		switch(car.wheelDrive) {
		case JWheelType.Front: wD = 0; break;
		case JWheelType.Back: wD = 2; break;
		case JWheelType.All: wD = 1; break;
		}
		// Front maps to 0, All to 1 and Back to 2, so with factor 51 the target angles are 0, 51
		// and 102 degrees.
		reading = 0.8f*reading + 0.2f*wD * factor;
		transform.localRotation = Quaternion.Euler(reading,0,0);
	}
}
