/*
 * Holds a row of card slots and fills one by index with a card, a click callback and an optional
 * description. Index is a row number kept for the caller.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using UnityEngine;

public class UIMonsterCardSlotList : MonoBehaviour
{
    public const int    MaxSlotCount     = 5;

    [SerializeField]
    private List<UIMonsterCardSlot> m_slotList;

    private int    m_index;
    public int  Index       { get { return m_index; } }

    public void SetIndex(int index)
    {
        m_index = index;
    }

    /// <summary> 슬롯에 몬스터 카드 데이터를 리턴 한다. ( 인벤토리 슬롯 리스트 갱신시 사용 ) </summary>
    public UIMonsterCardSlot GetUIMonsterCardSlot(int index)
    {
        return m_slotList[index];
    }

    public void SetMonsterCardSlot(int index, ClientMonsterCard monsterCard, Action<int, ClientMonsterCard> onSelected, bool displayingDescription = false, string description = null)
    {
        m_slotList[index].SetMonsterCard(monsterCard);
        m_slotList[index].SetSelectSlotEvent(index, onSelected);
        // Runs after SetMonsterCard, which turns the level label on, so a displayed description
        // can hide the label again.
        m_slotList[index].DisplayDescriptionObject(displayingDescription);
        m_slotList[index].SetDescription(description, Color.white);
    }
}
