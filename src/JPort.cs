/*
 * Ignores triggers from any rigidbody other than finish.who, and otherwise stores finish's answer
 * for this port number.
 */
using UnityEngine;

public class JPort : MonoBehaviour {
	public JFinish finish;
	public int nr;
	public bool passed;
	private void OnTriggerEnter (Collider colInfo) {
		if (colInfo.attachedRigidbody != finish.who) {
			return;
		}
		passed = finish.PassPort(nr);
	}
}
