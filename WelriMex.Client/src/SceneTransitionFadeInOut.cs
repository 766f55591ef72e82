/*
 * Scene transition that fades a full-screen image to opaque and shows a progress bar while
 * loading. When it ends, it stops its sound effect and hands control back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using WelriMex.Logic;
using PelbeLor.Library;

public class SceneTransitionFadeInOut : SceneTransition
{
	[SerializeField]
	private Text m_textDescription = null;
	[SerializeField]
	private Text m_textProgress = null;
	[SerializeField]
	private Text m_textLoadingTip = null;
	[SerializeField]
	private Image m_fadeInOutImage = null;
	[SerializeField]
	private Slider m_sliderProgressBar = null;
	[SerializeField]
	private GameObject m_objectMonster = null;
	[SerializeField]
	private float m_duration = 0.3f;

	public override void PlayAnimation()
	{
		// Registers the monster for z-based sprite sorting and stops BGM before the fade begins.
		SortMonsterSprites ();
		TMonoSingleton<SoundManager>.Instance.StopBGM ();

		StartCoroutine ("FadeIn");
	}

	/// <summary>
	/// 씬 전환 로딩 시 몬스터가 뜸. 몬스터 주변 궤적 처리를 위해 추가.
	/// </summary>
	private void SortMonsterSprites()
	{
		SpriteSortingManager.Instance.PushEnd (m_objectMonster, SpriteSortingManager.SortingType.kZ);
		SpriteSortingManager.Instance.Initialize ();
	}

	public override void EndAnimation(System.Action AnimationDone)
	{
		m_textProgress.enabled = false;
		m_textLoadingTip.enabled = false;
		m_sliderProgressBar.gameObject.SetActive (false);

		StartCoroutine ("FadeOut", AnimationDone);
	}

	private IEnumerator FadeIn()
	{
		isAnimating = true;

		Color targetColor = m_fadeInOutImage.color;
		// Alpha rises by deltaTime/m_duration per frame: with 0.3 s at 60 fps that is about 0.056,
		// reaching 1 in roughly 18 frames. The slider appears only once the screen is covered.
		while (m_fadeInOutImage.color.a < 1.0f) 
		{
			targetColor.a += Time.deltaTime / m_duration;
			m_fadeInOutImage.color = targetColor;

			yield return null;
		}

		m_sliderProgressBar.gameObject.SetActive (true);

		isAnimating = false;
	}

	private void setLoadingTip()
	{
		int[] array = LogicDataManager.Instance.LoadingTipDataStorage.LoadingTipDataDict.Keys.ToArray ();
		// Random.Range with int bounds excludes the upper bound, so any key can be picked; the
		// table needs at least one entry.
		LoadingTipData data = LogicDataManager.Instance.LoadingTipDataStorage.LoadingTipDataDict[array[Random.Range(0, array.Length)]];
		m_textLoadingTip.text = LogicDataManager.Instance.StringBagStorage.GetString (data.description);
	}

	private IEnumerator FadeOut(System.Action AnimationDone)
	{
		isAnimating = true;
		Color targetColor = m_fadeInOutImage.color;

		// 사운드가 전부 끊기기 전에 씬을 바꾸면 JNI에서 뻑남. 곤란.
		isAnimating = false;
		TMonoSingleton<SoundManager>.Instance.StopSFX ("SceneTransitionFadeInOut");

		// The callback waits 0.1 s after the stop request, so the scene change follows the SFX
		// stop.
		yield return new WaitForSeconds (0.1f);

		AnimationDone.Invoke ();
	}

	public override void SetProgressValue(float progress, string description)
	{
		m_sliderProgressBar.value = progress;
		// P0 shows whole percents, so 0.456 appears as 46 percent; sign placement follows the
		// current culture.
		m_textProgress.text = string.Format("{0:P0}", progress);
	}
}
