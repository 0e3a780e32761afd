/*
 * Fades an Image's alpha over time after an optional delay. Fading in runs from opaque to
 * transparent and then disables the image. Fading out runs to opaque and leaves the image enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIFader : MonoBehaviour
{
	public enum FADE
	{
		FadeIn,
		FadeOut
	};

	public Image img;

	public void Fade(FADE fadeDir, float fadeDuration, float StartDelay)
	{
		if(img != null)
		{
			if(fadeDir == FADE.FadeIn)	
				StartCoroutine(FadeCoroutine(1.0f, 0.0f, fadeDuration, StartDelay, true));
			if(fadeDir == FADE.FadeOut)	
				StartCoroutine(FadeCoroutine(0.0f, 1.0f, fadeDuration, StartDelay, false));
		}
	}

	IEnumerator FadeCoroutine(float From, float To, float Duration, float StartDelay, bool DisableOnFinish)
	{
		yield return new WaitForSeconds(StartDelay);
		float t = 0.0f;
		Color col = img.color;
		img.enabled = true;
		img.color = new Color(col.r, col.g, col.b, From);

		while(t < 1)
		{
			float alpha = Mathf.Lerp(From, To, t);
			img.color = new Color(col.r, col.g, col.b, alpha);
			// t runs from 0 to 1 over Duration seconds; at 60 fps a Duration of 0.5 adds about
			// 0.033 per frame, about 30 frames.
			t += Time.deltaTime / Duration;
			yield return null;
		}
		img.color = new Color(col.r, col.g, col.b, To);

		img.enabled = !DisableOnFinish;
	}
}
