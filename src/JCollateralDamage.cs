/*
 * When a collision's relative speed exceeds impactFactor, lifts the object by yOffset, makes its
 * rigidbody dynamic, pushes it at the raised contact point and upward, then removes this component
 * so it reacts only once.
 */
using UnityEngine;

public class JCollateralDamage : MonoBehaviour {
	public float forceFactor = 20;
	public float yOffset = 0.5f;
	public float impactFactor = 5;
	private void OnCollisionEnter (Collision col) {
		if (col.relativeVelocity.magnitude > impactFactor) {
			Vector3 pos = transform.position;
			pos.y += yOffset;
			Vector3 impact = col.contacts[0].point;
			impact.y += yOffset;
			transform.position = pos;
			rigidbody.isKinematic = false;
			rigidbody.AddForceAtPosition(col.relativeVelocity * forceFactor, impact);
			rigidbody.AddForce(Vector3.up * col.relativeVelocity.magnitude);
			Object.Destroy(this);
		}
	}
}
