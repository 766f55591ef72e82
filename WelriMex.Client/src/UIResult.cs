/*
 * Runs the result screen shown after a dungeon run, and the buttons that leave it. Open must
 * follow SetBeforeLevelExp: it fills the deck cards, reward boxes, stage name and event icons,
 * then animates the character and card exp from the stored level and exp. Each exit button sets a
 * shared click guard. It may offer a friend request for the borrowed helper card's owner, then
 * tears down the dungeon and either changes to the main scene or re-enters the stage. In repeat
 * mode a coroutine retries the stage after a pause, or subscribes to stamina changes until there
 * is enough; Dispose removes that subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIResult : UIBase
{
	/// <summary>
	/// X offset of the third box when three rewards are shown; it mirrors the first box at -180,
	/// with the middle box at 0.
	/// </summary>
	private const float REWARD_POS = 180f;

	[SerializeField]
	private UIBettingView m_bettingView;

	/// <summary>
	/// One entry per deck slot. setMonsterCards hides entries past the deck size, and
	/// IncreaseMonsterCardExp walks every entry.
	/// </summary>
	[SerializeField]
	private List<UIResultMonsterCard> m_monsterCards;

	/// <summary>
	/// Holds the normal-mode buttons. SetButtonsInfinite keeps exactly one of this and the infinite
	/// parent active, and Open hides both during a repeat run.
	/// </summary>
	[SerializeField]
	private GameObject m_buttonNormalParent;

	[SerializeField]
	private GameObject m_buttonInfiniteParent;

	[SerializeField]
	private List<GameObject> m_buttonInfiniteList;

	[SerializeField]
	private List<Animator> m_animatorListRewardBox;

	/// <summary>
	/// Indexed in parallel with m_rewardObjects and m_rewardIcons: entry i shows the amount of
	/// reward i.
	/// </summary>
	[SerializeField]
	private List<Text> m_textListRewardValue;

	/// <summary>
	/// Reward box roots, one per reward slot. sortReward addresses entries 0 to 2, so at least
	/// three are needed. Each root carries an Animator with a "RewardBoxOpen" state.
	/// </summary>
	[SerializeField]
	private List<GameObject> m_rewardObjects;

	[SerializeField]
	private List<Image> m_rewardIcons;

	/// <summary>
	/// Parallel to the reward boxes; a slot is shown only when its reward is a monster card (reward
	/// type 5).
	/// </summary>
	[SerializeField]
	private List<UIMonsterCardSlot> m_rewardMonsterCardSlots;

	/// <summary>
	/// Parallel to the reward boxes; a slot is shown only when its reward is equipment (reward type
	/// 12).
	/// </summary>
	[SerializeField]
	private List<UIEquipmentItemSlot> m_rewardEquipmentItems;

	/// <summary>
	/// Re-activated on every Open. Its count is also the loop bound when the boxes are opened
	/// together.
	/// </summary>
	[SerializeField]
	private List<GameObject> m_rewardImageBox;

	[SerializeField]
	private List<GameObject> m_particles;

	/// <summary>
	/// Each text has a shadow twin below it, and both are always given the same string.
	/// </summary>
	[SerializeField]
	private Text m_textStage;

	[SerializeField]
	private Text m_textStageShadow;

	[SerializeField]
	private Text m_textCharacterLevel;

	[SerializeField]
	private Text m_textCharacterLevelShadow;

	[SerializeField]
	private Text m_textCharacterExp;

	[SerializeField]
	private Text m_textCharacterExpShadow;

	/// <summary>
	/// Holds the fraction of the current level's required exp, 0 to 1, and drives the exp percent
	/// text.
	/// </summary>
	[SerializeField]
	private Slider m_sliderCharaterExp;

	/// <summary>
	/// True while increaseExpAnimation runs; Open resets it to false.
	/// </summary>
	private bool m_isIncreasing;

	/// <summary>
	/// Seeded by SetBeforeLevelExp. The exp animation raises it by one on each level-up, so after
	/// the animation it holds the level shown.
	/// </summary>
	private int m_beforeLevel;

	/// <summary>
	/// Exp already earned inside m_beforeLevel before this run. It is the start of the bar and is
	/// reset to 0 on a level-up.
	/// </summary>
	private int m_beforeExp;

	/// <summary>
	/// Click guard shared by the done, next-stage, defeat and replay handlers. The first click sets
	/// it; only Open clears it, so one exit runs per showing.
	/// </summary>
	private bool m_onClicked;

	[SerializeField]
	private Image m_imageEventBackground;

	/// <summary>
	/// Indexed by a time event's optionType minus one, so optionType 1 lights entry 0.
	/// </summary>
	[SerializeField]
	private List<Image> m_imageEventList;

	private List<TimeEventInfo> m_timeEventInfos;

	/// <summary>
	/// Records that staminaChanged is subscribed to UserManager.StaminaChanged, so Dispose removes
	/// the handler only when it is attached.
	/// </summary>
	private bool m_registerStaminaChangedEvent;

	/// <summary>
	/// Action run when a repeat run retries the stage; RepeatRetryEvent sets it.
	/// </summary>
	private Action m_retryEvent;

	[SerializeField]
	private UIJoinDungeonViewItemDescription m_itemDescriptionView;

	public override void Initialize()
	{
		this.m_isInitialized = true;
	}

	/// <summary>
	/// Unsubscribes the stamina handler that RepeatCurrentStoryDungeon may have left attached while
	/// waiting for stamina.
	/// </summary>
	public override void Dispose()
	{
		if (this.m_registerStaminaChangedEvent)
		{
			TMonoSingleton<UserManager>.Instance.StaminaChanged -= this.staminaChanged;
		}
	}

	/// <summary>
	/// Call before Open. Open shows this level, and the exp animation starts from this level and
	/// exp.
	/// </summary>
	public void SetBeforeLevelExp(int level, int exp)
	{
		this.m_beforeLevel = level;
		this.m_beforeExp = exp;
	}

	/// <summary>
	/// Shows the screen. Text, cards and rewards are filled while the object may still be inactive.
	/// The object is then activated before any coroutine starts, since Unity cannot start a
	/// coroutine on an inactive GameObject.
	/// </summary>
	public override void Open()
	{
		if (UISettingsPopup.ClearVibration)
		{
			Handheld.Vibrate();
		}
		// Re-arms the exit buttons for this showing.
		this.m_onClicked = false;
		TMonoSingleton<EffectManager>.Instance.Clear();
		this.checkInitialize();
		this.m_isIncreasing = false;
		for (int i = 0; i < this.m_rewardImageBox.Count; i++)
		{
			this.m_rewardImageBox[i].SetActive(true);
		}
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(true);
		// The exp text is set from the slider's current value, since setExpText ignores its
		// argument.
		this.setLevelText(this.m_beforeLevel);
		this.setExpText(this.m_beforeExp);
		this.setMonsterCards();
		// setRewards must run before sortReward: it decides which boxes are active, and sortReward
		// then places them for the reward count.
		this.setRewards();
		this.setStageText();
		this.sortReward();
		// Every play type other than the normal dungeon gets the infinite button group.
		if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			this.SetButtonsInfinite(false);
		}
		else
		{
			this.SetButtonsInfinite(true);
		}
		base.gameObject.SetActive(true);
		this.IncreaseMonsterCardExp();
		this.IncreaseCharacterExp();
		UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		// During an active repeat run both button groups are hidden, overriding the choice above,
		// and the routine replays the stage without a click.
		if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData != null && TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
		{
			this.m_buttonNormalParent.SetActive(false);
			this.m_buttonInfiniteParent.SetActive(false);
			inGameUI.DisplayRepeatUI(true);
			inGameUI.DisplayRepeatButtons(false);
			base.StartCoroutine(this.repeatCurrentStoryDungeonRoutine());
		}
		else
		{
			inGameUI.DisplayRepeatUI(false);
			inGameUI.DisplayRepeatButtons(false);
		}
		this.setEvent();
		this.checkAndDisplayChapterClearedPopup();
	}

	/// <summary>
	/// Only for normal dungeons: if DungeonManager reports that a new chapter opens, the popup for
	/// the current chapter is shown.
	/// </summary>
	private void checkAndDisplayChapterClearedPopup()
	{
		if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			if (TMonoSingleton<DungeonManager>.Instance.ShouldOpenNewChapter)
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayChapterClearedPopup(chapter);
			}
		}
	}

	public override void Close()
	{
	}

	public override UIType GetUIType()
	{
		return UIType.kResult;
	}

	private void setLevelText(int level)
	{
		string text = string.Format("Lv.{0}", level);
		this.m_textCharacterLevel.text = text;
		this.m_textCharacterLevelShadow.text = text;
	}

	/// <summary>
	/// The text comes from the slider's current value, not from the argument. A slider value of
	/// 0.456 shows "45%", because the cast to int truncates.
	/// </summary>
	private void setExpText(int exp)
	{
		float requireExp = (float)TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[this.m_beforeLevel].exp;
		string text = string.Format("{0}%", (int)(this.m_sliderCharaterExp.value * 100f));
		this.m_textCharacterExp.text = text;
		this.m_textCharacterExpShadow.text = text;
	}

	/// <summary>
	/// Looks up the stage's name key in the table for the play type, then localises it. Play types
	/// without a branch leave both stage texts empty.
	/// </summary>
	private void setStageText()
	{
		string text = string.Empty;
		if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			string stageName = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage].stage_name;
			string localizedName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(stageName);
			text = string.Format("{0}", localizedName);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite)
		{
			// Infinite dungeons key their table by the dungeon info's stage value alone, not by
			// chapter and stage.
			int stageLevel = (int)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().stage;
			string infiniteStageName = TMonoSingleton<LogicDataManager>.Instance.BattleInfiniteDataStorage.BattleInfiniteDataDict[stageLevel].stage_name;
			string localizedInfiniteName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(infiniteStageName);
			text = string.Format("{0}", localizedInfiniteName);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek)
		{
			int dayChapter;
			int dayStage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dayChapter, out dayStage);
			string dayStageName = TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict[dayChapter].stageList[dayStage].stage_name;
			string localizedDayName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(dayStageName);
			text = string.Format("{0}", localizedDayName);
		}
		this.m_textStage.text = text;
		this.m_textStageShadow.text = text;
	}

	/// <summary>
	/// Pairs deck card i with view i. Views past the deck count are hidden; with a 3-card deck and
	/// 5 views, views 3 and 4 are hidden.
	/// </summary>
	private void setMonsterCards()
	{
		List<ClientMonsterCard> currentDeckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		for (int i = 0; i < this.m_monsterCards.Count; i++)
		{
			if (i < currentDeckCards.Count)
			{
				this.m_monsterCards[i].SetMonsterCard(currentDeckCards[i]);
				this.m_monsterCards[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_monsterCards[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Places the active boxes in a row centred on x = 0, all at y = -8.1. Two rewards sit at -90
	/// and 90; three sit at -180, 0 and 180. Counts of 0 or more than 3 leave positions unchanged.
	/// </summary>
	private void sortReward()
	{
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		switch (rewardInfoList.Count)
		{
		case 1:
			this.m_rewardObjects[0].transform.localPosition = new Vector3(0f, -8.1f, 0f);
			this.m_rewardObjects[1].SetActive(false);
			this.m_rewardObjects[2].SetActive(false);
			break;
		case 2:
			this.m_rewardObjects[0].transform.localPosition = new Vector3(-90f, -8.1f, 0f);
			this.m_rewardObjects[1].transform.localPosition = new Vector3(90f, -8.1f, 0f);
			this.m_rewardObjects[2].SetActive(false);
			break;
		case 3:
			this.m_rewardObjects[0].transform.localPosition = new Vector3(-180f, -8.1f, 0f);
			this.m_rewardObjects[1].transform.localPosition = new Vector3(0f, -8.1f, 0f);
			this.m_rewardObjects[2].transform.localPosition = new Vector3(REWARD_POS, -8.1f, 0f);
			break;
		}
	}

	/// <summary>
	/// Fills each reward box from DungeonManager's reward list by index. Boxes past the list are
	/// hidden. The card and equipment slots are hidden first; the reward type then decides what the
	/// box shows.
	/// </summary>
	private void setRewards()
	{
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		for (int i = 0; i < this.m_rewardObjects.Count; i++)
		{
			if (i < rewardInfoList.Count)
			{
				// The chest drop sound plays once per reward, so three rewards play it three times
				// in the same frame.
				TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_chestDrop), null, 1f, -1f, false, 0f);
				this.displayRewardMonsterCardSlot(i, false);
				this.displayRewardEquipmentItem(i, false);
				switch (rewardInfoList[i].rewardType)
				{
				// Type 11 is an item. It is shown only when its id is in the item table; otherwise
				// icon and text are left as they were.
				case 11:
				{
					int itemId = (int)rewardInfoList[i].typeId;
					if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(itemId))
					{
						ItemData itemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[itemId];
						this.m_rewardIcons[i].sprite = CommonDCUILogic.GetItemResourcePath(itemData.resource);
						// "n0" formats with group separators and no decimals, so 12345 shows as
						// "12,345" in a culture that uses commas.
						this.m_textListRewardValue[i].text = rewardInfoList[i].amount.ToString("n0");
						this.m_rewardIcons[i].SetNativeSize();
					}
					break;
				}
				case 2:
					this.m_rewardIcons[i].EnableSprite(Resources.Load<Sprite>("Sprites/Currency_Big/hud_icon_gold"), true, 1f, 1f);
					this.m_textListRewardValue[i].text = rewardInfoList[i].amount.ToString("n0");
					break;
				case 3:
					this.m_rewardIcons[i].EnableSprite(Resources.Load<Sprite>("Sprites/Currency_Big/hud_icon_dia"), true, 1f, 1f);
					this.m_textListRewardValue[i].text = rewardInfoList[i].amount.ToString("n0");
					break;
				case 4:
					this.m_rewardIcons[i].EnableSprite(Resources.Load<Sprite>("Sprites/Currency_Big/hud_icon_token"), true, 1f, 1f);
					this.m_textListRewardValue[i].text = rewardInfoList[i].amount.ToString("n0");
					break;
				case 7:
					this.m_rewardIcons[i].EnableSprite(Resources.Load<Sprite>("Sprites/Currency_Big/icon_guildpoint"), false, 1.3f, 1f);
					this.m_textListRewardValue[i].text = rewardInfoList[i].amount.ToString("n0");
					break;
				// A monster card reward shows the first card of the reward result, whichever box
				// index it is in, and clears the icon and amount.
				case 5:
					if (TMonoSingleton<DungeonManager>.Instance.GetRewardResultInfo().monsterCardList.Count > 0)
					{
						this.enableRewardMonsterCardSlot(i, TMonoSingleton<DungeonManager>.Instance.GetRewardResultInfo().monsterCardList[0]);
					}
					this.m_rewardIcons[i].DisableSprite();
					this.m_textListRewardValue[i].text = string.Empty;
					break;
				// Equipment works the same way: the first equipment in the reward result fills the
				// slot at this index.
				case 12:
					if (TMonoSingleton<DungeonManager>.Instance.GetRewardResultInfo().equipmentList.Count > 0)
					{
						this.enableRewardEquipmentItem(i, TMonoSingleton<DungeonManager>.Instance.GetRewardResultInfo().equipmentList[0]);
					}
					this.m_rewardIcons[i].DisableSprite();
					this.m_textListRewardValue[i].text = string.Empty;
					break;
				}
				// The icon object is left inactive here in every branch; only the box root is
				// activated.
				this.m_rewardIcons[i].gameObject.SetActive(false);
				this.m_rewardObjects[i].SetActive(true);
			}
			else
			{
				this.m_rewardIcons[i].gameObject.SetActive(false);
				this.m_rewardObjects[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Converts the reward card info to a client card (passing 0 as the first argument) and shows
	/// it in the slot at index. A null select handler is set on the slot.
	/// </summary>
	private void enableRewardMonsterCardSlot(int index, MonsterCardInfo cardInfo)
	{
		this.m_rewardMonsterCardSlots[index].SetMonsterCard(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, cardInfo), false);
		this.m_rewardMonsterCardSlots[index].SetSelectSlotEvent(0, null);
		this.displayRewardMonsterCardSlot(index, true);
	}

	private void displayRewardMonsterCardSlot(int index, bool display)
	{
		this.m_rewardMonsterCardSlots[index].gameObject.SetActive(display);
	}

	/// <summary>
	/// Wraps the equipment info in an EquipmentItem (passing 0 as the first argument) and shows it
	/// in the slot at index. A null selected handler is set.
	/// </summary>
	private void enableRewardEquipmentItem(int index, EquipmentInfo equipmentInfo)
	{
		this.m_rewardEquipmentItems[index].SetEquipment(new EquipmentItem(0, equipmentInfo), index);
		this.m_rewardEquipmentItems[index].SetSelectedEvent(null);
		this.displayRewardEquipmentItem(index, true);
	}

	private void displayRewardEquipmentItem(int index, bool display)
	{
		this.m_rewardEquipmentItems[index].gameObject.SetActive(display);
	}

	/// <summary>
	/// true shows the infinite buttons and hides the normal ones; false does the reverse.
	/// </summary>
	public void SetButtonsInfinite(bool enable)
	{
		this.m_buttonNormalParent.SetActive(!enable);
		this.m_buttonInfiniteParent.SetActive(enable);
	}

	public List<GameObject> GetButtonsInifite()
	{
		return this.m_buttonInfiniteList;
	}

	/// <summary>
	/// Shows the event banner only when the current dungeon has time events. The list is also
	/// stored on UserManager. All event icons are hidden, and each event active right now lights
	/// its icon.
	/// </summary>
	private void setEvent()
	{
		this.m_imageEventBackground.gameObject.SetActive((TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonTimeEvent() != null) ? true : false);
		if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonTimeEvent() != null)
		{
			TMonoSingleton<UserManager>.Instance.timeEventInfos = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonTimeEvent();
			this.m_timeEventInfos = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonTimeEvent();
			// Server-local time is UTC plus the configured hour offset. With an offset of 9,
			// Sunday 15:00 UTC becomes Monday 00:00, so Hour is 0 and DayOfWeek is Monday (1).
			DateTime dateTime = DateTime.UtcNow.AddHours((double)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
			for (int i = 0; i < this.m_imageEventList.Count; i++)
			{
				this.m_imageEventList[i].gameObject.SetActive(false);
			}
			foreach (TimeEventInfo timeEventInfo in this.m_timeEventInfos)
			{
				// All four bounds are inclusive. The hour test compares whole hours, so startTime
				// 12 and endTime 14 match from 12:00 through 14:59.
				if (dateTime >= TimeUtility.GetTimeFromTimestamp(timeEventInfo.startTimestamp) && dateTime <= TimeUtility.GetTimeFromTimestamp(timeEventInfo.endTimestamp) && dateTime.Hour >= (long)timeEventInfo.startTime && dateTime.Hour <= (long)timeEventInfo.endTime)
				{
					for (int j = 0; j < timeEventInfo.dayOfWeeks.Count; j++)
					{
						// dayOfWeeks holds numbers matched against System.DayOfWeek, where Sunday
						// is 0 and Saturday is 6.
						if (timeEventInfo.dayOfWeeks[j] == (int)dateTime.DayOfWeek)
						{
							this.m_imageEventList[(int)timeEventInfo.optionType - 1].gameObject.SetActive(true);
							this.m_imageEventList[(int)timeEventInfo.optionType - 1].enabled = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// For the four play types listed, every card view whose card is not at max level gets the same
	/// earnedExp from DungeonManager. Other play types give no card exp.
	/// </summary>
	public void IncreaseMonsterCardExp()
	{
		if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek)
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			int earnedExp = TMonoSingleton<DungeonManager>.Instance.earnedExp;
			for (int i = 0; i < this.m_monsterCards.Count; i++)
			{
				if (!this.m_monsterCards[i].GetMonsterCard().IsMaxLevel())
				{
					this.m_monsterCards[i].IncreaseExp(earnedExp);
				}
			}
		}
	}

	/// <summary>
	/// Adds VIP and guild bonuses to a base exp. Percent rates are summed and applied once, then
	/// truncated, and a flat guild value is added last. Example: base 100, VIP 10, guild rate 5
	/// gives 100 + 100 × 0.15 = 115. A flat guild value of 20 with VIP 10 gives 110 + 20 = 130.
	/// </summary>
	private int calculateExpBonus(int increaseExp)
	{
		float benefitValue = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kExpBonus);
		float guildBonusRate = 0f;
		int guildBonusValue = 0;
		if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
		{
			// The guild level comes from the guild's points. The level's first skill entry picks
			// the level data of guild skill 1, and that gives the effect to read.
			int guildLevel = CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point);
			GuildLevelData guildLevelData = TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel];
			int effect_id = TMonoSingleton<LogicDataManager>.Instance.GuildSkillDataStorage.GuildSkillDataDict[1].guildSkillLevelDataDict[guildLevelData.skillList[0]].effect_id;
			EffectData effectData = TMonoSingleton<LogicDataManager>.Instance.EffectDataStorage.EffectDataDict[effect_id];
			// value_type 2 is read as a percent rate; any other type is read as a flat exp amount.
			if (effectData.value_type == 2)
			{
				guildBonusRate = effectData.value;
			}
			else
			{
				guildBonusValue = (int)effectData.value;
			}
		}
		return (int)((float)increaseExp + (float)increaseExp * ((benefitValue + guildBonusRate) * 0.01f)) + guildBonusValue;
	}

	/// <summary>
	/// Reads the player exp this stage grants from the table for the play type and animates the bar
	/// with it. Play types without a branch animate with 0, so the bar does not move but the final
	/// percent text is still refreshed.
	/// </summary>
	public void IncreaseCharacterExp()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			int player_exp = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage].player_exp;
			// The coroutine is started by method name, the form Unity needs for StopCoroutine by
			// name to stop it.
			base.StartCoroutine("increaseExpAnimation", player_exp);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek)
		{
			int player_exp2 = TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict[chapter].stageList[stage].player_exp;
			base.StartCoroutine("increaseExpAnimation", player_exp2);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek)
		{
			int player_exp3 = TMonoSingleton<LogicDataManager>.Instance.BattleWeekDataStorage.BattleWeekDataDict[chapter].stageList[stage].player_exp;
			base.StartCoroutine("increaseExpAnimation", player_exp3);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite)
		{
			int player_exp4 = TMonoSingleton<LogicDataManager>.Instance.BattleInfiniteDataStorage.BattleInfiniteDataDict[stage].player_exp;
			base.StartCoroutine("increaseExpAnimation", player_exp4);
		}
		else
		{
			base.StartCoroutine("increaseExpAnimation", 0);
		}
	}

	/// <summary>
	/// Fills the exp bar over one second and can cross level boundaries. Each frame the elapsed
	/// share of the remaining exp is added to m_beforeExp and divided by the current level's
	/// required exp. On reaching it, the level goes up. The exp used so far is taken off, and the
	/// rest is spread over the time still left.
	/// </summary>
	private IEnumerator increaseExpAnimation(int exp)
	{
		this.m_isIncreasing = true;
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_expGage), null, 1f, -1f, false, 0f);
		float kIncreaseTime = 1f;
		float remainTime = kIncreaseTime;
		float sliderExp = (float)exp;
		while (remainTime >= 0f)
		{
			remainTime -= Time.deltaTime;
			// Example: m_beforeExp 80, requireExp 100, exp 50. After 0.4 s currentExp is 20, so
			// the bar reaches 100 and the level goes up. sliderExp becomes 30 and kIncreaseTime
			// becomes 0.6, so the last 30 exp fill the new level over the remaining 0.6 s.
			float currentExp = sliderExp * (kIncreaseTime - remainTime) / kIncreaseTime;
			// The required exp is read every frame because m_beforeLevel changes on a level-up.
			float requireExp = (float)TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[this.m_beforeLevel].exp;
			this.m_sliderCharaterExp.value = (this.m_beforeExp + currentExp) / requireExp;
			int expText = (int)(this.m_sliderCharaterExp.value * 100f);
			this.setExpText(expText);
			if (this.m_beforeExp + currentExp >= requireExp)
			{
				if (!TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict.ContainsKey(this.m_beforeLevel))
				{
					break;
				}
				this.m_beforeLevel++;
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(string.Format("Level up!!!", new object[0]));
				TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_levelUp), null, 1f, -1f, false, 0f);
				this.m_sliderCharaterExp.value = 0f;
				this.setLevelText(this.m_beforeLevel);
				this.setExpText(0);
				sliderExp -= currentExp;
				this.m_beforeExp = 0;
				// Restarting the time base at the time left makes (kIncreaseTime - remainTime)
				// count from zero again for the new level.
				kIncreaseTime = remainTime;
			}
			yield return null;
		}
		// The final percent shown is UserManager's current exp percent, replacing the value from
		// the animation.
		this.m_textCharacterExp.text = TMonoSingleton<UserManager>.Instance.GetCurrentExpPercent();
		this.m_textCharacterExpShadow.text = TMonoSingleton<UserManager>.Instance.GetCurrentExpPercent();
		this.m_isIncreasing = false;
		yield break;
	}

	/// <summary>
	/// Plays the open animation on box index even if no reward fills it, then returns. Otherwise it
	/// plays a sound by reward type: fx_goldGet for type 3 and fx_itemGet for all others.
	/// </summary>
	public void OnClickRewardBoxButton(int index)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_chestTouch), null, 1f, -1f, false, 0f);
		this.m_rewardObjects[index].GetComponent<Animator>().Play("RewardBoxOpen");
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		if (rewardInfoList.Count <= index)
		{
			return;
		}
		if (rewardInfoList[index].rewardType == 3)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_goldGet), null, 1f, -1f, false, 0f);
		}
		else
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_itemGet), null, 1f, -1f, false, 0f);
		}
	}

	/// <summary>
	/// Opens every box that holds a reward, without a delay. The repeat routine uses it.
	/// </summary>
	private void openAllRewardBoxes()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_chestTouch), null, 1f, -1f, false, 0f);
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		for (int i = 0; i < this.m_rewardImageBox.Count; i++)
		{
			if (i < rewardInfoList.Count)
			{
				this.m_rewardObjects[i].GetComponent<Animator>().Play("RewardBoxOpen");
			}
		}
	}

	/// <summary>
	/// Opens every filled box like openAllRewardBoxes, then starts a 1.5 second UpdateTimer that
	/// runs endAction. The exit handlers put their scene teardown in endAction so the opening
	/// animation can play first.
	/// </summary>
	private void openAllRewardBoxesDelay(Action endAction)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_chestTouch), null, 1f, -1f, false, 0f);
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		for (int i = 0; i < this.m_rewardImageBox.Count; i++)
		{
			if (i < rewardInfoList.Count)
			{
				this.m_rewardObjects[i].GetComponent<Animator>().Play("RewardBoxOpen");
			}
		}
		UpdateTimer updateTimer = new UpdateTimer();
		updateTimer.Start(1.5f, endAction, false, null);
	}

	/// <summary>
	/// Brings the run back after a defeat. Buffs are removed from deck cards and the dungeon, and
	/// the defeat and ending views are hidden. Living enemies are shown again. The first player
	/// creature is refilled and set idle, and the player returns to kTurnOn. The dungeon's user
	/// must be a SlotMachinePlayer with at least one creature.
	/// </summary>
	private void revive()
	{
		foreach (ClientMonsterCard clientMonsterCard in TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards())
		{
			clientMonsterCard.RemoveBuff(true);
		}
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().RemoveBuff(true);
		UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		inGameUI.GetMonsterCardView().gameObject.SetActive(true);
		inGameUI.GetInGameDefeat().gameObject.SetActive(false);
		inGameUI.GetEndingEffect().gameObject.SetActive(false);
		inGameUI.GetBottomMenuView().Initialize();
		using (List<Creature>.Enumerator enemyEnumerator = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures().GetEnumerator())
		{
			while (enemyEnumerator.MoveNext())
			{
				if (!enemyEnumerator.Current.IsDie())
				{
					enemyEnumerator.Current.GetRenderer().GetObject().SetActive(true);
				}
			}
		}
		SlotMachinePlayer slotMachinePlayer = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
		List<Creature> creatures = slotMachinePlayer.GetCreatureGroup().GetCreatures();
		creatures[0].RefillHp();
		creatures[0].GetRenderer().Play(CreatureAnimationType.kIdle, true, 1f);
		TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_FeverEnd", 1f);
		slotMachinePlayer.ChangeState(PlayerState.kTurnOn, false);
	}

	/// <summary>
	/// Guarded exit to the main scene. If the borrowed helper card's owner is not yet a friend and
	/// a request is allowed, their player data is fetched and a friend request popup is shown
	/// first. Any button on it continues to the exit.
	/// </summary>
	public void OnClickDoneButton()
	{
		if (this.m_onClicked)
		{
			return;
		}
		this.m_onClicked = true;
		ClientMonsterCard friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
		ulong friendMonsterCardOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
		// All five checks must pass: a non-zero owner uid, a helper card, the owner not already in
		// the friend list, room for a new friend, and a request allowed for this uid.
		if (friendMonsterCardOwnerUid != 0uL && friendMonsterCard != null && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendMonsterCardOwnerUid) == null && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend() && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendMonsterCardOwnerUid))
		{
			TMonoSingleton<SocialManager>.Instance.RequestPlayerData(new List<ulong>
			{
				friendMonsterCardOwnerUid
			}, delegate(string error)
			{
				// If fetching the player data fails, the popup is skipped and the exit goes ahead.
				if (!string.IsNullOrEmpty(error))
				{
					this.onClickDoneButton();
					return;
				}
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				popupViewDelegate.ButtonClicked = delegate(int buttonIndex)
				{
					this.onClickDoneButton();
				};
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendMonsterCardOwnerUid], popupViewDelegate);
			}, MonsterCardDeckType.kDeck1);
		}
		else
		{
			this.onClickDoneButton();
		}
	}

	/// <summary>
	/// Chapter and stage are read before the teardown and captured by the callbacks. After the 1.5
	/// s box delay the dungeon, renderers and effects are cleared and the main scene loads. There
	/// the pending main tutorial, if any, takes priority over reopening the view for the finished
	/// mode.
	/// </summary>
	private void onClickDoneButton()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		this.openAllRewardBoxesDelay(delegate
		{
			// The play type is read before ClearDungeon, so the scene callback uses the value from
			// this run.
			PlayType playType = TMonoSingleton<DungeonManager>.Instance.playType;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
			TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
			TMonoSingleton<RendererManager>.Instance.Clear();
			TMonoSingleton<EffectManager>.Instance.Clear();
			TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain, delegate
			{
				TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
				TMonoSingleton<TutorialManager>.Instance.DoTutorial(tutorialType, true);
				// kNotPlaying means no main tutorial is pending; only then is the view for the previous
				// play type opened.
				if (tutorialType == TutorialType.kNotPlaying)
				{
					switch (playType)
					{
					case PlayType.kNormalDungeon:
						this.displayStoryDungeonMap(chapter, stage);
						break;
					case PlayType.kBattleInfinite:
						this.displayInfiniteDungeonView();
						break;
					case PlayType.kDayOfWeek:
						this.displayDayOfWeekDungeonView();
						break;
					case PlayType.kGuildRaid:
						this.displayGuildRaidView();
						break;
					case PlayType.kFieldRaid:
						this.displayFieldRaidView();
						break;
					case PlayType.kWeek:
						this.displayWeekDungeonView();
						break;
					}
				}
			}, null, false, SceneTransitionAnimationType.kCharacterLoading);
		});
	}

	/// <summary>
	/// Offers a revive. When the VIP continue benefit count is above 0, the revive is free and the
	/// popup shows that count. Otherwise it costs cash: base + increment × revives already bought.
	/// With base 50, increment 10 and ReviveCount 2, the cost is 70. This handler does not use the
	/// click guard.
	/// </summary>
	public void OnClickContinue()
	{
		int benefitValue = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kDungeonContinue);
		bool isApplyVip = false;
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_revive_cost_confirm");
		string costString = string.Empty;
		if (benefitValue > 0)
		{
			isApplyVip = true;
			text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_revive_free_confirm");
			string freeCostFormat = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_revive_free_cost");
			costString = string.Format(freeCostFormat, benefitValue.ToString());
		}
		CurrencyType currencyType = CurrencyType.kCash;
		int revive_cost_base = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.revive_cost_base;
		int reviveCostIncrement = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.revive_cost_increment * TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ReviveCount;
		revive_cost_base += reviveCostIncrement;
		PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
		popupViewDelegate.ButtonClicked += delegate(int index)
		{
			// Button index 1 confirms. The revive happens only after the server accepts the
			// continue request.
			if (index == 1)
			{
				TMonoSingleton<DungeonManager>.Instance.RequestDungeonContinueData(isApplyVip, delegate
				{
					this.revive();
					// A free revive uses one VIP benefit and leaves ReviveCount alone. A paid
					// revive raises ReviveCount, so the next paid revive costs one more increment.
					if (isApplyVip)
					{
						TMonoSingleton<UserManager>.Instance.VipBag.UseBenefit(VipBenefitType.kDungeonContinue, 1);
					}
					else
					{
						TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ReviveCount++;
					}
				});
			}
		};
		if (isApplyVip)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayFreePurchasePopup(text, costString, popupViewDelegate);
		}
		else if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(revive_cost_base))
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(text, currencyType, revive_cost_base, popupViewDelegate);
		}
		else
		{
			string notEnoughCashText = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_ingamenotenoughcash");
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(notEnoughCashText, false, null, null, false);
		}
	}

	/// <summary>
	/// Guarded like OnClickDoneButton, but the friend request popup is shown whether or not
	/// fetching the player data reported an error.
	/// </summary>
	public void OnClickNextStageButton(bool nextStage = false)
	{
		if (this.m_onClicked)
		{
			return;
		}
		this.m_onClicked = true;
		ClientMonsterCard friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
		ulong friendMonsterCardOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
		if (friendMonsterCardOwnerUid != 0uL && friendMonsterCard != null && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendMonsterCardOwnerUid) == null && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend() && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendMonsterCardOwnerUid))
		{
			TMonoSingleton<SocialManager>.Instance.RequestPlayerData(new List<ulong>
			{
				friendMonsterCardOwnerUid
			}, delegate(string error)
			{
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				popupViewDelegate.ButtonClicked = delegate(int buttonIndex)
				{
					this.onClickNextStageButton(nextStage);
				};
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendMonsterCardOwnerUid], popupViewDelegate);
			}, MonsterCardDeckType.kDeck1);
		}
		else
		{
			this.onClickNextStageButton(nextStage);
		}
	}

	/// <summary>
	/// After the box delay and teardown, opens the tower view in the main scene unless a main
	/// tutorial is pending. It then picks the chapter and stage to select from the finished one and
	/// the nextStage flag.
	/// </summary>
	private void onClickNextStageButton(bool nextStage)
	{
		this.openAllRewardBoxesDelay(delegate
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
			TMonoSingleton<RendererManager>.Instance.Clear();
			TMonoSingleton<EffectManager>.Instance.Clear();
			TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain, delegate
			{
				TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
				if (tutorialType != TutorialType.kNotPlaying)
				{
					TMonoSingleton<TutorialManager>.Instance.DoTutorial(tutorialType, true);
				}
				else
				{
					Dictionary<int, BattleStoryData> battleStoryDataDict = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict;
					UITower tower = TMonoSingleton<UIManager>.Instance.Open(UIType.kTower, 1, false) as UITower;
					if (nextStage)
					{
						// A stage of 10 or more leaves the chapter. Chapters whose hundreds digit
						// is not zero stay on the same chapter: 1203 % 1000 / 100 = 2. Others move
						// to chapter + 1 with stage 1 selected when it exists: 1005 % 1000 / 100 =
						// 0.
						if (stage >= 10)
						{
							bool isHundredsChapter = chapter % 1000 / 100 >= 1;
							if (isHundredsChapter)
							{
								tower.SetChapterDataId(chapter);
							}
							else
							{
								BattleStoryData battleStoryData;
								if (battleStoryDataDict.TryGetValue(chapter + 1, out battleStoryData))
								{
									tower.SetChapterDataId(chapter + 1);
									if (battleStoryDataDict.ContainsKey(chapter + 1))
									{
										tower.Selected(1);
									}
								}
								else
								{
									tower.SetChapterDataId(chapter);
								}
							}
						}
						else
						{
							tower.SetChapterDataId(chapter);
							tower.Selected(stage + 1);
						}
					}
					else
					{
						// Without nextStage the finished stage is selected again.
						tower.SetChapterDataId(chapter);
						tower.Selected(stage);
					}
				}
			}, null, false, SceneTransitionAnimationType.kCharacterLoading);
		});
	}

	/// <summary>
	/// Guarded defeat exit with the same friend request step as the other exits; the popup is shown
	/// even when the fetch reports an error.
	/// </summary>
	public void OnClickDoneDefeatButton()
	{
		if (this.m_onClicked)
		{
			return;
		}
		this.m_onClicked = true;
		ClientMonsterCard friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
		ulong friendMonsterCardOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
		if (friendMonsterCardOwnerUid != 0uL && friendMonsterCard != null && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendMonsterCardOwnerUid) == null && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend() && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendMonsterCardOwnerUid))
		{
			TMonoSingleton<SocialManager>.Instance.RequestPlayerData(new List<ulong>
			{
				friendMonsterCardOwnerUid
			}, delegate(string error)
			{
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				popupViewDelegate.ButtonClicked = delegate(int buttonIndex)
				{
					this.onClickDoneDefeatButton();
				};
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendMonsterCardOwnerUid], popupViewDelegate);
			}, MonsterCardDeckType.kDeck1);
		}
		else
		{
			this.onClickDoneDefeatButton();
		}
	}

	/// <summary>
	/// Like onClickDoneButton but with no box delay: a defeat screen has no boxes to open, so
	/// teardown and the scene change start at once.
	/// </summary>
	private void onClickDoneDefeatButton()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		PlayType playType = TMonoSingleton<DungeonManager>.Instance.playType;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
		TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
		TMonoSingleton<RendererManager>.Instance.Clear();
		TMonoSingleton<EffectManager>.Instance.Clear();
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain, delegate
		{
			TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
			TMonoSingleton<TutorialManager>.Instance.DoTutorial(tutorialType, true);
			if (tutorialType == TutorialType.kNotPlaying)
			{
				switch (playType)
				{
				case PlayType.kNormalDungeon:
					this.displayStoryDungeonMap(chapter, stage);
					break;
				case PlayType.kBattleInfinite:
					this.displayInfiniteDungeonView();
					break;
				case PlayType.kDayOfWeek:
					this.displayDayOfWeekDungeonView();
					break;
				case PlayType.kGuildRaid:
					this.displayGuildRaidView();
					break;
				case PlayType.kFieldRaid:
					this.displayFieldRaidView();
					break;
				case PlayType.kWeek:
					this.displayWeekDungeonView();
					break;
				}
			}
		}, null, false, SceneTransitionAnimationType.kCharacterLoading);
	}

	/// <summary>
	/// Stamina is checked before the click guard is set, so a player without enough stamina sees a
	/// message and can still press another button. The stage cost is read from the story table
	/// whatever the play type.
	/// </summary>
	public void OnClickReplayDefeatButton()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
		if (TMonoSingleton<UserManager>.Instance.Stamina < stageData.energy)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughstamina"));
		}
		else
		{
			if (this.m_onClicked)
			{
				return;
			}
			this.m_onClicked = true;
			// In repeat mode the friend request step is skipped so the run restarts without
			// interruption.
			if (TMonoSingleton<DungeonManager>.Instance.IsRepeatMode())
			{
				this.onClickReplayDefeatButton();
			}
			else
			{
				ClientMonsterCard friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
				ulong friendMonsterCardOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
				if (friendMonsterCardOwnerUid != 0uL && friendMonsterCard != null && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendMonsterCardOwnerUid) == null && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend() && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendMonsterCardOwnerUid))
				{
					TMonoSingleton<SocialManager>.Instance.RequestPlayerData(new List<ulong>
					{
						friendMonsterCardOwnerUid
					}, delegate(string error)
					{
						PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
						popupViewDelegate.ButtonClicked = delegate(int buttonIndex)
						{
							this.onClickReplayDefeatButton();
						};
						TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendMonsterCardOwnerUid], popupViewDelegate);
					}, MonsterCardDeckType.kDeck1);
				}
				else
				{
					this.onClickReplayDefeatButton();
				}
			}
		}
	}

	/// <summary>
	/// Reads the stage data and play type before ClearDungeon, then asks for dungeon helpers. When
	/// they arrive, the first one becomes the borrowed card, stamina is deducted on the client, and
	/// the same normal-dungeon stage is entered with the current repeat data.
	/// </summary>
	private void onClickReplayDefeatButton()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
		PlayType playType = TMonoSingleton<DungeonManager>.Instance.playType;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
		TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
		TMonoSingleton<RendererManager>.Instance.Clear();
		TMonoSingleton<EffectManager>.Instance.Clear();
		TMonoSingleton<DungeonManager>.Instance.RequestDungeonHelper(false, playType, delegate
		{
			FriendMonsterCard recommendFriendMonsterCard = this.GetRecommendFriendMonsterCard(this.convertToFriendMonsterCardList(TMonoSingleton<DungeonManager>.Instance.DungeonHelperList));
			TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.SetFriendMonsterCard(recommendFriendMonsterCard.monsterCard, recommendFriendMonsterCard.uid);
			TMonoSingleton<UserManager>.Instance.Stamina -= stageData.energy;
			TMonoSingleton<DungeonManager>.Instance.EnterNormalDungeon(chapter, stage, TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData);
		});
	}

	/// <summary>
	/// Builds one FriendMonsterCard per helper, in list order, with the helper's profile card and
	/// equipment applied. Because fields are set on an unassigned local, FriendMonsterCard must be
	/// a struct, so each list entry is a separate copy.
	/// </summary>
	private List<FriendMonsterCard> convertToFriendMonsterCardList(List<HelperInfo> helperInfos)
	{
		List<FriendMonsterCard> list = new List<FriendMonsterCard>();
		for (int i = 0; i < helperInfos.Count; i++)
		{
			FriendMonsterCard friendCard;
			friendCard.userName = helperInfos[i].nickname;
			friendCard.uid = helperInfos[i].uid;
			friendCard.dungeonHelperType = (DungeonHelperType)helperInfos[i].helperType;
			ClientMonsterCard clientMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, helperInfos[i].profileMonster);
			clientMonsterCard.UpdateEquipment(helperInfos[i].equipInfo);
			friendCard.monsterCard = clientMonsterCard;
			list.Add(friendCard);
		}
		return list;
	}

	/// <summary>
	/// Returns the first card, so the list must not be empty.
	/// </summary>
	public FriendMonsterCard GetRecommendFriendMonsterCard(List<FriendMonsterCard> friendMonsterCards)
	{
		return friendMonsterCards[0];
	}

	/// <summary>
	/// Replay after a win. It uses the same stamina check and guard order as the defeat replay, but
	/// opens the boxes and waits 1.5 s before the teardown and the helper request.
	/// </summary>
	public void OnClickReplayButton()
	{
		int chapter;
		int stage;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
		StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
		if (TMonoSingleton<UserManager>.Instance.Stamina < stageData.energy)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage("Not enough stamina.");
		}
		else
		{
			if (this.m_onClicked)
			{
				return;
			}
			this.m_onClicked = true;
			this.openAllRewardBoxesDelay(delegate
			{
				PlayType playType = TMonoSingleton<DungeonManager>.Instance.playType;
				TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<DungeonManager>.Instance.RequestDungeonHelper(false, playType, delegate
				{
					FriendMonsterCard recommendFriendMonsterCard = this.GetRecommendFriendMonsterCard(this.convertToFriendMonsterCardList(TMonoSingleton<DungeonManager>.Instance.DungeonHelperList));
					TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.SetFriendMonsterCard(recommendFriendMonsterCard.monsterCard, recommendFriendMonsterCard.uid);
					TMonoSingleton<UserManager>.Instance.Stamina -= stageData.energy;
					TMonoSingleton<DungeonManager>.Instance.EnterNormalDungeon(chapter, stage, TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData);
				});
			});
		}
	}

	/// <summary>
	/// Asks for confirmation to stop repeating. Button index 1 stops the repeat data and hides the
	/// repeat UI; a run in progress is not cancelled here.
	/// </summary>
	public void OnClickRepeatIconButton()
	{
		PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
		popupViewDelegate.ButtonClicked += delegate(int index)
		{
			if (index == 1)
			{
				TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.Stop();
				(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayRepeatUI(false);
			}
		};
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_stoprepeatstorydungeondescription"), true, popupViewDelegate, null, false);
	}

	/// <summary>
	/// Repeat driver started by Open. Boxes open at once, then after 5 seconds the stage is retried
	/// if repeat is still playing. If it was stopped meanwhile, nothing more happens.
	/// </summary>
	private IEnumerator repeatCurrentStoryDungeonRoutine()
	{
		this.openAllRewardBoxes();
		yield return new WaitForSeconds(5f);
		if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
			GoogleAnalyticsLS.StageLogEvent("ClearRepeat", stageData.stage_name, TMonoSingleton<UserManager>.Instance.Level, TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckMonsterCardLevelAverage(), TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckMonsterCardHighestGrade());
			// When stamina is short a waiting popup is shown; RepeatCurrentStoryDungeon below then
			// waits for stamina instead of retrying.
			if (TMonoSingleton<UserManager>.Instance.Stamina < stageData.energy)
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonWaitForChargeStaminaPopup(stageData.energy);
			}
			this.RepeatRetryEvent(new Action(this.OnClickReplayButton));
			this.RepeatCurrentStoryDungeon();
		}
		yield break;
	}

	public void RepeatRetryEvent(Action retryEvent)
	{
		this.m_retryEvent = retryEvent;
	}

	/// <summary>
	/// Retries the current story stage when stamina covers its energy. The retry runs from this
	/// screen's coroutine if the object is active, and otherwise from the in-game UI. When short,
	/// it subscribes staminaChanged, which calls back here after every stamina change until enough
	/// is available.
	/// </summary>
	public void RepeatCurrentStoryDungeon()
	{
		UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
		{
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
			if (TMonoSingleton<UserManager>.Instance.Stamina >= stageData.energy)
			{
				if (base.gameObject.activeSelf)
				{
					base.StartCoroutine(this.retryRepeatDungeon(this.m_retryEvent));
				}
				else
				{
					inGameUI.retryRepeatDungeon(this.m_retryEvent);
				}
			}
			else
			{
				this.m_registerStaminaChangedEvent = true;
				TMonoSingleton<UserManager>.Instance.StaminaChanged += this.staminaChanged;
			}
		}
		else if (null != inGameUI)
		{
			inGameUI.DisplayRepeatUI(false);
		}
	}

	/// <summary>
	/// Waits frame by frame while the in-game UI's repeat histories popup is open. It then
	/// re-checks that repeat is still playing before running retry, and hides the repeat UI if it
	/// is not.
	/// </summary>
	public IEnumerator retryRepeatDungeon(Action retry)
	{
		UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		while (gameui.m_enableRepeatStoryDungeonHistoriesPopup)
		{
			yield return null;
		}
		if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
		{
			if (retry != null)
			{
				retry();
			}
		}
		else
		{
			gameui.DisplayRepeatUI(false);
		}
		yield break;
	}

	/// <summary>
	/// One-shot handler: it unsubscribes and clears the flag before re-checking, so a still-short
	/// stamina subscribes again instead of stacking handlers. The new stamina value is not used.
	/// </summary>
	private void staminaChanged(int currentStamina)
	{
		TMonoSingleton<UserManager>.Instance.StaminaChanged -= this.staminaChanged;
		this.m_registerStaminaChangedEvent = false;
		this.RepeatCurrentStoryDungeon();
	}

	/// <summary>
	/// Opens the tower view (passing 1) on the given chapter with the given stage selected.
	/// </summary>
	private void displayStoryDungeonMap(int chapter, int stage)
	{
		UITower tower = TMonoSingleton<UIManager>.Instance.Open(UIType.kTower, 1, false) as UITower;
		tower.SetChapterDataId(chapter);
		tower.Selected(stage);
	}

	private void displayGuildRaidView()
	{
		TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 3, false);
	}

	/// <summary>
	/// If the infinite dungeon is closed, a message is shown and no view opens. Otherwise the
	/// competition view opens, and its callback opens the infinite dungeon view.
	/// </summary>
	private void displayInfiniteDungeonView()
	{
		if (CommonDCUILogic.CheckIsClosedInfiniteDungeon())
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_infinitedungeonclosed"));
		}
		else
		{
			TMonoSingleton<UIManager>.Instance.OpenCompertitionView(delegate
			{
				TMonoSingleton<UIManager>.Instance.OpenInfiniteDungeonView(true);
			});
		}
	}

	/// <summary>
	/// The adventure guild view opens first; its callback then opens the day-of-week section in it.
	/// </summary>
	private void displayDayOfWeekDungeonView()
	{
		TMonoSingleton<UIManager>.Instance.OpenAdventureGuild(delegate
		{
			UIAdventureGuild adventureGuild = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuild.OnClickMainViewDayOfWeekDungeonButton();
		});
	}

	private void displayFieldRaidView()
	{
		TMonoSingleton<UIManager>.Instance.OpenAdventureGuild(delegate
		{
			UIAdventureGuild adventureGuild = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuild.OnClickMainViewFieldRaidButton();
		});
	}

	private void displayWeekDungeonView()
	{
		TMonoSingleton<UIManager>.Instance.OpenAdventureGuild(delegate
		{
			UIAdventureGuild adventureGuild = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuild.OnClickMainViewWeekDungeonButton();
		});
	}

	/// <summary>
	/// Only item rewards (type 11) show a description. It is anchored to the icon and placed at the
	/// local x of the icon's parent. index must be within the reward list.
	/// </summary>
	public void OnPressedResultItem(int index)
	{
		List<RewardInfo> rewardInfoList = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
		if (rewardInfoList[index].rewardType == 11)
		{
			int id = (int)rewardInfoList[index].typeId;
			float x = this.m_rewardIcons[index].rectTransform.parent.localPosition.x;
			this.m_itemDescriptionView.SetDescription(id, this.m_rewardIcons[index].rectTransform, x, 0f);
		}
	}

	/// <summary>
	/// Any click on a result item closes an open description; index is not used.
	/// </summary>
	public void OnClickResultItem(int index)
	{
		if (this.m_itemDescriptionView.IsEnable)
		{
			this.m_itemDescriptionView.Display(false);
		}
	}
}
