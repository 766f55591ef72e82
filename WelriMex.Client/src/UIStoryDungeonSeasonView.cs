/*
 * Fills one episode card from BattleEpisodeData. For a live episode (live == 1), it fetches the
 * last cleared chapter, stage and cleared stage count from DungeonManager. The easy UI gets mode 1
 * with the chapter/stage form, and the hard UI gets mode 2 with the count form, each with a flag
 * saying whether that mode's reward is already in episodeClearRewardInfos. Otherwise, both level
 * UIs are hidden, a coming-soon marker is shown, the images turn grayscale and the button is
 * disabled.
 */
using UnityEngine;
using WelriMex;
using WelriMex.Logic;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIStoryDungeonSeasonView : MonoBehaviour
{
	[SerializeField]
	private UIStoryDungeonSeasonLevelUI m_easyLevelUI;
	[SerializeField]
	private UIStoryDungeonSeasonLevelUI m_hardLevelUI;
	[SerializeField]
	private Text m_textTitle;
	[SerializeField]
	private Text m_textChapterNumber;
	[SerializeField]
	private Text m_textChapterNumberShadow;
	[SerializeField]
	private Image m_imageChapterBackground;
	[SerializeField]
	private Image m_imageBackground1;
	[SerializeField]
	private Image m_imageBackground2;
	[SerializeField]
	private GameObject m_objectComingsoon;
	[SerializeField]
	private Material m_grayScale;
	[SerializeField]
	private Button m_button;

	public void SetBattleEpisodeData(int episode, BattleEpisodeData data)
	{
		m_textTitle.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.episode_name);
		m_textChapterNumber.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_totalchapter"), data.chapter_num);
		m_textChapterNumberShadow.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_totalchapter"), data.chapter_num);
		if (data.live == 1)
		{
			int chapter, stage, clearStageCount;
			TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonLastClearedChapterAndStage(episode, out chapter, out stage, out clearStageCount);

			{
				// The mode number passed to the level UI must match the mode compared in the
				// reward lookup, since both identify the same claim.
				int mode = 1;
				m_easyLevelUI.SetLastClearedChapterAndStage(episode, mode, data, chapter, stage,
					null != TMonoSingleton<UserManager>.Instance.episodeClearRewardInfos.Find(info => (int)info.episode == episode && info.mode == 1u));
			}

			{
				int mode = 2;
				m_hardLevelUI.SetLastClearedChapterAndStage(episode, mode, data, clearStageCount,
					null != TMonoSingleton<UserManager>.Instance.episodeClearRewardInfos.Find(info => (int)info.episode == episode && info.mode == 2u));
			}

			m_easyLevelUI.Display(true);
			m_hardLevelUI.Display(true);
			m_objectComingsoon.SetActive(false);
			// Clearing the materials undoes any grayscale applied when this card was last filled
			// with a non-live episode.
			m_imageBackground1.material = null;
			m_imageBackground2.material = null;
			m_imageChapterBackground.material = null;
			m_button.interactable = true;
		}
		else
		{
			m_easyLevelUI.Display(false);
			m_hardLevelUI.Display(false);
			m_objectComingsoon.SetActive(true);
			m_imageBackground1.material = m_grayScale;
			m_imageBackground2.material = m_grayScale;
			m_imageChapterBackground.material = m_grayScale;
			m_button.interactable = false;
		}

	}
}
