/*
 * Shows one story-dungeon stage on the join screen and runs the clear-ticket flow, which spends
 * tickets to collect a cleared stage's rewards without playing it. SetStage caches the chapter,
 * stage and stage data, fills the base join view, and reads the ticket count from the VIP benefit
 * bag into the selection view. The other handlers read those cached fields, so SetStage must run
 * first. The raid button opens the selection view; its OK button sends the use request, whose
 * success callback spends tickets, calls SetStage again, applies rewards and swaps to the reward
 * view.
 */
using DCClient.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinStoryDungeonView : UIJoinDungeonView
{
	/// <summary>
	/// Set only by SetStage and read by the pointer handlers, the stamina check and the
	/// clear-ticket request; the request's success callback passes it back into SetStage.
	/// </summary>
	private StageData m_currentStageData;

	private int m_currentChapter;

	private int m_currentStage;

	/// <summary>
	/// Ticket count taken from the kDungeonClearTicket VIP benefit on every SetStage call; the raid
	/// button checks it before opening the selection view.
	/// </summary>
	private int m_currentRaidTicket;

	[SerializeField]
	private UIStoryDungeonRepeatJoinView m_repeatJoinView;

	[SerializeField]
	protected Text m_textRaitCouponCount;

	[SerializeField]
	private UIStoryDungeonClearTicketView m_clearTicketView;

	[SerializeField]
	private UIStoryDungeonClearTicketRewardView m_clearTicketRewardView;

	[SerializeField]
	private Text m_textDungeonLevel;

	[SerializeField]
	private Text m_textDungeonLevelShadow;

	public UIStoryDungeonRepeatJoinView GetRepeatJoinView()
	{
		return this.m_repeatJoinView;
	}

	/// <summary>
	/// Closes at most one sub-view per press, checked in the order repeat-join, clear-ticket,
	/// reward, and returns true so the caller can treat the press as handled; returns false when
	/// none is open.
	/// </summary>
	public bool OnBackPressed()
	{
		if (this.m_repeatJoinView.gameObject.activeSelf)
		{
			this.m_repeatJoinView.Display(false);
			return true;
		}
		if (this.m_clearTicketView.gameObject.activeSelf)
		{
			this.m_clearTicketView.Display(false);
			return true;
		}
		if (this.m_clearTicketRewardView.gameObject.activeSelf)
		{
			this.m_clearTicketRewardView.Display(false);
			return true;
		}
		return false;
	}

	public void SetStage(int chapter, int stage, StageData stageData)
	{
		this.m_currentChapter = chapter;
		this.m_currentStage = stage;
		this.m_currentStageData = stageData;
		// The level comes from the chapter number: chapter 1203 gives 1203 % 1000 = 203, then 203
		// / 100 = 2, and SetDungeonLevel shows the chapter as 1203 % 100 = 3.
		this.SetDungeonLevel(chapter % 1000 / 100, chapter, stage);
		base.setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(stageData.stage_name));
		base.setRequireStamina(stageData.energy);
		base.setBossMonster(stageData.view_boss);
		base.setNormalMonsterSlots(stageData.view_monList);
		base.setItemIcons(stageData.view_rewardList);
		base.RefreshUserInformation();
		// Read fresh on each call, so after a use request calls SetStage again, the label and the
		// selection view's upper bound show the reduced count.
		this.m_currentRaidTicket = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kDungeonClearTicket);
		this.SetRaitCoupon(this.m_currentRaidTicket);
		this.m_clearTicketView.SetClearTicket(this.m_currentRaidTicket);
		base.setDungeonLevel(stageData.enemy_atk);
	}

	public void SetRaitCoupon(int count)
	{
		if (null != this.m_textRaitCouponCount)
		{
			this.m_textRaitCouponCount.text = count.ToString();
		}
	}

	public void PointerDownMonster(int index)
	{
		// Slot 0 is the boss and slots 1..Count map to view_monList[index - 1]. With three listed
		// monsters, index 2 reads view_monList[1], and index 4 falls to the else branch with id 0.
		// The slot rect is always looked up with the raw index.
		if (index <= this.m_currentStageData.view_monList.Count)
		{
			int monster_id = (index != 0) ? this.m_currentStageData.view_monList[index - 1] : this.m_currentStageData.view_boss;
			this.m_monsterDescription.SetDescription(monster_id, this.m_imageListMonsterSlotRect[index]);
		}
		else
		{
			this.m_monsterDescription.SetDescription(0, this.m_imageListMonsterSlotRect[index]);
		}
	}

	public void PointerEnterMonster(int index)
	{
		// Only refreshes a description that is already enabled, so hovering alone never opens one.
		if (this.m_monsterDescription.IsEnable)
		{
			if (index <= this.m_currentStageData.view_monList.Count)
			{
				int monster_id = (index != 0) ? this.m_currentStageData.view_monList[index - 1] : this.m_currentStageData.view_boss;
				this.m_monsterDescription.SetDescription(monster_id, this.m_imageListMonsterSlotRect[index]);
			}
			else
			{
				this.m_monsterDescription.SetDescription(0, this.m_imageListMonsterSlotRect[index]);
			}
		}
	}

	public void OnClickJoinViewRaidButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// The stage must already have a clear record for this chapter and stage; that is checked
		// before the ticket count, so an uncleared stage shows the first message even with no
		// tickets.
		if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(this.m_currentChapter, this.m_currentStage) == null)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_useclearticketfailed1"));
		}
		else if (this.m_currentRaidTicket <= 0)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughstorydungeonclearticket"));
		}
		else
		{
			// ResetView sets the selection back to 1 before the view is shown.
			this.m_clearTicketView.ResetView();
			this.m_clearTicketView.Display(true);
		}
	}

	public void OnClickClearTicketViewOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		int currentSelectionCount = this.m_clearTicketView.GetCurrentSelectionCount();
		this.RequestUseClearTicket(currentSelectionCount);
	}

	public void OnClickClearTicketViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		this.m_clearTicketView.Display(false);
	}

	public void OnClickClearTicketRewardViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		this.m_clearTicketRewardView.Display(false);
	}

	/// <summary>
	/// The loading indicator is shown here and hidden in both the success and the error callback.
	/// </summary>
	public void RequestUseClearTicket(int count)
	{
		UIIndicator.Display(true, true);
		DungeonUseClearTicketRequest dungeonUseClearTicketRequest = new DungeonUseClearTicketRequest();
		dungeonUseClearTicketRequest.chapter = (uint)this.m_currentChapter;
		dungeonUseClearTicketRequest.stage = (uint)this.m_currentStage;
		dungeonUseClearTicketRequest.count = (uint)count;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonUseClearTicketRequest, DungeonUseClearTicketResult>(dungeonUseClearTicketRequest, delegate(DungeonUseClearTicketResult dungeonUseClearTicketResult)
		{
			// Spends the tickets locally first, so the SetStage call that follows reads the
			// reduced benefit value into m_currentRaidTicket, the label and the selection view.
			TMonoSingleton<UserManager>.Instance.VipBag.UseBenefit(VipBenefitType.kDungeonClearTicket, count);
			this.SetStage(this.m_currentChapter, this.m_currentStage, this.m_currentStageData);
			// SetRewards reads UserManager's level and exp and may raise them; it runs before the
			// AddReward loop below.
			this.m_clearTicketRewardView.SetRewards(dungeonUseClearTicketResult.rewardResults);
			for (int i = 0; i < dungeonUseClearTicketResult.rewardResults.Count; i++)
			{
				TMonoSingleton<UserManager>.Instance.AddReward(dungeonUseClearTicketResult.rewardResults[i], false);
			}
			this.m_clearTicketView.Display(false);
			this.m_clearTicketRewardView.Display(true);
			GoogleAnalyticsLS.StageLogEvent("ClearTicket", this.m_currentStageData.stage_name, TMonoSingleton<UserManager>.Instance.Level, 0, 0);
			UIIndicator.Display(false, true);
			TMonoSingleton<UIManager>.Instance.MaterialRefresh();
		}, delegate(RequestErrorType error)
		{
			// On error only the indicator is hidden: no tickets are spent and the selection view
			// stays open.
			UIIndicator.Display(false, true);
		});
	}

	/// <summary>
	/// The level picks the string key static_storydungeonlevel_{level + 1} and the colour, green
	/// for 0 and red otherwise. Level 0, chapter 1005, stage 7 gives that key's text followed by
	/// "5-7".
	/// </summary>
	public void SetDungeonLevel(int level, int chapter, int stage)
	{
		string text = string.Format("{0} {1}-{2}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_storydungeonlevel_{0}", level + 1)), chapter % 100, stage);
		this.m_textDungeonLevel.text = text;
		this.m_textDungeonLevelShadow.text = text;
		this.m_textDungeonLevel.color = ((level != 0) ? new Color(0.85f, 0f, 0f) : new Color(0.28f, 0.75f, 0f));
	}

	/// <summary>
	/// Without enough stamina for the stage, it shows an alert whose button 1 opens the currency
	/// shop on tab 4 and returns false without calling the base join.
	/// </summary>
	public override bool ProcessJoinDungeon()
	{
		bool result;
		if (!TMonoSingleton<UserManager>.Instance.IsEnoughStamina(this.m_currentStageData.energy))
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += new Action<int>(delegate(int index)
			{
				if (index == 1)
				{
					UIShopCurrency uIShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
					uIShopCurrency.OnTab(4);
				}
			});
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughstamina"), true, popupViewDelegate, null, false);
			result = false;
		}
		else
		{
			result = base.ProcessJoinDungeon();
		}
		return result;
	}
}
