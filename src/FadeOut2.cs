using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen-change fade: the Image on this object turns opaque and fades to clear over fadeTime.
/// </summary>
public class FadeOut2 : MonoBehaviour
{
	public float fadeTime = 0.5f;
	Image mImage;
	float mAlpha;

	public void StartFade()
	{
		mImage = GetComponent<Image>();
		mAlpha = 1f;
		SetAlpha();
	}

	void Update()
	{
		if (mImage != null && mAlpha > 0f)
		{
			mAlpha = Mathf.Clamp(mAlpha - Time.deltaTime / fadeTime, 0f, 1f);
			SetAlpha();
		}
	}

	void SetAlpha()
	{
		Color c = mImage.color;
		c.a = mAlpha;
		mImage.color = c;
	}
}
