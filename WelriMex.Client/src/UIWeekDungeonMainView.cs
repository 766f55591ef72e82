/*
 * Stage-list view for the weekly dungeon. LoadData caches the easy and hard chapter tables for the
 * current week and collects the clear records of play type 5 that belong to this week and to
 * either chapter. SetType shows the chapter's restriction icons and sets each stage slot's flags
 * from those records. The unlock checks GetJoinHard and GetJoinIndex read the same records, so
 * LoadData has to run before SetType or any check.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine.UI;

public class UIWeekDungeonMainView : MonoBehaviour
{
	public enum TabType
	{
		Invalid,
		Easy,
		Hard,
	}

	BattleWeekData m_battleWeekEasyData;
	BattleWeekData m_battleWeekHardData;

	[SerializeField]
	List<Image> m_imageSymbolList;

	[SerializeField]
	List<Image> m_imageGradeList;

	[SerializeField]
	Text m_textStageTitle;

	/// <summary>
	/// Set by SetType; the owning window passes tab index + 1, so 1 is Easy and 2 is Hard.
	/// </summary>
	TabType m_currentTabType;

	BattleWeekDataResult m_battleWeekDataResult;

	List<DungeonClearInfo> m_battleWeekDungeonClearInfo = new List<DungeonClearInfo>();

	[SerializeField]
	List<UIDungeonIcon> m_iconEasySlots;

	[SerializeField]
	List<UIDungeonIcon> m_iconHardSlots;

	[SerializeField]
	Text m_textWeekDungeonTryChance;

	[SerializeField]
	Text m_textWeekDungeonTryChanceShadow;

	[SerializeField]
	GameObject m_objectPurchaseJoinTicketButton;

	public void Display(bool enable)
	{
		gameObject.SetActive(enable);

		if(enable)
		{
			LoadData();
			SetPurchaseJoinTicketButton();
		}
	}
	
	public int GetTabType()
	{
		return (int)m_currentTabType;
	}

	public void SetType(int tabIndex)
	{
		m_currentTabType = (TabType)tabIndex;

		// All restriction icons are hidden first, so icons from the other chapter don't stay lit.
		for (int i = 0; i < m_imageSymbolList.Count; ++i)
		{
			m_imageSymbolList[i].enabled = false;
		}

		for (int j = 0; j < m_imageGradeList.Count; ++j)
		{
			m_imageGradeList[j].enabled = false;
		}

		setView(m_currentTabType == TabType.Easy ? m_battleWeekEasyData : m_battleWeekHardData);
	}

	public void LoadData()
	{
		m_battleWeekDataResult = UserManager.Instance.BattleWeekDataResult;

		m_battleWeekEasyData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_battleWeekDataResult.easyChapter];
		m_battleWeekHardData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[(int)m_battleWeekDataResult.hardChapter];

		int dungeonTypeIndex = 5;   //5 BattleWeek
		// Cleared before refilling, so repeated LoadData calls from Display don't duplicate
		// records.
		m_battleWeekDungeonClearInfo.Clear();

		foreach (DungeonClearInfo clearInfo in DungeonManager.Instance.DungeonClearInfos)
		{
			// A record counts only if it has that play type, its index equals this week's id, and
			// its chapter is the easy or hard chapter.
			if ((int)clearInfo.playType == dungeonTypeIndex && clearInfo.index == m_battleWeekDataResult.weekId)
			{
				if (clearInfo.chapter == m_battleWeekDataResult.easyChapter || clearInfo.chapter == m_battleWeekDataResult.hardChapter)
				{
					m_battleWeekDungeonClearInfo.Add(clearInfo);
				}
			}
		}

		setIcon(m_iconEasySlots);
		setIcon(m_iconHardSlots);
	}
	
	public void OnClickInformationButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		UIManager.Instance.PopupController.DisplayContentsDescriptionPopup(LogicDataManager.Instance.StringBagStorage.GetString("static_description"), LogicDataManager.Instance.StringBagStorage.GetString("static_weekdungeondescription"));
	}

	void setIcon(List<UIDungeonIcon> iconList)
	{
		for (int i = 0; i < iconList.Count; ++i)
		{
			// Each slot is initialised with its 0-based position.
			iconList[i].Initialize(i);
		}
	}

	void setView(BattleWeekData data)
	{
		// Item2 is 1-based: restriction (1, 2) lights the second symbol image and (2, 1) the first
		// grade image.
		for (int i = 0; i < data.restriction.Count; ++i)
		{
			if (data.restriction[i].Item1 == 1)
			{
				m_imageSymbolList[data.restriction[i].Item2 - 1].enabled = true;
			}
			else if (data.restriction[i].Item1 == 2)
			{
				m_imageGradeList[data.restriction[i].Item2 - 1].enabled = true;
			}
		}

		if (m_battleWeekDungeonClearInfo.Count != 0)
		{
			// Records are applied in list order, so a later matching record overwrites slots set
			// by an earlier one. Slot i gets the first flag when i < stage and the second when i
			// <= stage. For example, stage 2 sets the first flag on slots 0–1 and the second on
			// slots 0–2.
			foreach (DungeonClearInfo clearInfo in m_battleWeekDungeonClearInfo)
			{
				if (m_currentTabType == TabType.Easy)
				{
					if (clearInfo.chapter == m_battleWeekDataResult.easyChapter)
					{
						for (int i = 0; i < m_iconEasySlots.Count; ++i)
						{
							m_iconEasySlots[i].SetView(i + 1, i < clearInfo.stage, i <= clearInfo.stage);
						}
					}
				}
				else if (m_currentTabType == TabType.Hard)
				{
					if (clearInfo.chapter == m_battleWeekDataResult.hardChapter)
					{
						for (int i = 0; i < m_iconHardSlots.Count; ++i)
						{
							m_iconHardSlots[i].SetView(i + 1, i < clearInfo.stage, i <= clearInfo.stage);
						}
					}
					else
					{
						// On the Hard tab, a record of another chapter sets only slot 0's second
						// flag.
						for (int i = 0; i < m_iconHardSlots.Count; ++i)
						{
							m_iconHardSlots[i].SetView(i + 1, false, i < 1);
						}
					}
				}
			}
		}
		else
		{
			// With no records, the easy tab sets the second flag on slot 0 only, and the hard tab
			// sets no flags.
			setIconFirst();
		}

		SetTryChance(UserManager.Instance.UserProperty.battleWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
	}

	void setIconFirst()
	{
		if (m_currentTabType == TabType.Easy)
		{
			for (int i = 0; i < m_iconEasySlots.Count; ++i)
			{
				m_iconEasySlots[i].SetView(i + 1, false, i < 1);
			}
		}
		else
		{
			for (int i = 0; i < m_iconHardSlots.Count; ++i)
			{
				m_iconHardSlots[i].SetView(i + 1, false, false);
			}
		}
	}

	public void SetTryChance(int cur, int max)
	{
		m_textWeekDungeonTryChance.text = string.Format("<color=#08CCFF>{0}</color>/{1}", cur, max);
		m_textWeekDungeonTryChanceShadow.text = string.Format("{0}/{1}", cur, max);

	}

	public void SetPurchaseJoinTicketButton()
	{
		// The buy button shows only while energy is below the maximum: 2 of 3 shows it, 3 of 3
		// hides it.
		m_objectPurchaseJoinTicketButton.SetActive(UserManager.Instance.UserProperty.battleWeekEnergy < LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
	}

	/// <summary>
	/// Hard opens only when the easy chapter's record has stage exactly 5.
	/// </summary>
	public bool GetJoinHard()
	{
		if(m_battleWeekDungeonClearInfo.Count != 0)
		{
			foreach (DungeonClearInfo clearInfo in m_battleWeekDungeonClearInfo)
			{
				if (clearInfo.chapter == m_battleWeekDataResult.easyChapter)
				{
					if (clearInfo.stage == 5)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// index is 1-based. Stage n is allowed when n - 1 &lt;= the record's stage, so with 2 easy
	/// stages cleared, stages 1–3 are allowed. With no records, only easy stage 1 is allowed.
	/// isEasyJoin is the result for both tabs.
	/// </summary>
	public bool GetJoinIndex(int index, out string str)
	{
		bool isEasyJoin = false;
		bool isHardJoin = false;
		//0 -> m_battleWeekDataResult.easyChapter 1 stage ok
		//m_battleWeekDataResult.easyChapter stage 5 ok -> m_battleWeekDataResult.hardChapter 1 stage
		str = LogicDataManager.Instance.StringBagStorage.GetString("message_storybattledisablestageselected");
		if (m_battleWeekDungeonClearInfo.Count == 0)
		{
			if(index == 1 && m_currentTabType == TabType.Easy)
			{
				isEasyJoin = true;
			}
		}
		else
		{
			foreach (DungeonClearInfo clearInfo in m_battleWeekDungeonClearInfo)
			{
				if (m_currentTabType == TabType.Easy)
				{
					if (clearInfo.chapter == m_battleWeekDataResult.easyChapter)
					{
						if (index - 1 <= clearInfo.stage)
						{
							isEasyJoin = true;
						}
					}
				}
				else
				{
					if (clearInfo.chapter == m_battleWeekDataResult.easyChapter)
					{
						if (clearInfo.stage == 5)
						{
							isHardJoin = true;
						}
					}
				}
			}

			// On Hard, once easy stage 5 is cleared, a hard-chapter record allows stages up to one
			// past its stage, and any other record with stage 5 allows stage 1 only.
			if (isHardJoin && m_currentTabType == TabType.Hard)
			{
				foreach (DungeonClearInfo clearInfo in m_battleWeekDungeonClearInfo)
				{
					if (clearInfo.chapter == m_battleWeekDataResult.hardChapter)
					{
						if (index - 1 <= clearInfo.stage)
						{
							isEasyJoin = true;
						}
					}
					else
					{
						if (clearInfo.stage == 5)
						{
							if (index - 1 < 1)
							{
								isEasyJoin = true;
							}
						}
					}
				}
			}
		}

		// The text only explains a refusal; the return value alone decides whether the stage is
		// joined.
		if (m_currentTabType == TabType.Hard)
		{
			if (!isHardJoin) 
			{
				str = LogicDataManager.Instance.StringBagStorage.GetString("message_weekgradeopen");
			}
		}

		return isEasyJoin;
	}
}
