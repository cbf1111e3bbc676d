/*
 * Each frame turns a touch or left-button press inside the wheel's GUITexture into an angle about
 * its centre and stores it in the static wheelAngle; the mouse is read last, so it wins over
 * touches.
 */
using UnityEngine;

public class steerworking : MonoBehaviour {
	public static float wheelAngle;
	
	void Update () {
		// Angle from straight up, positive anticlockwise; 0 when nothing holds the wheel.
		float angle = 0;
		for(int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.GetTouch(i);
			if(t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled && guiTexture.HitTest(t.position)) {
				angle = AngleOf(t.position);
			}
		}
		if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)) {
			angle = AngleOf(Input.mousePosition);
		}
		wheelAngle = angle;
	}
	
	float AngleOf(Vector2 p) {
		Rect r = guiTexture.GetScreenRect();
		Vector2 c = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		return Mathf.Atan2(-(p.x - c.x), p.y - c.y) * Mathf.Rad2Deg;
	}
}
