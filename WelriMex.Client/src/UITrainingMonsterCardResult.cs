/*
 * Shows one card's portrait, name, level and experience bar after training, and can animate a gain
 * of experience. The animation runs for about a second and raises the card's level each time the
 * bar fills. It then restores the saved level and experience and calls the card's own IncreaseExp
 * with the full amount. ForceIncreaseExp stops the animation and performs that final step at once.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UITrainingMonsterCardResult : MonoBehaviour
{
	[SerializeField]
	private Image m_imageMonsterCard;

	[SerializeField]
	private Text m_textLevel;

	[SerializeField]
	private Text m_textLevelShadow;

	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textNameShadow;

	[SerializeField]
	private Slider m_sliderExp;

	[SerializeField]
	private Text m_textExp;

	[SerializeField]
	private Text m_textExpShadow;

	[SerializeField]
	private Animator m_animatorLevelUpEffect;

	private ClientMonsterCard m_monsterCard;

	private bool m_isIncreasing;

	private int m_increaseExp;

	private int m_beforeLevel;

	private int m_beforeExp;


	public void SetMonsterCard(ClientMonsterCard monsterCard)
	{
		m_monsterCard = monsterCard;

		setMonsterCardName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
		setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCard.Data.portrait, monsterCard.Data.portraitassetname));
		setMonsterCardLevel(monsterCard.Level);
		setMonsterCardExp(monsterCard.Exp, monsterCard.RequireExpForNextLevel);

		m_animatorLevelUpEffect.gameObject.SetActive(false);
	}

	private void setMonsterCardName(string name)
	{
		m_textName.text = name;
		m_textNameShadow.text = name;
	}

	private void setMonsterExp()
	{
		// The percent is truncated: a slider value of 0.456 shows "45%".
		var exp = string.Format("{0}%", (int)(m_sliderExp.value * 100f));
		m_textExp.text = exp;
		m_textExpShadow.text = exp;
	}

	private void setMonsterCardPortrait(Sprite sprite)
	{
		m_imageMonsterCard.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setMonsterCardLevel(int level)
	{
		var levelText = string.Format("Lv.{0}", level);
		m_textLevel.text = levelText;
		m_textLevelShadow.text = levelText;
	}

	private void setMonsterCardExp(int currentExp, int requireExp)
	{
		m_sliderExp.value = (float)currentExp / requireExp;
		setMonsterExp();
	}

	public bool IsIncreasing
	{
		get
		{
			return m_isIncreasing;
		}
	}

	public void IncreaseExp(int exp)
	{
		// Reset first so ForceIncreaseExp does nothing when no card is set.
		m_increaseExp = 0;
		if (m_monsterCard != null)
		{
			m_increaseExp = exp;
			m_isIncreasing = true;
			// Started by name so ForceIncreaseExp can stop it with StopCoroutine by the same name.
			StartCoroutine("increaseExpAnimation", exp);
		}
	}

	private IEnumerator increaseExpAnimation(int exp)
	{
		// The loop changes the card's level and experience only for display, so the starting
		// values are kept for restoring.
		m_beforeLevel = m_monsterCard.Level;
		m_beforeExp = m_monsterCard.Exp;

		// At max level the bar is shown full, and this path applies no experience.
		if (m_monsterCard.IsMaxLevel())
		{
			m_sliderExp.value = 1f;
			setMonsterExp();
			m_isIncreasing = false;
			yield break;
		}

		var totalIncreaseExp = exp;
		var kIncreaseTime = 1f;
		var remainTime = kIncreaseTime;
		var sliderExp = (float)exp;
		while (remainTime >= 0f)
		{
			remainTime -= Time.deltaTime;

			// The shown gain grows linearly with elapsed time over kIncreaseTime. For example, 100
			// experience from 0 with 50 needed reaches 50 near 0.5 s and levels up. sliderExp then
			// drops to 50 and kIncreaseTime becomes the remaining 0.5 s, so the rest fills from
			// zero over the time left.
			var currentExp = (sliderExp * (kIncreaseTime - remainTime) / kIncreaseTime);
			var requireExp = m_monsterCard.RequireExpForNextLevel;
			m_sliderExp.value = (float)(m_monsterCard.Exp + currentExp) / requireExp;
			setMonsterExp();

			if (m_monsterCard.Exp + currentExp >= requireExp)
			{
				if (m_monsterCard.IsMaxLevel())
				{
					break;
				}

				TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_success));

				m_monsterCard.LevelUp(1);
				m_monsterCard.SetExp(0);

				m_animatorLevelUpEffect.gameObject.SetActive(true);
				m_animatorLevelUpEffect.Play("UI_LevelEffect", 0, 0f);

				setMonsterCardLevel(m_monsterCard.Level);

				m_sliderExp.value = 0f;
				sliderExp -= currentExp;
				kIncreaseTime = remainTime;
			}

			yield return null;
		}


		// The real result comes from the card's IncreaseExp applied to the restored values, not
		// from the display loop.
		m_monsterCard.SetLevel(m_beforeLevel);
		m_monsterCard.SetExp(m_beforeExp);
		setMonsterExp();

		m_monsterCard.IncreaseExp(totalIncreaseExp);
		
		m_isIncreasing = false;
	}

	public void ForceIncreaseExp()
	{
		// Acts only while an animation started by IncreaseExp is running on a set card.
		if (m_monsterCard != null && m_increaseExp > 0 && m_isIncreasing)
		{
			m_monsterCard.SetLevel(m_beforeLevel);
			m_monsterCard.SetExp(m_beforeExp);
			m_monsterCard.IncreaseExp(m_increaseExp);
			StopCoroutine("increaseExpAnimation");
			m_isIncreasing = false;
		}
	}
}
