/*
 * Join panel shown after a stage is picked. SetData looks up the chapter (easy or hard, by TabType
 * value) and the stage in the week data tables, fills the title, boss, rewards and monster slots,
 * and refreshes the deck and try counter. Deck slots come from deck 11, and any card that matches
 * a chapter restriction, by symbol or by grade, is grayed and labelled. ProcessJoinDungeon and
 * CheckEnterDungeon apply the same rules to the current deck and reject empty slots or restricted
 * cards.
 */
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIWeekDungeonJoinView : UIJoinDungeonView
{
	/// <summary>
	/// Set by SetData. displayDeck needs m_weekData for the restriction checks and m_stageData for
	/// the dungeon level.
	/// </summary>
	BattleWeekDataResult m_resultData;
	BattleWeekData m_weekData;
	BattleWeekStageData m_stageData;

	UIWeekDungeonMainView.TabType m_tabType;

	/// <summary>
	/// Kept so that Display can rebuild the panel with the last stage and tab.
	/// </summary>
	int m_currentStageNumber = 0;

	[SerializeField]
	Text m_textWeekDungeonTryChance;

	[SerializeField]
	Text m_textWeekDungeonTryChanceShadow;

	public void Display(bool enable)
	{
		gameObject.SetActive(enable);

		// Before the first SetData there is no chapter data to check restrictions against.
		if (m_weekData != null)
		{
			displayDeck();
		}

		if(enable)
		{
			SetData(m_currentStageNumber, (int)m_tabType);
		}
	}

	public void SetData(int stage, int type)
	{
		m_resultData = UserManager.Instance.BattleWeekDataResult;

		m_currentStageNumber = stage;
		m_tabType = (UIWeekDungeonMainView.TabType)type;

		// Any type other than Easy, Invalid included, reads the hard chapter.
		if (m_tabType == UIWeekDungeonMainView.TabType.Easy)
		{
			// stage indexes stageList directly, so it must lie within that chapter's list.
			m_stageData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_resultData.easyChapter].stageList[stage];
			m_weekData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_resultData.easyChapter];
		}
		else
		{
			m_stageData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_resultData.hardChapter].stageList[stage];
			m_weekData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_resultData.hardChapter];
		}		

		setTitle(LogicDataManager.Instance.StringBagStorage.GetString(m_stageData.stage_name));
		setBossMonster(m_stageData.view_boss);
		setItemIcons(m_stageData.view_rewardList);
		setNormalMonsterSlots(m_stageData.view_monList);

		RefreshUserInformation();

		setDungeonLevel(m_stageData.enemy_atk);

		displayDeck();
		SetTryChance(UserManager.Instance.UserProperty.battleWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
	}

	public void OnClickWeekDungeonJoinViewDeckChangeButton()
	{
		var ui = UIManager.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck;
		// The deck window is opened with the TabType value as its type argument.
		UIManager.Instance.Open(UIType.kMonsterCardDeck, (int)m_tabType);
	}

	/// <summary>
	/// Returns true when the card is barred. Each restriction is a pair: when Item1 is 1, Item2 is
	/// compared with the card's symbol; when it is 2, with the card's grade; other kinds are
	/// ignored. For example, (2, 3) bars every grade-3 card.
	/// </summary>
	bool checkNotUseMonsterCard(ClientMonsterCard monsterCard, BattleWeekData weekData)
	{
		for (int i = 0; i < weekData.restriction.Count; ++i)
		{
			if (weekData.restriction[i].Item1 == 1)
			{
				if (weekData.restriction[i].Item2 == monsterCard.Data.symbol)
				{
					return true;
				}
			}
			else if (weekData.restriction[i].Item1 == 2)
			{
				if (weekData.restriction[i].Item2 == monsterCard.Grade)
				{
					return true;
				}
			}
		}
		return false;
	}

	protected override void setMonsterCards()
	{
		displayDeck();
	}

	void displayDeck()
	{
		// The list is indexed once per slot, so it needs at least as many entries as there are
		// slots; null entries are shown as empty slots.
		List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.GetDeckNumberCards(11);

		for (int i = 0; i < m_monsterCardSlots.Count; ++i)
		{
			if (monsterCardList[i] != null)
			{
				// The second argument is true only for the first slot.
				m_monsterCardSlots[i].SetMonsterCard(monsterCardList[i], (i == 0));
				m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
				if (checkNotUseMonsterCard(monsterCardList[i], m_weekData))
				{
					m_monsterCardSlots[i].SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("static_donotselectmonstercard"), Color.red);
					m_monsterCardSlots[i].DisplayDescriptionObject(true);
					m_monsterCardSlots[i].SetGrayScale(true);
				}
				else
				{
					m_monsterCardSlots[i].DisplayDescriptionObject(false);
					m_monsterCardSlots[i].SetGrayScale(false);
				}
			}
			else
			{
				m_monsterCardSlots[i].SetMonsterCard(null, i == 0);
				m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
				m_monsterCardSlots[i].DisplayDescriptionObject(false);
				m_monsterCardSlots[i].SetGrayScale(false);
			}
		}

		setDungeonLevel(m_stageData.enemy_atk);
	}

	public void SetTryChance(int cur, int max)
	{
		// Both the coloured text and its shadow copy show current/maximum, for example 2/3.
		m_textWeekDungeonTryChance.text = string.Format("<color=#08CCFF>{0}</color>/{1}", cur, max);
		m_textWeekDungeonTryChanceShadow.text = string.Format("{0}/{1}", cur, max);
	}

	public override bool ProcessJoinDungeon()
	{
		// Stops at the first empty slot or barred card, each with its own message; only a full
		// deck with no barred cards reaches the base check.
		List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		for (int i = 0; i < monsterCardList.Count; ++i)
		{
			if (monsterCardList[i] == null)
			{
				UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_currentdeckexistemptyslot"));
				return false;
			}

			if (checkNotUseMonsterCard(monsterCardList[i], m_weekData))
			{
				UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotenterdungeon"));
				return false;
			}
		}

		return base.ProcessJoinDungeon();
	}

	/// <summary>
	/// Adds up Health over the non-null cards of the current deck; empty slots add nothing.
	/// </summary>
	protected override float currentMonsterCardTotalHealthPoint()
	{
		List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		float userMonsterCardTotalHealthPoint = 0f;

		monsterCardList.ForEach((card) => 
		{
			if (card != null)
			{
				userMonsterCardTotalHealthPoint += card.Health;
			}
		});

		return userMonsterCardTotalHealthPoint;
	}

	/// <summary>
	/// Same checks as ProcessJoinDungeon, but with no messages and no base check.
	/// </summary>
	public bool CheckEnterDungeon()
	{
		List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		for (int i = 0; i < monsterCardList.Count; ++i)
		{
			if (monsterCardList[i] == null)
			{
				return false;
			}

			if (checkNotUseMonsterCard(monsterCardList[i], m_weekData))
			{
				return false;
			}
		}

		return true;
	}
}
