/*
 * Keeps a visible wheel matched to a WheelCollider every frame. It places the wheel on the ground
 * under the collider, or at full suspension drop when nothing is below, then spins and steers it
 * from the collider's rpm and steerAngle.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {
    private float	rotationvalue;
    public WheelCollider corresponding;

    void Start() {

    }

    /*
    * Updates the 3D wheel.
    */
    void Update() {

        // Set the wheel position.
        RaycastHit hit;
        Vector3 wpos = corresponding.transform.TransformPoint(corresponding.center);
        // The ray reaches the furthest point the tyre can touch, and on a hit the wheel centre
        // sits one radius above the contact point.
        if (Physics.Raycast(wpos, -corresponding.transform.up, out hit, corresponding.suspensionDistance + corresponding.radius)) {
            transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
        } else {
            transform.position = wpos - (corresponding.transform.up * corresponding.suspensionDistance);
        }

        // Set the rotation.
        rotationvalue += corresponding.rpm * 6 * Time.deltaTime;
        // Multiplying rpm by 6 turns revolutions per minute into degrees per second (360 / 60), so
        // rotationvalue accumulates the spin angle about X, with steerAngle applied about Y.
        transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);
    }

    /*
    * Adds a parent-child relationship to the collider.
    */
    void OnCollisionEnter(Collision col) {
        if (col.gameObject) {
            col.transform.parent = transform;
        }
    }
}
