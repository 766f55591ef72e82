/*
 * Confirmation popup that lists the equipment to be sold and its total price; the buttons report 0
 * for cancel and 1 for okay through buttonClickEvent.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UISellEquipmentListPopup : UIPopupBase
{
	public UISellEquipmentListPopup()
	{
	}

	public void DrawPopup(List<EquipmentItem> monsterCardList)
	{
		int totalPrice = 0;
		// More than five items gets the taller background of 492, and five or fewer gets 392.
		if (monsterCardList.Count > 5)
		{
			this.m_rectBackGround.sizeDelta = new Vector2(this.m_rectBackGround.sizeDelta.x, 492f);
		}
		else
		{
			this.m_rectBackGround.sizeDelta = new Vector2(this.m_rectBackGround.sizeDelta.x, 392f);
		}
		for (int i = 0; i < this.m_slots.Count; i++)
		{
			// Only items that get a slot are shown and added to the price. The slots are for
			// display only, because their tap handler is cleared.
			if (i < monsterCardList.Count)
			{
				this.m_slots[i].SetEquipment(monsterCardList[i], i);
				this.m_slots[i].SetSelectedEvent(null);
				this.m_slots[i].gameObject.SetActive(true);
				totalPrice += monsterCardList[i].EquipmentData.sell_price;
			}
			else
			{
				this.m_slots[i].gameObject.SetActive(false);
			}
		}
		this.m_textPrice.text = totalPrice.ToString("n0");
	}

	public void CancelButtonClicked()
	{
		this.buttonClickEvent(0, true);
	}

	public void OkayButtonClicked()
	{
		// 1 is the index the sell view's handler treats as confirmation.
		this.buttonClickEvent(1, true);
	}

	[SerializeField]
	private List<UIEquipmentItemSlot> m_slots;

	[SerializeField]
	private Text m_textPrice;

	[SerializeField]
	private RectTransform m_rectBackGround;
}
