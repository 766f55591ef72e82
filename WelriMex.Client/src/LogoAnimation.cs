/*
 * Plays a logo intro by fading the alpha of m_imageAlpha: PlayLogoAnimation hides the title, waits
 * 0.5 s, fades alpha down to 0, waits 0.1 s, fades it back up to 1, then shows the title and
 * invokes the optional callback. The two fades share m_fadeInOutDuration as their length in
 * seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LogoAnimation : MonoBehaviour {

	[SerializeField]
	Image m_imageAlpha;
	[SerializeField]
	Image m_titleImage;
	[SerializeField]
	Text m_textDescription;
	[SerializeField]
	float m_fadeInOutDuration = 1.0f;

	/// <summary>
	/// Must itself be run through StartCoroutine on this component, because the nested fades are
	/// started with this component's StartCoroutine.
	/// </summary>
	public IEnumerator PlayLogoAnimation(Action taskDone)
	{
		m_titleImage.enabled = false;
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(EnableLogoAnimation());
		yield return new WaitForSeconds(0.1f);
		yield return StartCoroutine(DisableLogoAnimation());
		yield return null;

		SetTitleImage();

		if(null != taskDone) taskDone();
	}

	public void SetTitleImage()
	{
		m_titleImage.enabled = true;
	}

	public void SetDescriptionMessage(string text)
	{
		m_textDescription.text = text;
	}

	IEnumerator EnableLogoAnimation()
	{
		Color color = m_imageAlpha.color;
		// Alpha change per second: a duration of 1.0 fades in about one second, 0.5 gives 2.0 per
		// second and about half a second; a zero duration yields an infinite rate that finishes in
		// one frame.
		float duration = 1.0f / m_fadeInOutDuration;

		while(0.0f < color.a)
		{
			yield return null;
			color.a -= Time.deltaTime * duration;
			m_imageAlpha.color = color;
		}

		// Pins alpha exactly at 0, removing the overshoot from the last frame's step.
		color.a = 0.0f;
		m_imageAlpha.color = color;
		yield return null;
	}

	IEnumerator DisableLogoAnimation()
	{
		Color color = m_imageAlpha.color;
		float duration = 1.0f / m_fadeInOutDuration;

		while(1.0f > color.a)
		{
			yield return null;
			color.a += Time.deltaTime * duration;
			m_imageAlpha.color = color;
		}

		color.a = 1.0f;
		m_imageAlpha.color = color;
		yield return null;
	}
}
