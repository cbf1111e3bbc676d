/*
 * Drives a wheeled body. HandleMotor sets each wheel's steer angle and motor torque from the
 * current gear's ratio and derives an engine rpm, while FixedUpdate adds up the signed distance
 * moved along the body's forward axis.
 */
using UnityEngine;

public class JCar : MonoBehaviour {
	
	[System.Serializable]
	public class WheelData {
		public WheelCollider col;
	}
	
	public JWheelType wheelDrive = JWheelType.Front;
	public WheelData[] wheels;
	
	// Gear 0 is reverse, 1 and up forward.
	private float[] gearRatios = { -3.5f, 3.5f, 2.5f, 1.8f, 1.3f, 1.0f };
	private float maxSteer = 30.0f;
	
	int gear = 1;
	float motorRPM;
	float totalDistance;
	
	public int CurrentGear { get { return gear; } }
	public float MotorRPM { get { return motorRPM; } }
	public bool MotorRunning { get { return true; } }
	public float TotalDistance { get { return totalDistance; } }
	
	// km/h
	public float CurrentSpeed {
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
	
	/// <summary>
	/// Gears run from 0 (reverse) to 5, and shifting past either end does nothing.
	/// </summary>
	public void ShiftUp() {
		if(gear < gearRatios.Length - 1) { gear++; }
	}
	
	public void ShiftDown() {
		if(gear > 0) { gear--; }
	}
	
	public void HandleMotor(float steer, float torque) {
		float ratio = gearRatios[gear];
		float rpm = 0;
		int driven = 0;
		foreach(WheelData wheel in wheels) {
			WheelCollider WC = wheel.col;
			bool front = IsFront(WC);
			// Only front wheels steer, so steer 0.5 turns them 15 degrees.
			WC.steerAngle = front ? steer * maxSteer : 0;
			
			bool drive = wheelDrive == JWheelType.All
				|| (wheelDrive == JWheelType.Front && front)
				|| (wheelDrive == JWheelType.Back && !front);
			if(drive) {
				WC.motorTorque = torque * ratio;
				rpm += WC.rpm;
				driven++;
			}
			else {
				WC.motorTorque = 0;
			}
		}
		// This is the mean rpm of the driven wheels times the ratio: wheels at 100 and 120 rpm in
		// gear 1 give 110 * 3.5 = 385.
		motorRPM = driven > 0 ? rpm / driven * ratio : 0;
	}
	
	// A wheel ahead of the car's centre is a front wheel.
	bool IsFront(WheelCollider WC) {
		// A wheel exactly level with the centre counts as a back wheel.
		return transform.InverseTransformPoint(WC.transform.position).z > 0;
	}
	
	void FixedUpdate() {
		// Signed, so driving backwards runs the odometer down.
		totalDistance += Vector3.Dot(rigidbody.velocity, transform.forward) * Time.deltaTime;
	}
}
