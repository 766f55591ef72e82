/*
 * Shows a deck of monster cards in a fixed list of slots. SetMonsterCardDeck fills slot i from
 * deck[i], attaches a matching equipment item when one is set, and hides slots that have no card.
 * A slot click is passed on to the callback registered through SetOnSelectedMonsterCardSlot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using WelriMex.Logic;

public class UIInfiniteDungeonRankDeckViewer : MonoBehaviour
{
	[SerializeField]
	private	List<UIMonsterCardSlot>	m_monsterCardSlotList;

	[SerializeField]
	private	RectTransform	m_rect;

	private Action<int, ClientMonsterCard> m_onSelectedMonsterCardSlot;

	public void SetOnSelectedMonsterCardSlot(Action<int, ClientMonsterCard> onSelectedMonsterCardSlot)
    {
		m_onSelectedMonsterCardSlot = onSelectedMonsterCardSlot;
    }

	/// <summary>
	/// The null check lets slots be clicked before any handler is registered.
	/// </summary>
	private void onSelectedMonsterCardSlot(int index, ClientMonsterCard monsterCard)
	{
		if (null != m_onSelectedMonsterCardSlot)
        {
			m_onSelectedMonsterCardSlot(index, monsterCard);
        }
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public bool IsEnabled()
	{
		return gameObject.activeSelf;
	}

	/// <summary>
	/// Only y changes, and x keeps its current anchored value.
	/// </summary>
	public void SetPositionY(float y)
	{
		m_rect.anchoredPosition = new Vector2(m_rect.anchoredPosition.x, y);
	}

	public void SetMonsterCardDeck(List<MonsterCardInfo> deck, List<EquipmentInfo> equipmentInfos)
	{
		// The loop runs over the slots, not the deck, so deck entries past the slot count are
		// ignored. e.g. 5 slots and 3 cards hide slots 3 and 4.
		for (int i = 0; i < m_monsterCardSlotList.Count; i++)
		{
			if (i < deck.Count)
			{
				// A null entry or a cardId of 0 hides the slot.
				if (null != deck[i] && deck[i].cardId != 0)
				{
					ClientMonsterCard monsterCard = new ClientMonsterCard(0, deck[i]);

					// An equip of 0 means no equipment. The lambda captures i, but Find runs at
					// once, so it reads the current i.
					if (0 != deck[i].equip && null != equipmentInfos)
                    {
						EquipmentInfo equipmentInfo = equipmentInfos.Find((EquipmentInfo equipment) => { return equipment.equipId == deck[i].equip; });
						monsterCard.UpdateEquipment(equipmentInfo);
                    }

					// The second argument is true only for the first slot.
					m_monsterCardSlotList[i].SetMonsterCard(monsterCard, i == 0);
					m_monsterCardSlotList[i].SetSelectSlotEvent(i, onSelectedMonsterCardSlot);
					m_monsterCardSlotList[i].gameObject.SetActive(true);
				}
				else
				{
					m_monsterCardSlotList[i].gameObject.SetActive(false);
				}
			}
			else
			{
				m_monsterCardSlotList[i].gameObject.SetActive(false);
			}
        }
	}
}
