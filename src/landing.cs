using UnityEngine;
using System.Collections;

public class landing : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The clip stops after 15 seconds at most, or sooner once skip is set.
		StartCoroutine(wait(15.0F));
	}
	
	// Update is called once per frame
	void Update () {
		if (JControlledCar.skip) {
			transform.audio.Stop ();
		}
	}
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		transform.audio.Stop ();
	}
}
