// A plain stand-in for the third-party texture-sequence package: it shows the pictures one after
// another on the object's GUITexture.
using System.Collections;
using UnityEngine;

public class TextureSequence : MonoBehaviour
{
	Texture2D[] mFrames;
	float mFrameTime;
	TextureSequenceLoop mLoop;

	/// <summary>Plays the pictures over duration seconds, faster by speed, on target's GUITexture.</summary>
	public static TextureSequence CreateAndPlay(GameObject target, Texture2D[] frames, float duration, float speed, TextureSequenceLoop loop)
	{
		TextureSequence sequence = target.AddComponent<TextureSequence>();
		sequence.mFrames = frames;
		sequence.mFrameTime = duration / Mathf.Clamp(frames.Length, 1, int.MaxValue) / speed;
		sequence.mLoop = loop;
		sequence.StartCoroutine(sequence.Play());
		return sequence;
	}

	IEnumerator Play()
	{
		do
		{
			for (int i = 0; i < mFrames.Length; i++)
			{
				GetComponent<GUITexture>().texture = mFrames[i];
				yield return new WaitForSeconds(mFrameTime);
			}
			for (int i = mFrames.Length - 2; mLoop == TextureSequenceLoop.pingPong && i > 0; i--)
			{
				GetComponent<GUITexture>().texture = mFrames[i];
				yield return new WaitForSeconds(mFrameTime);
			}
		} while (mLoop != TextureSequenceLoop.none);
	}
}
