/*
 * One slot in the draw result view, holding either a monster card or an equipment item. The item
 * is shown through a low-grade or high-grade UI, picked by whether its grade is above 3. Clicks
 * are forwarded to a selection callback. SetMonsterCard or SetEquipment must run before Open. Open
 * plays the reveal on whichever UI was chosen, at most once per Set call.
 */
using System;
using UnityEngine;

public class UIShopMonsterCardGachaCard : MonoBehaviour
{
	[SerializeField]
	private UIShopMonsterCardGachaCardUI m_lowCardUI;

	[SerializeField]
	private UIShopMonsterCardGachaCardUI m_highCardUI;

	[SerializeField]
	private UIShopMonsterCardGachaCardUIForEquipment m_lowEquipmentCardUI;

	[SerializeField]
	private UIShopMonsterCardGachaCardUIForEquipment m_highEquipmentCardUI;

	public bool m_isOpened;

	private bool m_isHighCard;

	private Action<UIShopMonsterCardGachaCard> m_onSelectCard;

	private global::WelriMex.Logic.MonsterCardInfo m_monsterCardInfo;

	private global::WelriMex.Logic.EquipmentInfo m_equipmentInfo;

	public global::WelriMex.Logic.MonsterCardInfo GetMonsterCardInfo()
	{
		return this.m_monsterCardInfo;
	}

	public global::WelriMex.Logic.EquipmentInfo GetEquipmentInfo()
	{
		return this.m_equipmentInfo;
	}

	/// <summary>
	/// Returns whichever equipment UI is active, checking the low one first; it returns null when
	/// neither is active.
	/// </summary>
	public UIShopMonsterCardGachaCardUIForEquipment GetEnableEquipmentCard()
	{
		if (this.m_lowEquipmentCardUI.gameObject.activeSelf)
		{
			return this.m_lowEquipmentCardUI;
		}
		if (this.m_highEquipmentCardUI.gameObject.activeSelf)
		{
			return this.m_highEquipmentCardUI;
		}
		return null;
	}

	public void SetMonsterCard(global::WelriMex.Logic.MonsterCardInfo monsterCardInfo, Action<UIShopMonsterCardGachaCard> onSelectCard)
	{
		this.m_equipmentInfo = null;
		this.m_monsterCardInfo = monsterCardInfo;
		// Without a callback only the two monster UIs are hidden; with one, all four UIs are
		// hidden.
		if (onSelectCard == null)
		{
			this.m_lowCardUI.Display(false);
			this.m_highCardUI.Display(false);
		}
		else
		{
			this.disableAllCard();
		}
		this.m_isOpened = false;
		// Grade 4 and up uses the high UI: grade 3 shows the low card, grade 4 the high card.
		this.m_isHighCard = (monsterCardInfo.grade > 3u);
		this.m_onSelectCard = onSelectCard;
		if (this.m_isHighCard)
		{
			this.m_highCardUI.Display(true);
			this.m_highCardUI.SetMonsterCard(monsterCardInfo);
		}
		else
		{
			this.m_lowCardUI.Display(true);
			this.m_lowCardUI.SetMonsterCard(monsterCardInfo);
		}
	}

	private void disableAllCard()
	{
		this.m_lowCardUI.Display(false);
		this.m_highCardUI.Display(false);
		this.m_lowEquipmentCardUI.Display(false);
		this.m_highEquipmentCardUI.Display(false);
	}

	public void SetEquipment(global::WelriMex.Logic.EquipmentInfo equipmentInfo, Action<UIShopMonsterCardGachaCard> onSelectCard)
	{
		// Clearing the monster info is what lets Open take the equipment branch.
		this.m_monsterCardInfo = null;
		this.m_equipmentInfo = equipmentInfo;
		this.disableAllCard();
		this.m_isOpened = false;
		// The dictionary indexer throws KeyNotFoundException if the item's dataId has no equipment
		// data.
		global::WelriMex.Logic.EquipmentData equipmentData = LogicDataManager.Instance.EquipmentDataStorage.EquipmentDataDict[(int)equipmentInfo.dataId];
		this.m_isHighCard = (equipmentData.grade > 3);
		this.m_onSelectCard = onSelectCard;
		if (this.m_isHighCard)
		{
			this.m_highEquipmentCardUI.Display(true);
			this.m_highEquipmentCardUI.SetEquipment(equipmentInfo, equipmentData);
		}
		else
		{
			this.m_lowEquipmentCardUI.Display(true);
			this.m_lowEquipmentCardUI.SetEquipment(equipmentInfo, equipmentData);
		}
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public void OnClickCard()
	{
		this.OnSelectCard();
	}

	public void OnSelectCard()
	{
		// With no callback set, clicks do nothing.
		if (this.m_onSelectCard != null)
		{
			this.m_onSelectCard(this);
		}
	}

	public void Open()
	{
		// The flag stops repeated Open calls from restarting the reveal animation. SetMonsterCard
		// and SetEquipment reset it.
		if (!this.m_isOpened)
		{
			this.m_isOpened = true;
			if (this.m_monsterCardInfo != null)
			{
				if (this.m_isHighCard)
				{
					this.m_highCardUI.Open();
				}
				else
				{
					this.m_lowCardUI.Open();
				}
			}
			else if (this.m_isHighCard)
			{
				this.m_highEquipmentCardUI.Open();
			}
			else
			{
				this.m_lowEquipmentCardUI.Open();
			}
		}
	}
}
