/*
 * Eases the y rotation toward MotorRPM times factor, or toward zero while the motor is off, so
 * 2000 RPM targets 74.4 degrees.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor = 0.0372f;
	void Start () {
		
	}
	void Update () {
		reading = 0.8f*reading + 0.2f*(car.MotorRunning?car.MotorRPM * factor:0);
		transform.localRotation = Quaternion.Euler(0,reading,0);
	}
}
