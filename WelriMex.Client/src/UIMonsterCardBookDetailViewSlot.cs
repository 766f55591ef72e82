/*
 * Shows one grade's level-reward entry in the card detail view, or an empty placeholder.
 * SetLevelRewardSlot fills the grade label and reward amount and marks whether the reward is
 * obtained; SetEmpty hides the star and both markers.
 */
using UnityEngine;
using UnityEngine.UI;

using WelriMex.Logic;

using PelbeLor.Library;

public class UIMonsterCardBookDetailViewSlot : MonoBehaviour {

	[SerializeField]
	private Sprite m_enableBackground;
	[SerializeField]
	private Sprite m_disableBackground;

	[SerializeField]
	private Image m_imageLevelRewardStar;
	[SerializeField]
	private Text m_textLevelRewardStar;
    [SerializeField]
    private Text m_textLevelRewardStarShadow;

	[SerializeField]
	private GameObject m_objectStar;

	[SerializeField]
	private GameObject m_objectLevelRewardGet;
	[SerializeField]
	private GameObject m_objectLevelRewardNot;
	[SerializeField]
	private Text m_textLevelReward;
    [SerializeField]
    private Text m_textLevelRewardShadow;

	/// <summary>
	/// isGet chooses the background sprite and which of the two state markers is visible. The
	/// reward amount is cardFirstLevelMax indexed by the grade itself, not grade - 1, so that table
	/// needs an entry at every grade shown.
	/// </summary>
	public void SetLevelRewardSlot(int grade, bool isGet)
	{
		m_imageLevelRewardStar.EnableSprite(isGet ? m_enableBackground : m_disableBackground, false);
		m_objectStar.SetActive(true);
		m_objectLevelRewardGet.SetActive(isGet);
		m_objectLevelRewardNot.SetActive(!isGet);
        m_textLevelRewardStar.text = string.Format("{0} MAX", grade.ToString());
        m_textLevelRewardStarShadow.text = string.Format("{0} MAX", grade.ToString());
        m_textLevelReward.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.cardFirstLevelMax[grade].ToString());
        m_textLevelRewardShadow.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.cardFirstLevelMax[grade].ToString());
	}

	/// <summary>
	/// Applies the disabled background and hides the star and both markers. The texts are not
	/// cleared, but they sit under the hidden star or markers.
	/// </summary>
	public void SetEmpty()
	{
		m_imageLevelRewardStar.EnableSprite(m_disableBackground, false);
		m_objectStar.SetActive(false);
		m_objectLevelRewardGet.SetActive(false);
		m_objectLevelRewardNot.SetActive(false);
	}
}
