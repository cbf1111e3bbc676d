/*
 * Eases the x rotation toward CurrentGear times factor by a fifth of the gap per frame, so gear 2
 * targets -72 degrees.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor = -36;
	void Start () {
		
	}
	void Update () {
		reading = 0.8f*reading + 0.2f*car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler(reading,0,0);
	}
}
