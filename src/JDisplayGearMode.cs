/*
 * Eases the needle toward 0 degrees in automatic mode or toward factor (35) in manual mode,
 * closing a fifth of the gap each frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	public JControlledCar car;
	float reading;
	public float factor = 35;
	void Start () {
		
	}
	void Update () {
		reading = 0.8f*reading + 0.2f*(car.automatic?0:1) * factor;
		transform.localRotation = Quaternion.Euler(reading,0,0);
	}
}
