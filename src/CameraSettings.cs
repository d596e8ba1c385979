/*
 * Holds camera distance and height arrays filled in the inspector.
 */
using UnityEngine;

public class CameraSettings : MonoBehaviour
{
	public float[] mDistance;
	public float[] mHeight;
}
