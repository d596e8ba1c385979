// A plain stand-in for the third-party vehicle-physics package (there is no physics engine here):
// the car components that the game's scripts set and read. CarControl moves the car's Rigidbody
// from its inputs and steers its front wheel colliders so that driving shows.
using UnityEngine;

public enum EGear { Reverse = -1, Neutral = 0, Drive = 1 }

public class CarControl : MonoBehaviour
{
	public float motorInput;
	public float brakeInput;
	public float steerInput;
	public float handbrakeInput;
	public int gearInput;
	public bool readUserInput;
	/// <summary>Acceleration at full throttle, in m/s².</summary>
	public float motorMax = 8f;
	public float motorPerformancePeak = 5800f;
	public float airDrag = 3f;

	const float BrakeMax = 12f;
	const float TurnRate = 60f;
	const float SteerLock = 30f;

	void FixedUpdate()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body == null)
			return;
		float dt = Time.deltaTime;
		float gear = gearInput > (int)EGear.Neutral ? 1f : gearInput < (int)EGear.Neutral ? -1f : 0f;
		body.AddForce(transform.forward * (gear * motorInput * motorMax), ForceMode.Acceleration);

		float speed = body.velocity.magnitude;
		float slowing = ((brakeInput + handbrakeInput) * BrakeMax + airDrag * 0.001f * speed * speed) * dt;
		body.velocity = speed > slowing ? body.velocity * ((speed - slowing) / speed) : Vector3.zero;

		float forwardSpeed = Vector3.Dot(body.velocity, transform.forward);
		float turn = steerInput * TurnRate * dt * Mathf.Clamp(forwardSpeed / 5f, -1f, 1f);
		Quaternion q = Quaternion.Euler(0f, turn, 0f);
		transform.rotation = q * transform.rotation;
		body.velocity = q * body.velocity;

		// The front wheels, taken as WheelAlignment takes them, turn with the steering.
		foreach (CarAntiRollBar bar in GetComponents<CarAntiRollBar>())
			if (bar.AntiRoll > 8000f)
				bar.WheelL.steerAngle = bar.WheelR.steerAngle = steerInput * SteerLock;
	}
}

public class CarSettings : MonoBehaviour
{
	public bool externalInput;
	public bool bypassABS;
}

public class CarCameras : MonoBehaviour
{
	public Transform CameraLookAtPoint;
}

public class CarSound : MonoBehaviour { }

public class CameraControl : MonoBehaviour
{
	public Transform Target;
	public Transform Target2;
}

public class CarAntiRollBar : MonoBehaviour
{
	public float AntiRoll = 5000f;
	public WheelCollider WheelL;
	public WheelCollider WheelR;
}

public class CarExternalInputRandom : MonoBehaviour
{
	public Transform MoveManage;
}
