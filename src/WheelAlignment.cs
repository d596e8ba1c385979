/*
 * Spins and steers a car's visible wheel meshes each frame from its rigidbody speed and front
 * wheel colliders.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {
	public Transform flWheel,frWheel,rlWheel,rrWheel;
	
	private WheelCollider mFrontLeft,mFrontRight;
	private Rigidbody m_Rigid;
	public bool[] m_Fell;
	public bool isSix;

	public Transform[] mOtherWheels;
	
	[SerializeField] private Vector3 rotateVector;
	
	void Start() {
		m_Rigid = GetComponent<Rigidbody> ();
		// The front colliders come from an anti-roll bar whose AntiRoll exceeds 8000; if none
		// does, they are never set.
		CarAntiRollBar[] mBars = GetComponents<CarAntiRollBar>();
		foreach (CarAntiRollBar bar in mBars) {
			if(bar.AntiRoll>8000){
				mFrontLeft = bar.WheelL;
				mFrontRight = bar.WheelR;
			}
		}
	}

	void Update () {
		// Spin comes from overall speed, so every wheel turns alike; speed 10 at 0.02 s per frame
		// gives 10 degrees.
		rotateVector = new Vector3 (m_Rigid.velocity.magnitude * 50 * Time.deltaTime, 0, 0);
		
		// A true m_Fell entry stops that wheel turning; entries 0 to 3 are front left, front
		// right, rear left and rear right.
		if (!m_Fell [0]) {
			flWheel.Rotate (rotateVector);
			Vector3 mSteer = flWheel.localEulerAngles;
			// Yaw becomes the collider's steer angle less the mesh's current z angle.
			var steerAngle = mFrontLeft.steerAngle - mSteer.z;
			mSteer.y = steerAngle;
			flWheel.transform.localEulerAngles = mSteer;
		}
		if (!m_Fell [1]) {
			frWheel.Rotate (rotateVector);
			Vector3 mSteer2 = frWheel.localEulerAngles;
			var steerAngle2 = mFrontRight.steerAngle - mSteer2.z;
			mSteer2.y = steerAngle2;
			frWheel.transform.localEulerAngles = mSteer2;
		}
		if (!m_Fell [2]) {
			rlWheel.Rotate (rotateVector);
		}
		if (!m_Fell [3]) {
			rrWheel.Rotate (rotateVector);
		}

		// The extra wheels only spin and never steer.
		if (isSix) {
			for (int i = 0; i < mOtherWheels.Length; i++) {
				mOtherWheels [i].Rotate (rotateVector);
			}
		}
	}
}
