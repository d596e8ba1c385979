/*
 * Turns traffic car wheel meshes from their own colliders: the front wheels take the steer angle
 * as yaw, and all four spin by collider rpm.
 */
using UnityEngine;

public class WheelAlignmentTraffic : MonoBehaviour {
	public Transform flWheel,frWheel,rlWheel,rrWheel;
	public WheelCollider flWheelCollider,frWheelCollider,rlWheelCollider,rrWheelCollider;

	void Update () {
		flWheel.localEulerAngles=new Vector3(flWheel.localEulerAngles.x, flWheelCollider.steerAngle - flWheel.localEulerAngles.z, flWheel.localEulerAngles.z);
		// rpm over 60 times 360 gives degrees per second; 60 rpm at 0.02 s per frame turns 7.2
		// degrees.
		flWheel.Rotate (flWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		frWheel.localEulerAngles=new Vector3(frWheel.localEulerAngles.x, frWheelCollider.steerAngle - frWheel.localEulerAngles.z, frWheel.localEulerAngles.z);
		frWheel.Rotate (frWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		rlWheel.Rotate (rlWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		rrWheel.Rotate (rrWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	}
}
