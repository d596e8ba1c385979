/*
 * Rotates this object every frame so it faces away from mCamera.
 */
using UnityEngine;

public class ComboInfo : MonoBehaviour 
{
	public Camera mCamera;
	
	void Update( ) 
	{
		// Mirroring the camera position through this object puts the look target directly behind
		// it, as seen from the camera.
		transform.LookAt (2 * transform.position - mCamera.transform.position);
	}
}
