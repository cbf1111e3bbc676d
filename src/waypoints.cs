/*
 * Flies the body at 80 units per second through the scene objects w1, w2 and on, up to the first
 * missing number, turning to face each point. It sets the static camerachange once the first point
 * is reached and islanded at the last one, or at once when there is no w1.
 */
using UnityEngine;
using System.Collections.Generic;

public class waypoints : MonoBehaviour {
	public static bool islanded;
	public static bool camerachange;
	
	private float speed = 80.0f;
	Transform[] points;
	int next;
	
	void Start () {
		camerachange = false;
		
		// The path is w1, w2, ... up to the first missing one.
		List<Transform> found = new List<Transform>();
		GameObject w = GameObject.Find("w1");
		while(w != null) {
			found.Add(w.transform);
			w = GameObject.Find("w" + (found.Count + 1));
		}
		points = found.ToArray();
		next = 0;
		
		if(points.Length == 0)
			islanded = true;
	}
	
	void Update () {
		if(islanded || points == null || next >= points.Length)
			return;
		
		Vector3 direction = points[next].position - transform.position;
		float step = speed * Time.deltaTime;
		
		if(direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
		
		if(direction.magnitude > step) {
			transform.position += direction.normalized * step;
			return;
		}
		
		transform.position = points[next].position;
		next++;
		camerachange = true;
		// The last point is the landing.
		if(next >= points.Length)
			islanded = true;
	}
}
