/*
 * Turns the speed needle by CurrentSpeed times factor and sets the odometer dials from
 * TotalDistance.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;
	void Start () {
		
	}
	void Update () {
		transform.localRotation = Quaternion.Euler(0,car.CurrentSpeed * factor,0);
		int tD = (int)car.TotalDistance;
		if(tD < 0) {
			tD = 100000000 + tD;
		}
		// The lowest two digits only carry into a dial while the digit below it is 9, so 1995
		// turns the first dial 9.95 steps and the second 1.95.
		int child = tD % 100;
		tD = tD / 100;
		for(int i=0; i < dials.Length; i++) {
			int level = tD % 10;
			float angle = (level + child * 0.01f) * 36;
			if(level < 9) { child = 0; }
			tD = tD / 10;
			dials[i].localRotation = Quaternion.Euler(-angle,0,0);
		}
	}
}
