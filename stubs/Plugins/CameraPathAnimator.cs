// A plain stand-in for the third-party camera-path package: it records whether its path plays.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
	public bool isPlaying;

	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}
