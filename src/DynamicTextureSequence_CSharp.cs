using UnityEngine;

public class DynamicTextureSequence_CSharp : MonoBehaviour
{
	public Texture2D[] pictures; // texture sequence to play

	void Update ()
	{
		// press the "p" key to play a new animation
        if (Input.GetKeyDown(KeyCode.P))
        {
			// play
            Play();
		}
	}

	// create a new game object with a gui texture and play the animation
	void Play()
	{
		// create a new object
		GameObject obj = new GameObject("Grandfather");
		// Zero x and y scale lets the pixel inset alone set the picture's size in pixels.
		obj.transform.localScale = new Vector3(0,0,1);

		// add a gui texture
		obj.AddComponent<GUITexture>();

		// position and create rectangle
		Rect rect = new Rect(Random.Range(0, Screen.width - 120), Random.Range(0, Screen.height - 120), 120, 120);
		// Subtracting 120 keeps the whole 120-pixel picture on screen.
		obj.GetComponent<GUITexture>().pixelInset = rect;

		// create the texture sequence attached to the object (which will play it)
		TextureSequence.CreateAndPlay(obj, pictures, 1.5f, 1.0f, TextureSequenceLoop.none);
	}
}
