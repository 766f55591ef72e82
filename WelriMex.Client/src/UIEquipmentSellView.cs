/*
 * Lists the bag's equipment in a recycling scroll view, lets the player pick up to ten items to
 * sell, and sells them after a confirmation popup. SetEquipmentList loads and sorts the list and
 * resets the selection. The scroll view calls UpdateCell for each visible cell, and a tap on a
 * cell comes back through onSelectMaterialMonsterCardSlot. Every change to the selection redraws
 * the cells, the count label and the summed price. The same m_selectedEquipments list goes to the
 * popup and to the sell request, and a successful sale reloads everything through
 * SetEquipmentList.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipmentSellView : UIBase
{
	public UIEquipmentSellView()
	{
	}

	public override void Initialize()
	{
		this.m_isInitialized = true;
		// Registers UpdateCell as the scroll view's cell filler; without it the scroll view has no
		// way to bind items to cells.
		this.m_scrollRect.SetUpdateCellEvent(new Action<GameObject, int>(this.UpdateCell));
	}

	public override void Dispose()
	{
	}

	public override void Open()
	{
		this.checkInitialize();
		// Open runs checkInitialize first, so the cell filler can be in place before the list is
		// loaded and the cells are built.
		this.SetEquipmentList(true);
	}

	public override void Close()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		base.gameObject.SetActive(false);
		this.SendClosedEvent();
	}

	public override UIType GetUIType()
	{
		return UIType.kSellEquipment;
	}

	private void refillScrollView()
	{
		this.m_scrollRect.RefillCells(this.m_scrollRect.itemTypeStart);
	}

	private void refreshScrollView()
	{
		this.m_scrollRect.RefreshCells();
	}

	public void SetEquipmentList(bool checkRefillRquired = true)
	{
		// The selection is reset on every reload, so items that were sold or removed never stay
		// selected.
		if (this.m_selectedEquipments == null)
		{
			this.m_selectedEquipments = new List<EquipmentItem>();
		}
		else
		{
			this.m_selectedEquipments.Clear();
		}
		this.m_equipmentList = TMonoSingleton<UserManager>.Instance.ItemBag.InventoryEquipments;
		this.m_equipmentList.Sort(new Comparison<EquipmentItem>(EquipmentItem.SortByGrade));
		// The cell count is the larger of the slot count and the item count. For example, 40 slots
		// and 12 items gives 40 cells, and UpdateCell hides the last 28.
		this.m_scrollRect.totalCount = Mathf.Max(TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot, this.m_equipmentList.Count);
		// true rebuilds the cells from the start, as on open and after a sale; false only redraws
		// the cells that already exist.
		if (checkRefillRquired)
		{
			this.refillScrollView();
		}
		else
		{
			this.refreshScrollView();
		}
		this.setSelectedMonsterCardCount(this.m_selectedEquipments.Count, this.m_maxCanSelectedCount);
		this.updatePrice();
	}

	private void onSelectMaterialMonsterCardSlot(EquipmentItem equipmnet, int index)
	{
		if (this.m_selectedEquipments.Contains(equipmnet))
		{
			this.m_selectedEquipments.Remove(equipmnet);
		}
		else
		{
			// Selections are capped at ten. At ten, tapping a new item shows a message and changes
			// nothing, but tapping an item that is already selected still removes it.
			if (this.m_selectedEquipments.Count >= 10)
			{
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotselectionmore"));
				return;
			}
			this.m_selectedEquipments.Add(equipmnet);
		}
		this.refreshScrollView();
		this.setSelectedMonsterCardCount(this.m_selectedEquipments.Count, this.m_maxCanSelectedCount);
		this.updatePrice();
	}

	private void UpdateCell(GameObject cellObject, int index)
	{
		UIEquipmentItemSlot component = cellObject.GetComponent<UIEquipmentItemSlot>();
		// Indexes past the item list are padding cells: they are cleared, lose their tap handler
		// and are hidden.
		if (index < this.m_equipmentList.Count)
		{
			component.name = string.Format("UIEquipmentSelectMaterialCardView{0}", index);
			component.SetEquipment(this.m_equipmentList[index], index);
			component.SetSelectedEvent(new Action<EquipmentItem,  int>(this.onSelectMaterialMonsterCardSlot));
			component.gameObject.SetActive(true);
			// The border follows membership in the selection list, so refreshing the cells is
			// enough to show a toggle.
			component.DisplaySelectBorder(this.m_selectedEquipments.Contains(component.GetCurrentEquipment()));
		}
		else
		{
			component.SetEquipment( null, 0);
			component.SetSelectedEvent(null);
			component.gameObject.SetActive(false);
		}
	}

	private void setSelectedMonsterCardCount(int current, int max)
	{
		string text = string.Format("{0}/{1}", current, max);
		this.m_textCount.text = text;
		this.m_textCountShadow.text = text;
	}

	private void updatePrice()
	{
		int totalPrice = 0;
		for (int i = 0; i < this.m_selectedEquipments.Count; i++)
		{
			totalPrice += this.m_selectedEquipments[i].EquipmentData.sell_price;
		}
		// n0 gives a whole number with group separators, for example 12345 as 12,345 in an English
		// culture.
		this.m_textPrice.text = totalPrice.ToString("n0");
	}

	[SerializeField]
	public void OnClickSellEquipmentOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// With nothing selected, this only shows a hint and opens no popup.
		if (this.m_selectedEquipments.Count <= 0)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_sellequipmentlistdescription"));
			return;
		}
		int totalPrice = 0;
		for (int i = 0; i < this.m_selectedEquipments.Count; i++)
		{
			totalPrice += this.m_selectedEquipments[i].EquipmentData.sell_price;
		}
		PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
		popupViewDelegate.ButtonClicked += new Action<int>(delegate(int index)
		{
			// Index 1 is the popup's okay button; any other index leaves the selection as it is.
			if (index == 1)
			{
				TMonoSingleton<UserManager>.Instance.ItemBag.RequestSellEquipment(this.m_selectedEquipments, delegate(string error)
				{
					// Only a null or empty error counts as success; the view then reloads from the
					// bag, which also clears the selection.
					if (string.IsNullOrEmpty(error))
					{
						this.SetEquipmentList(true);
					}
				});
			}
		});
		TMonoSingleton<UIManager>.Instance.PopupController.DisplaySellEquipmentListPopup(this.m_selectedEquipments, popupViewDelegate);
	}

	[SerializeField]
	private LoopVerticalScrollRect m_scrollRect;

	private List<EquipmentItem> m_selectedEquipments;

	private int m_maxCanSelectedCount = 10;

	private List<EquipmentItem> m_equipmentList;

	[SerializeField]
	private Text m_textPrice;

	[SerializeField]
	private Text m_textCount;

	[SerializeField]
	private Text m_textCountShadow;
}
