/*
 * Shows the local player's guild: emblem, level and experience, master, members, description, the
 * player's own guild points, weekly and total ranking, passive skills and the weekly reward
 * button. Refresh drives everything: it requests the guild's ranking, then reloads the player's
 * guild data, and only after both callbacks runs displayView and requestAndSetRankingUIs and makes
 * the view visible. Those steps read shared manager state (SocialManager, RankingManager,
 * UserManager) that the requests have just updated, so they must run in that order.
 * OnClickGetRewardButton claims the weekly guild reward and re-evaluates the button sprite
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIGuildInformationView : MonoBehaviour
{
	[SerializeField]
	private Image m_imageEmblemIcon = null;
	[SerializeField]
	private Text m_textGuildName = null;
	[SerializeField]
	private Text m_textGuildNameShadow = null;
	[SerializeField]
	private Text m_textExp = null;
	[SerializeField]
	private Text m_textExpShadow = null;
	[SerializeField]
	private Slider m_sliderExp = null;
	[SerializeField]
	private Text m_textGuildMasterNickname = null;
	[SerializeField]
	private Text m_textGuildMembers = null;
	[SerializeField]
	private Text m_textGuildDescription = null;
	[SerializeField]
	private Text m_textMyGuildPoints = null;
	[SerializeField]
	private Text m_textMyGuildPointsShadow = null;
	[SerializeField]
	private Text m_textWeeklyRanking = null;
	[SerializeField]
	private Text m_textTotalRanking = null;
	[SerializeField]
	private List<UIGuildPassiveSkill> m_guildPassiveSkills = null;
	[SerializeField]
	private Button m_buttonGetReward = null;
	[SerializeField]
	private Sprite m_spriteEnableGetRewardButton = null;
	[SerializeField]
	private Sprite m_spriteDisableGetRewardButton = null;

	/// <summary>
	/// The two requests are nested so the view is drawn only after both have answered; the error
	/// strings passed to the callbacks are not inspected, so drawing happens whatever they hold.
	/// taskDone is called last on every path.
	/// </summary>
	public void Refresh(System.Action taskDone = null)
	{
		if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
		{
			TMonoSingleton<RankingManager>.Instance.RequestGuildRanking(new List<ulong>() { TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId }, delegate (string requestGuildRankingError)
			{
				TMonoSingleton<SocialManager>.Instance.RequestMyGuildData(delegate (string error) {
					displayView(TMonoSingleton<SocialManager>.Instance.MyGuildInfo);
					requestAndSetRankingUIs();
					Display(true);
					if (taskDone != null)
						taskDone();
				});
			});
		}
		else
		{
			// Without a guild nothing is requested or shown, but taskDone is still called so a
			// caller waiting on it is released.
			if (taskDone != null)
				taskDone();
		}
	}

	public void Display(bool display)
	{
		this.gameObject.SetActive(display);
	}

	private void displayView(GuildInfo guildInfo)
	{
		setEmblemIcon(CommonDCUILogic.GetGuildEmblemIcon(TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)guildInfo.emblem].resource));
		int exp;
		// Converts the guild's total points into a level; exp receives the progress value
		// displayed against that level's requirement.
		int lv = CommonDCUILogic.CalculateGuildLevel(guildInfo.point, out exp);
		setGuildName(string.Format("<color=#FFB005FF>Lv.{0}</color> {1}", lv, guildInfo.name));
		// This level row supplies both the experience requirement and the member cap used below.
		GuildLevelData guildLevelData = TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[lv];
		setGuildExp(exp, guildLevelData.exp);
		// The master's nickname is looked up in the kDeck1 player table by the guild's admin id.
		setGuildMasterNickname(TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][guildInfo.admin].nickname);
		// A player with no member info is shown as having 0 guild points.
		if (TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo != null)
			setMyGuildPoints(TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.guildPoint);
		else
			setMyGuildPoints(0u);
		setGuildMembers((int)guildInfo.member, guildLevelData.member_max);
		setGuildDescription(guildInfo.desc);
		setGuildSkillUI(lv);
		setGetRewardButton();
	}

	private void setEmblemIcon(Sprite sprite)
	{
		m_imageEmblemIcon.EnableSprite(sprite, true, 0.63f, 1f);
	}

	private void setGuildName(string nameString)
	{
		m_textGuildName.text = nameString;
		m_textGuildNameShadow.text = nameString;
	}

	private void setGuildExp(int current, int require)
	{
		// A requirement of 0 marks the top level: the text reads "MAX" and the slider is full.
		// Otherwise, e.g. 30 of 120 shows "30/120" and a slider value of 0.25.
		if (require == 0)
		{
			string text = "MAX";
			m_textExp.text = text;
			m_textExpShadow.text = text;
			m_sliderExp.value = 1;
		}
		else
		{
			string text = string.Format("{0}/{1}", current, require);
			m_textExp.text = text;
			m_textExpShadow.text = text;
			m_sliderExp.value = ((float)current / (float)require);
		}
	}

	private void setGuildMasterNickname(string masterNickname)
	{
		m_textGuildMasterNickname.text = string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_guildmaster"), masterNickname);
	}

	private void setGuildMembers(int current, int maximum)
	{
		m_textGuildMembers.text = string.Format("{0}/{1}", current, maximum);
	}

	private void setGuildDescription(string description)
	{
		m_textGuildDescription.text = description;
	}

	private void setMyGuildPoints(uint points)
	{
		m_textMyGuildPoints.text = points.ToString();
		m_textMyGuildPointsShadow.text = points.ToString();
	}

	private void requestAndSetRankingUIs()
	{
		var guildInfo = TMonoSingleton<SocialManager>.Instance.MyGuildInfo;
		// A rank of 0 means unranked and shows the "nothing rank" string instead. The empty-string
		// arguments fill {2} and {4} with nothing, so weekly points 1500 and rank 12 give the
		// label, " : 1500", a line break and a coloured "12".
		if (TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking != 0)
		{
			string rankingString = string.Format("{0} : {1}{2}\n<color=#F5C903>{3}{4}</color>"
												, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly")
												, guildInfo.point_weekly, string.Empty
												, TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking, string.Empty);
			setWeeklyRanking(rankingString);
		}
		else
		{
			setWeeklyRanking(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
		}

		if (TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking != 0)
		{
			string rankingString = string.Format("{0} : {1}{2}\n<color=#5B3102>{3}{4}</color>"
												, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_total")
												, guildInfo.point, string.Empty
												, TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking, string.Empty);
			setTotalRanking(rankingString);
		}
		else
		{
			setTotalRanking(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
		}
	}

	private void setWeeklyRanking(string text)
	{
		m_textWeeklyRanking.text = text;
	}

	private void setTotalRanking(string text)
	{
		m_textTotalRanking.text = text;
	}

	private void setGuildSkillUI(int guildLevel)
	{
		// Slot i shows the skill with id i+1 and that level's skillList[i] entry; slots whose id
		// is not in the skill table are hidden.
		for (int i = 0; i < m_guildPassiveSkills.Count; ++i)
		{
			int id = i + 1;

			if (TMonoSingleton<LogicDataManager>.Instance.GuildSkillDataStorage.GuildSkillDataDict.ContainsKey(id))
			{
				var guildLevelData = TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel];
				m_guildPassiveSkills[i].SetSkill(TMonoSingleton<LogicDataManager>.Instance.GuildSkillDataStorage.GuildSkillDataDict[i + 1], guildLevel, guildLevelData.skillList[i]);
				m_guildPassiveSkills[i].gameObject.SetActive(true);
			}
			else
			{
				m_guildPassiveSkills[i].gameObject.SetActive(false);
			}
		}
	}

	private void setGetRewardButton()
	{
		RankingRewardCheckResult rankingRewardCheckResult;
		// The button shows the enabled sprite only when a weekly guild result exists and is
		// available; a missing entry counts as unavailable.
		if (TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kGuildWeekly, out rankingRewardCheckResult))
		{
			m_buttonGetReward.image.EnableSprite(rankingRewardCheckResult.isAvailable ? m_spriteEnableGetRewardButton : m_spriteDisableGetRewardButton);
		}
		else
		{
			m_buttonGetReward.image.EnableSprite(m_spriteDisableGetRewardButton);
		}
	}

	public void OnClickGetRewardButton()
	{
		// The click sound plays before the check, so it sounds even when no reward can be claimed.
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		RankingRewardCheckResult rankingRewardCheckResult;
		TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kGuildWeekly, out rankingRewardCheckResult);
		// TryGetValue leaves the result null when no entry exists, so this null check also covers
		// the missing case.
		if (rankingRewardCheckResult != null && rankingRewardCheckResult.isAvailable)
		{
			// A non-empty error ends the callback silently; on success the reward package is
			// looked up by id, shown in the popup with the formatted rank, and the button sprite
			// is recomputed from the updated results.
			TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward(RankingType.kGuildWeekly, (string error, int rewardId) => {
				if (!string.IsNullOrEmpty(error))
					return;
				PackageTableData rewardData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup(
					TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_weeklyrewarddescription1"),
					string.Format("{0} {1}", CommonDCUILogic.ConvertRankingString(rankingRewardCheckResult.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_rankingunit")),
					rewardData);
				setGetRewardButton();
			});
		}
		else
		{
			// When nothing is claimable, a text message is shown instead of sending a request.
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly_reward_empty"));
		}
	}
}
