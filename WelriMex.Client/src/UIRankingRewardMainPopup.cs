/*
 * Shows the weekly ranking reward panels for PvP, the infinite dungeon and the guild, and lets the
 * player claim each reward. DrawPopup looks up each panel's entry in a dictionary keyed by
 * RankingType and keeps it in a field. A found entry shows its score, rank and an enabled or
 * disabled button sprite. A missing entry blanks those texts and shows an unlock or not-yet-earned
 * message instead. The click handlers read the same fields to decide whether to send
 * RequestRankingReward. A successful claim shows the reward popup and then calls RefreshView,
 * which redraws from UserRankingRewardBag's dictionary.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using PelbeLor.Library;
using WelriMex.Logic;

public class UIRankingRewardMainPopup : UIPopupBase
{
	/// <summary>
	/// Each Text field has a matching Shadow field, and every setter below writes the same string
	/// to both.
	/// </summary>
	[SerializeField]
	private Text m_textPvPScore;
	[SerializeField]
	private Text m_textPvPScoreShadow;
	[SerializeField]
	private Text m_textPvPRank;
	[SerializeField]
	private Text m_textPvPRankShadow;
	[SerializeField]
	private Button m_buttonPvP;
	[SerializeField]
	private GameObject m_objectPvPEnable;
	[SerializeField]
	private GameObject m_objectPvPDisable;
	[SerializeField]
	private Text m_textPvPDisableDescription;
	[SerializeField]
	private Text m_textPvPDisableDescriptionShadow;
	[SerializeField]
	private Text m_textInfiniteDungeonScore;
	[SerializeField]
	private Text m_textInfiniteDungeonScoreShadow;
	[SerializeField]
	private Text m_textInfiniteDungeonRank;
	[SerializeField]
	private Text m_textInfiniteDungeonRankShadow;
	[SerializeField]
	private Button m_buttonInfiniteDungeon;
	[SerializeField]
	private GameObject m_objectInfiniteDungeonEnable;
	[SerializeField]
	private GameObject m_objectInfiniteDungeonDisable;
	[SerializeField]
	private Text m_textInfiniteDungeonDisableDescription;
	[SerializeField]
	private Text m_textInfiniteDungeonDisableDescriptionShadow;
	[SerializeField]
	private Text m_textGuildScore;
	[SerializeField]
	private Text m_textGuildScoreShadow;
	[SerializeField]
	private Text m_textGuildRank;
	[SerializeField]
	private Text m_textGuildRankShadow;
	[SerializeField]
	private Button m_buttonGuild;
	[SerializeField]
	private GameObject m_objectGuildEnable;
	[SerializeField]
	private GameObject m_objectGuildDisable;
	[SerializeField]
	private Text m_textGuildDisableDescription;
	[SerializeField]
	private Text m_textGuildDisableDescriptionShadow;
	/// <summary>
	/// These two sprites are shared by all three claim buttons; each setter picks one from its
	/// isAvailable argument.
	/// </summary>
	[SerializeField]
	private Sprite m_spriteEnableButton;
	[SerializeField]
	private Sprite m_spriteDisableButton;
	
	/// <summary>
	/// DrawPopup fills these and the click handlers read them. When a TryGetValue misses, its field
	/// becomes null, which selects the disabled view and the empty-reward message on click. When
	/// PvP is switched off, TryGetValue is not called, so m_pvpRankingReward keeps its value from
	/// any earlier draw (null on the first).
	/// </summary>
	private RankingRewardCheckResult m_pvpRankingReward = null;
	private RankingRewardCheckResult m_infiniteDungeonRankingReward = null;
	private RankingRewardCheckResult m_guildRankingReward = null;

	/// <summary>
	/// The three panels are handled one after another and do not depend on each other; the
	/// dictionary must be non-null.
	/// </summary>
	public void DrawPopup(Dictionary<RankingType, RankingRewardCheckResult> rankingRewardDataDict)
	{
		var globalValueData = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;

		// Only a pvp_enable_aos value of exactly 1 shows the PvP panel; any other value hides it.
		var pvpAvailable = globalValueData.pvp_enable_aos == 1 ? true : false;

		if( pvpAvailable )
		{
			if (rankingRewardDataDict.TryGetValue(RankingType.kPVP, out m_pvpRankingReward))
			{
				// The score gets "n0" grouping with the unit appended directly, so 12345 becomes
				// "12,345" plus static_scoreunit under a comma-grouping culture. The rank is
				// ConvertRankingString's result, a space, then static_rankingunit.
				setPvPReward (string.Format ("{0}{1}", m_pvpRankingReward.score.ToString ("n0"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_scoreunit")),
					string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_pvpRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
					m_pvpRankingReward.isAvailable);
			} else
			{
				// The texts are blanked and the disabled sprite is set before the message is
				// chosen, so no values from an earlier draw remain visible.
				setPvPReward (string.Empty, string.Empty, false);

				bool isEnablePvP = CommonDCUILogic.CheckEnablePvP (TMonoSingleton<UserManager>.Instance.Level);
				// CheckEnablePvP gets the current user level. The locked message fills its {0}
				// placeholder with open_level_pvp.
				string disableDescription = isEnablePvP
					// 아직 순위보상을 획득하지 못했을 때 
					? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription3")
					// 순위보상을 아직 해금하지 못했을 때
					: string.Format (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription2"), TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.open_level_pvp);

				setPvPDisableDescription (disableDescription);
			}
			// m_objectPvPContent is declared further down the class and hides or shows the whole
			// PvP panel.
			m_objectPvPContent.gameObject.SetActive(true);
		} else
		{
			m_objectPvPContent.gameObject.SetActive(false);
		}

		// These toggles follow the field rather than pvpAvailable, and exactly one of the enable
		// and disable objects is active.
		m_objectPvPEnable.SetActive (m_pvpRankingReward != null);
		m_objectPvPDisable.SetActive (m_pvpRankingReward == null);
		
		if (rankingRewardDataDict.TryGetValue (RankingType.kBattleInfinite, out m_infiniteDungeonRankingReward))
		{
			// The infinite dungeon score uses the static_floor unit in place of static_scoreunit;
			// the rank is formatted the same way as the PvP rank.
			setInfiniteDungeonReward (string.Format ("{0}{1}", m_infiniteDungeonRankingReward.score.ToString ("n0"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_floor")),
				string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_infiniteDungeonRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
				m_infiniteDungeonRankingReward.isAvailable);
		} else
		{
			setInfiniteDungeonReward (string.Empty, string.Empty, false);

			// The locked message for this panel fills {0} with open_level_infinite.
			bool isEnableInfiniteDungeon = CommonDCUILogic.CheckEnableInfiniteDungeon (TMonoSingleton<UserManager>.Instance.Level);
			string disableDescription = isEnableInfiniteDungeon
				// 아직 순위보상을 획득하지 못했을 때 
				? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription3")
				// 순위보상을 아직 해금하지 못했을 때
				: string.Format (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription2"), TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.open_level_infinite);
			setInfiniteDungeonDisableDescription (disableDescription);
		}

		m_objectInfiniteDungeonEnable.SetActive (m_infiniteDungeonRankingReward != null);
		m_objectInfiniteDungeonDisable.SetActive (m_infiniteDungeonRankingReward == null);

		// The guild panel is keyed by kGuildWeekly and repeats the PvP formatting, using
		// static_scoreunit.
		if (rankingRewardDataDict.TryGetValue (RankingType.kGuildWeekly, out m_guildRankingReward))
		{
			setGuildReward (string.Format ("{0}{1}", m_guildRankingReward.score.ToString ("n0"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_scoreunit")),
				string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_guildRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
				m_guildRankingReward.isAvailable);
		} else
		{
			setGuildReward (string.Empty, string.Empty, false);

			// The locked message for this panel fills {0} with open_level_guild.
			bool isEnableGuildContent = CommonDCUILogic.CheckEnableGuildContent (TMonoSingleton<UserManager>.Instance.Level);
			string disableDescription = isEnableGuildContent
				// 아직 순위보상을 획득하지 못했을 때 
				? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription3")
				// 순위보상을 아직 해금하지 못했을 때
				: string.Format (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription2"), TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.open_level_guild);
			setGuildDisableDescription (disableDescription);
		}

		m_objectGuildEnable.SetActive (m_guildRankingReward != null);
		m_objectGuildDisable.SetActive (m_guildRankingReward == null);
	}

	/// <summary>
	/// Writes the score and rank to both labels and their shadows. The button is only re-skinned
	/// here and is not made non-interactable, so the click handler must check isAvailable itself.
	/// </summary>
	private void setPvPReward(string score, string rank, bool isAvailable)
	{
		m_textPvPScore.text = score;
		m_textPvPScoreShadow.text = score;
		m_textPvPRank.text = rank;
		m_textPvPRankShadow.text = rank;

		m_buttonPvP.image.EnableSprite(isAvailable ? m_spriteEnableButton : m_spriteDisableButton);
	}

	private void setPvPDisableDescription(string description)
	{
		m_textPvPDisableDescription.text = description;
		m_textPvPDisableDescriptionShadow.text = description;
	}

	private void setInfiniteDungeonDisableDescription(string description)
	{
		m_textInfiniteDungeonDisableDescription.text = description;
		m_textInfiniteDungeonDisableDescriptionShadow.text = description;
	}

	private void setGuildDisableDescription(string description)
	{
		m_textGuildDisableDescription.text = description;
		m_textGuildDisableDescriptionShadow.text = description;
	}

	private void setInfiniteDungeonReward(string score, string rank, bool isAvailable)
	{
		m_textInfiniteDungeonScore.text = score;
		m_textInfiniteDungeonScoreShadow.text = score;
		m_textInfiniteDungeonRank.text = rank;
		m_textInfiniteDungeonRankShadow.text = rank;

		m_buttonInfiniteDungeon.image.EnableSprite(isAvailable ? m_spriteEnableButton : m_spriteDisableButton);
	}

	private void setGuildReward(string score, string rank, bool isAvailable)
	{
		m_textGuildScore.text = score;
		m_textGuildScoreShadow.text = score;
		m_textGuildRank.text = rank;
		m_textGuildRankShadow.text = rank;

		m_buttonGuild.image.EnableSprite(isAvailable ? m_spriteEnableButton : m_spriteDisableButton);
	}

	/// <summary>
	/// Redraws from the user's stored reward dictionary. Each successful claim calls this so the
	/// panels match that dictionary after the request.
	/// </summary>
	public void RefreshView()
	{
		DrawPopup (TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict);
	}

	/// <summary>
	/// The click sound plays on every press, whether or not a claim is sent.
	/// </summary>
	public void OnClickGetPvPRewardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (LobbyAudioClipType.bt_smallButton));

		// A null field means no entry was found, and isAvailable false means nothing can be
		// claimed. Both cases only show the static_weekly_reward_empty message.
		if (m_pvpRankingReward != null && m_pvpRankingReward.isAvailable)
		{
			// The callback stops on an error, and otherwise looks up rewardId directly with the
			// dictionary indexer. An id that is not in the package table throws
			// KeyNotFoundException.
			TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward (RankingType.kPVP, (error, rewardId) =>
				{
					// On an error nothing is shown and the view is not redrawn.
					if (!string.IsNullOrEmpty (error))
						return;
					var packageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];

					// The ranking is read from m_pvpRankingReward before RefreshView runs. The
					// redraw can replace or null the field, so this call must stay ahead of
					// RefreshView.
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription1"),
						string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_pvpRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
						packageTableData);

					RefreshView ();
				});
		} else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_weekly_reward_empty"));
		}
	}

	[SerializeField]
	private GameObject m_objectPvPContent;

	/// <summary>
	/// Follows the same flow as the PvP claim for the kBattleInfinite entry.
	/// </summary>
	public void OnClickGetInfiniteDungeonRewardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (LobbyAudioClipType.bt_smallButton));

		if (m_infiniteDungeonRankingReward != null && m_infiniteDungeonRankingReward.isAvailable)
		{
			TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward (RankingType.kBattleInfinite, (error, rewardId) =>
				{
					if (!string.IsNullOrEmpty (error))
						return;
					var packageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];

					// As in the PvP callback, the field is read before RefreshView replaces it.
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription1"),
						string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_infiniteDungeonRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
						packageTableData);

					RefreshView ();
				});
		} else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_weekly_reward_empty"));
		}
	}

	/// <summary>
	/// Follows the same flow as the PvP claim, using the kGuildWeekly entry held in
	/// m_guildRankingReward.
	/// </summary>
	public void OnClickGetGuildRaidButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (LobbyAudioClipType.bt_smallButton));

		if (m_guildRankingReward != null && m_guildRankingReward.isAvailable)
		{
			TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward (RankingType.kGuildWeekly, (error, rewardId) =>
				{
					if (!string.IsNullOrEmpty (error))
						return;
					var packageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];

					// As in the PvP callback, the field is read before RefreshView replaces it.
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_weeklyrewarddescription1"),
						string.Format ("{0} {1}", CommonDCUILogic.ConvertRankingString (m_guildRankingReward.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_rankingunit")),
						packageTableData);

					RefreshView ();
				});
		} else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_weekly_reward_empty"));
		}
	}

	public void CancelButtonClicked()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (LobbyAudioClipType.bt_smallButton));

		// Reports button id 0 through UIPopupBase's buttonClickEvent, the same call the other
		// cancel handlers make.
		buttonClickEvent(0, true);
	}
}
