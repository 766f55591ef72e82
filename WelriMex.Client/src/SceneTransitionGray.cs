/*
 * Scene transition that captures the screen, blends it toward grayscale, fades an overlay in while
 * loading, then fades the overlay out before handing control back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneTransitionGray : SceneTransition
{
	[SerializeField]
	private Text m_textProgress = null;
	[SerializeField]
	private RawImage m_rawImageScreenShot = null;
	[SerializeField]
	private Image m_imageFadeIn = null;
	[SerializeField]
	private float m_durationGray = 1.0f;
	[SerializeField]
	private float m_durationFadeIn = 1.0f;

	public override void SetProgressValue(float progress, string description)
	{
		// P1 keeps one decimal, so 0.456 shows as 45.6 percent.
		m_textProgress.text = string.Format("{0:P1}", progress);
	}

	public override void PlayAnimation()
	{
		SetScreenShot ();

		StartCoroutine ("Gray");
	}

	private void SetScreenShot()
	{
		m_rawImageScreenShot.material.mainTexture = null;
		m_rawImageScreenShot.texture = null;
		m_rawImageScreenShot.texture = ScreenTextureGenerator.GetScreenTexture();
	}

	private IEnumerator Gray()
	{
		isAnimating = true;

		float timeLeft = m_durationGray;
		float gray = 0.0f;

		while (timeLeft > 0.0f)
		{
			// _bwBlend goes from 0 toward 1 over m_durationGray seconds. It is set before being
			// raised, so the first frame shows the plain capture.
			m_rawImageScreenShot.material.SetFloat("_bwBlend", gray);
			gray += Time.deltaTime / m_durationGray;

			yield return null;
			timeLeft -= Time.deltaTime;
		}

		// isAnimating stays true until both the gray pass and the overlay fade finish; FadeIn sets
		// it but never clears it.
		yield return StartCoroutine ("FadeIn");

		isAnimating = false;
	}

	private IEnumerator FadeIn()
	{
		isAnimating = true;

		Color targetColor = m_imageFadeIn.color;
		while (m_imageFadeIn.color.a < 1.0f) 
		{
			targetColor.a += Time.deltaTime / m_durationFadeIn;
			m_imageFadeIn.color = targetColor;

			yield return null;
		}
	}

	public override void EndAnimation(System.Action AnimationDone)
	{
		m_rawImageScreenShot.enabled = false;
		m_textProgress.enabled = false;

		StartCoroutine ("FadeOut", AnimationDone);
	}

	private IEnumerator FadeOut(System.Action AnimationDone)
	{
		isAnimating = true;

		Color targetColor = m_imageFadeIn.color;
		// Alpha drops at the same rate FadeIn raised it, and the callback runs only once the
		// overlay is transparent.
		while (m_imageFadeIn.color.a > 0.0f)
		{
			targetColor.a -= Time.deltaTime / m_durationFadeIn;
			m_imageFadeIn.color = targetColor;

			yield return null;
		}

		isAnimating = false;

		AnimationDone.Invoke();
	}
}
