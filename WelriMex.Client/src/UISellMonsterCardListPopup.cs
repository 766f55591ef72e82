/*
 * Confirms the sale of monster cards by showing them in slots along with the sum of their sell
 * prices. Cancel reports 0 and Okay reports 1 through buttonClickEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using PelbeLor.Library;
using WelriMex.Logic;

public class UISellMonsterCardListPopup : UIPopupBase
{
	[SerializeField]
	private List<UIMonsterCardSlot> m_slots;
	[SerializeField]
	private Text m_textPrice;
	[SerializeField]
	private RectTransform m_rectBackGround;
	
	public void DrawPopup(List<ClientMonsterCard> monsterCardList)
	{
		int totalPrice = 0;
		// More than five cards switch the background to a height of 492 instead of 392.
		if (monsterCardList.Count > 5)
		{
			m_rectBackGround.sizeDelta = new Vector2( m_rectBackGround.sizeDelta.x, 492 );
		} else
		{
			m_rectBackGround.sizeDelta = new Vector2( m_rectBackGround.sizeDelta.x, 392 );
		}

		for( int i = 0; i < m_slots.Count; i++ )
		{
			if( i < monsterCardList.Count )
			{
				m_slots[i].SetMonsterCard(monsterCardList[i], false);
				m_slots[i].SetSelectSlotEvent(0, null);
				m_slots[i].gameObject.SetActive(true);
				// Only cards that get a slot are added to the total, so cards beyond the slot
				// count are not priced.
				totalPrice += monsterCardList[i].GradeData.sell_price;
			} else
			{
				m_slots[i].gameObject.SetActive(false);
			}
		}
		
		m_textPrice.text = totalPrice.ToString("n0");
	}
	
	public void CancelButtonClicked()
	{
		buttonClickEvent(0, true);
	}
	
	public void OkayButtonClicked()
	{
		buttonClickEvent(1, true);
	}
}
