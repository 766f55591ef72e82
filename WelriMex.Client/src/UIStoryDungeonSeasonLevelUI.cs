/*
 * Shows one difficulty mode's progress through an episode as a slider and a whole-number
 * percentage, plus the reward claim state. Both setters treat an episode as chapter_num times ten
 * stages and store the episode and mode that OnClickGetRewardButton later sends in an
 * EpisodeClearRewardRequest. On success, the claim is recorded in the user's local reward list and
 * the view switches to its done state.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;

public class UIStoryDungeonSeasonLevelUI : MonoBehaviour
{
	[SerializeField]
	private Slider m_slider;
	[SerializeField]
	private Text m_textProgress;
	[SerializeField]
	private Text m_textProgressShadow;
	[SerializeField]
	private GameObject m_enableRewardButton;
	[SerializeField]
	private GameObject m_disableRewardButton;
	[SerializeField]
	private GameObject m_rewardDoneText;

	private int m_episode;
	private int m_mode;

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public void SetLastClearedChapterAndStage(int episode, int mode, BattleEpisodeData data, int chapter, int stage, bool reward)
	{
		m_episode = episode;
		m_mode = mode;

		// Counts ten stages per chapter and uses only the chapter id's last two digits. Chapter
		// 203, stage 4 gives (3 - 1) * 10 + 4 = 24; with chapter_num 5, the max is 50, the slider
		// is 0.48 and the text reads "48%".
		float finalChapter = (chapter % 100 - 1) * 10 + stage;
		float progressMax = data.chapter_num * 10;

		m_slider.value = finalChapter / progressMax;
		string progress = string.Format("{0}%", (int)(m_slider.value * 100));
		m_textProgress.text = progress;
		m_textProgressShadow.text = progress;

		// 보상 버튼 설정
		m_enableRewardButton.SetActive(!reward && finalChapter >= progressMax);
		m_disableRewardButton.SetActive(!reward && finalChapter < progressMax);

		// 보상 받음 표시
		m_rewardDoneText.SetActive(reward);
	}

	public void SetLastClearedChapterAndStage(int episode, int mode, BattleEpisodeData data, int clearStageCount, bool reward)
	{
		m_episode = episode;
		m_mode = mode;

		// This overload takes the cleared stage count directly instead of deriving it from a
		// chapter and stage.
		float finalChapter = clearStageCount;
		float progressMax = data.chapter_num * 10;

		m_slider.value = finalChapter / progressMax;
		string progress = string.Format("{0}%", (int)(m_slider.value * 100));
		m_textProgress.text = progress;
		m_textProgressShadow.text = progress;

		// 보상 버튼 설정
		m_enableRewardButton.SetActive(!reward && finalChapter >= progressMax);
		m_disableRewardButton.SetActive(!reward && finalChapter < progressMax);

		// 보상 받음 표시
		m_rewardDoneText.SetActive(reward);
	}

	public void OnClickGetRewardButton()
	{
		UIIndicator.Display(true, true);
		EpisodeClearRewardRequest episodeClearRewardRequest = new EpisodeClearRewardRequest();
		episodeClearRewardRequest.episode = (uint)m_episode;
		episodeClearRewardRequest.mode = (uint)m_mode;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<EpisodeClearRewardRequest, EpisodeClearRewardResult>(episodeClearRewardRequest,
			delegate (EpisodeClearRewardResult result)
			{
				EpisodeClearRewardInfo episodeClearRewardInfo = new EpisodeClearRewardInfo();
				episodeClearRewardInfo.episode = (uint)m_episode;
				episodeClearRewardInfo.mode = (uint)m_mode;
				// Recording the claim in episodeClearRewardInfos lets UIStoryDungeonSeasonView's
				// reward lookup find it next time without a reload.
				TMonoSingleton<UserManager>.Instance.episodeClearRewardInfos.Add(episodeClearRewardInfo);

				this.m_enableRewardButton.SetActive(false);
				this.m_disableRewardButton.SetActive(false);
				this.m_rewardDoneText.SetActive(true);

				UIIndicator.Display(false, true);
			},
					delegate (RequestErrorType error)
					{
						// On error, only the indicator is hidden; the buttons keep their state, so
						// the claim can be tried again.
						UIIndicator.Display(false, true);
					});
	}
}
