using UnityEngine;

public class JFinish : MonoBehaviour {
	public Rigidbody who;
	int passed;
	
	// Ports count from 0 and must be passed in order.
	public bool PassPort(int nr) {
		if(nr < passed) {
			return true;
		}
		if(nr == passed) {
			passed++;
			return true;
		}
		return false;
	}
}
