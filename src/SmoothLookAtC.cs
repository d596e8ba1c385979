/*
 * Turns the camera toward a target each LateUpdate and lets a two-finger pinch change its field of
 * view. Smooth mode eases the rotation. Otherwise the camera snaps to the target and fades an
 * alpha value toward 0 inside minDistance and back toward 1 beyond it.
 */
using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Look At CS")]

public class SmoothLookAtC : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float minDistance = 10.0f;
	private Color color;
	
	float alpha = 1.0f;	
	float zoomSpeed = 0.5f;	
	float minFOV = 25.0f;
    float maxFOV = 75.0f;
	
	Transform _myTransform;
	Camera myCam;
	
	void Awake() {
		_myTransform = transform;
        myCam = GetComponent<Camera>();
	}

    void Update() {
        if (Input.touchCount == 2) {
            Touch t1 = Input.GetTouch(0);
            Touch t2 = Input.GetTouch(1);
            
            Vector2 preTouch0 = t1.position - t1.deltaPosition;
            Vector2 preTouch1 = t2.position - t2.deltaPosition;
            
            float prevTouchDeltaMag = (preTouch0 - preTouch1).magnitude;
            float touchDeltaMag = (t1.position - t2.position).magnitude;

            // This is positive when the fingers draw together. A gap that shrinks from 200 to 180
            // pixels gives 20, which raises the field of view by 10 before the clamp to 25–75.
            float deltaMagnitude = prevTouchDeltaMag - touchDeltaMag;

            myCam.fieldOfView += deltaMagnitude * zoomSpeed;
            myCam.fieldOfView = Mathf.Clamp(myCam.fieldOfView, minFOV, maxFOV);
        }
    }
	 
	void LateUpdate() {
		if (target) {
			if(smooth) {
				//Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				// The step is Time.deltaTime * damping, so at 60 fps with damping 6 each frame
				// covers about a tenth of the remaining angle.
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
			} else {
				//Just lookat
				_myTransform.rotation = Quaternion.FromToRotation(Vector3.forward, ((new Vector3(target.position.x, target.position.y, target.position.z)) - _myTransform.position).normalized);
				
				float targetDistance = Vector3.Distance(target.position, _myTransform.position);
				if (targetDistance < minDistance) {
					alpha = Mathf.Lerp(alpha, 0.0f, Time.deltaTime * 2.0f);
				} else {
					alpha = Mathf.Lerp(alpha, 1.0f, Time.deltaTime * 2.0f);
				}				
			}
		}
	}
}
