/*
 * Lets the player fill an exploration's member slots with monster cards and shows the summed card
 * levels against the quest's required level. SetExploration copies the quest's slot rules and the
 * exploration's tempEquippedMonsterCards into the slot views. Clicking a slot moves the arrow
 * under it and rebuilds the scrollable list of owned cards that fit that slot's symbol and minimum
 * grade. Picking a list cell writes the card to the slot and to tempEquippedMonsterCards at the
 * same index, then rebuilds the list and totals. Initailize must run before the list is filled,
 * and SetExploration must run before Display(true).
 */
using WelriMex.Logic;
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine.UI;
using UnityEngine;

public class UIExplorationEditDeckView : MonoBehaviour
{
	[SerializeField]
	private Text m_textDuration;

	[SerializeField]
	private Text m_textRequireLevel;

	[SerializeField]
	private RectTransform m_rectTransformArrow;

	[SerializeField]
	private List<UIExplorationMonsterCardSlot> m_monsterCardSlots;

	[SerializeField]
	private LoopVerticalScrollRect m_scrollRect;

	/// <summary>
	/// Exploration being edited; card selection writes straight into its tempEquippedMonsterCards
	/// array.
	/// </summary>
	private ClientExploration m_exploration;

	/// <summary>
	/// Index into m_monsterCardSlots of the slot the list is currently filling.
	/// </summary>
	private int m_currentDeckIndex;

	private int m_currentTotalLevel;

	/// <summary>
	/// Cards listed in the scroll view, rebuilt by every refreshScrollView; onUpdateCell indexes it
	/// by cell index.
	/// </summary>
	private List<ClientMonsterCard> m_monsterCards;

	/// <summary>
	/// Last card picked from the list, used to draw the selection border.
	/// </summary>
	private ClientMonsterCard m_currentMonsterCard;


	public void Display(bool display)
	{
		base.gameObject.SetActive(display);

		if (display)
		{
			// Showing the view selects the first slot, which reads that slot's type and grade and
			// the exploration.
			OnClickDeckSlot(0);
		}
	}

	public void Initailize()
	{
		// Registers the callback the scroll rect calls when it fills or recycles a cell.
		m_scrollRect.SetUpdateCellEvent(onUpdateCell);
	}

	public ClientExploration GetExploration()
	{
		return m_exploration;
	}

	public void SetExploration(ClientExploration exploration)
	{
		m_exploration = exploration;

		setMonsterCardSlots();

		refreshTimeAndLevelInformation();
	}

	private void setMonsterCardSlots()
	{
		for (int i = 0; i < m_monsterCardSlots.Count; i++)
		{
			// Cleared first so a hidden slot holds no card and adds nothing to the level total.
			m_monsterCardSlots[i].SetMonsterCard(null);

			// Slot i reads quest member entry i + 1: Item1 is the slot type and Item2 the minimum
			// grade. When both are zero, the slot is unused and hidden.
			var memberData = m_exploration.questData.member[i + 1];

			if (memberData.Item1 != 0 || memberData.Item2 != 0)
			{
				m_monsterCardSlots[i].SetSlotType(memberData.Item1);
				m_monsterCardSlots[i].SetMinimumGrade(memberData.Item2);
				m_monsterCardSlots[i].SetMonsterCard(m_exploration.tempEquippedMonsterCards[i]);
				m_monsterCardSlots[i].Display(true);
			}
			else
			{
				m_monsterCardSlots[i].Display(false);
			}
		}
	}

	
	private void refreshTimeAndLevelInformation()
	{
		// Order matters: the total must be summed before the text that shows it is written.
		calculateTotalLevels();
		updateDuration();
		updateExplorationTime();
	}

	private void calculateTotalLevels()
	{
		m_currentTotalLevel = 0;
		for (int i = 0; i < m_monsterCardSlots.Count; i++)
		{
			if (m_monsterCardSlots[i].GetMonsterCard() != null)
			{
				m_currentTotalLevel += m_monsterCardSlots[i].GetMonsterCard().Level;
			}
		}
	}

	private void updateDuration()
	{
	}

	private void updateExplorationTime()
	{
		// Shows the summed slot levels in white before the quest's level; for example, cards of
		// level 12 and 8 against 30 give "20/30".
		m_textRequireLevel.text = string.Format("<color=white>{0}</color>/{1}", m_currentTotalLevel, m_exploration.questData.level);
	}

	
	public void OnClickDeckSlot(int deckIndex)
	{
		m_currentDeckIndex = deckIndex;
		setArrowRectTransform(m_monsterCardSlots[deckIndex].transform);
		refreshScrollView();
	}

	private void refreshScrollView()
	{
		// The filter comes from the slot: symbol 0 accepts every card of at least the minimum
		// grade, and any other symbol also needs a matching card symbol.
		var symbol = m_monsterCardSlots[m_currentDeckIndex].GetSlotType();
		var grade = m_monsterCardSlots[m_currentDeckIndex].GetMinimumGrade();

		if (symbol == 0)
		{
			m_monsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll((card) => { return card.Grade >= grade; });
		}
		else
		{
			m_monsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll((card) => { return card.Data.symbol == symbol && card.Grade >= grade; });
		}

		// When both cards have ExploreId 0, they are ordered by grade. Any other pair is ordered
		// by ExploreId, so cards with ExploreId 0 come first (0 before 5).
		m_monsterCards.Sort((p, q) => {
			if (p.ExploreId == 0 && q.ExploreId == 0)
			{
				return ClientMonsterCard.SortByGrade(p, q);
			}
			else
			{
				return p.ExploreId.CompareTo(q.ExploreId);
			}
		});

		StartCoroutine(refreshScrollViewRoutine());
	}

	private IEnumerator refreshScrollViewRoutine()
	{
		// Shows the indicator, lets a frame pass around setting the count and refilling, then
		// hides it, so the list changes over the next frames rather than at once.
		UIIndicator.Display(true, false);
		yield return null;

		m_scrollRect.totalCount = m_monsterCards.Count;
		yield return null;

		m_scrollRect.RefillCells(0);
		yield return null;

		UIIndicator.Display(false, true);
	}

	private void onUpdateCell(GameObject cellObject, int index)
	{
		var monsterCardSlot = cellObject.GetComponent<UIMonsterCardSlot>();

		monsterCardSlot.SetMonsterCard(m_monsterCards[index], false);

		// A card with a nonzero ExploreId gets a training or exploring label from the matching
		// explore bag entry. Its select event is cleared so it cannot be picked.
		if (m_monsterCards[index].ExploreId != 0u)
		{
			var exploration = TMonoSingleton<UserManager>.Instance.ExploreBag.ExploreList.Find((explore) =>
			{
				return explore.info.exploreId == m_monsterCards[index].ExploreId;
			});
			if (exploration.isTraining)
			{
				monsterCardSlot.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_inventory_suppression"), new Color(0.98f, 0.72f, 0.00f));
			}
			else
			{
				monsterCardSlot.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_exploring"), new Color(0.98f, 0.72f, 0.00f));
			}

			monsterCardSlot.DisplayDescriptionObject(true);
			monsterCardSlot.SetSelectSlotEvent(index, null);
		}
		else
		{
			// Cards already placed in any slot of this exploration are matched by UniqueId,
			// labelled as equipped and also made unselectable.
			var exists = false;
			for (int i = 0; i < m_exploration.tempEquippedMonsterCards.Length; i++)
			{
				if (m_exploration.tempEquippedMonsterCards[i] != null && m_exploration.tempEquippedMonsterCards[i].UniqueId == m_monsterCards[index].UniqueId)
				{
					exists = true;
					break;
				}
			}

			if (exists)
			{
				monsterCardSlot.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("monstercardlist_equipped"), new Color(0.98f, 0.72f, 0.00f));
				monsterCardSlot.DisplayDescriptionObject(true);
				monsterCardSlot.SetSelectSlotEvent(index, null);
			}
			else
			{
				monsterCardSlot.DisplayDescriptionObject(false);
				// Only cards that are neither away nor already equipped here get the selection
				// callback.
				monsterCardSlot.SetSelectSlotEvent(index, onSelectMonsterCardCell);
			}
		}

		monsterCardSlot.gameObject.SetActive(true);
		monsterCardSlot.DisplayEnableBorder(ClientMonsterCard.IsEqual(m_monsterCards[index], m_currentMonsterCard));

		cellObject.name = string.Format("Explore {0}", index);
	}

	private List<ulong> getCurrentUsedTempEquippedMonsterCardIds()
	{
		List<ulong> tempEquippedMonsterCardIds = new List<ulong>();
		for (int i = 0; i < m_exploration.tempEquippedMonsterCards.Length; i++)
		{
			if (m_exploration.tempEquippedMonsterCards[i] != null)
			{
				tempEquippedMonsterCardIds.Add(m_exploration.tempEquippedMonsterCards[i].UniqueId);
			}
		}

		return tempEquippedMonsterCardIds;
	}

	private void setArrowRectTransform(Transform parent)
	{
		// worldPositionStays false keeps the local layout, so the arrow sits 35 units below the
		// anchor of whichever slot is chosen.
		m_rectTransformArrow.SetParent(parent, false);
		m_rectTransformArrow.anchoredPosition = Vector2.up * -35f;
	}

	private void onSelectMonsterCardCell(int index, ClientMonsterCard monsterCard)
	{
		// The card is stored on both the slot view and the exploration. After the refresh it shows
		// as equipped, and a card it replaced becomes selectable again.
		m_currentMonsterCard = monsterCard;

		m_monsterCardSlots[m_currentDeckIndex].SetMonsterCard(monsterCard);
		m_exploration.tempEquippedMonsterCards[m_currentDeckIndex] = monsterCard;

		refreshScrollView();
		refreshTimeAndLevelInformation();
	}
}
