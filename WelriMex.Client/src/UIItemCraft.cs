/*
 * Lists craft recipes in tabs grouped by grade, shows the selected recipe's result, materials and
 * price, and crafts a chosen quantity from 1 to 10 after a confirmation popup. Initialize builds
 * the grade groups once and hooks tab changes. Each tab change rebuilds the pooled UIItemCraftCell
 * rows and selects the first row, which flows through onSelectedSlot into setResultItem and
 * updateCount. The count, current recipe and craft id are shared by the arrow, max and craft
 * handlers, and updateCount redraws everything derived from them. UIManager.materialRefresh also
 * calls updateCount, so Dispose detaches it along with the tab handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using PelbeLor.Library;

using WelriMex.Logic;

public class UIItemCraft : UIBase
{
	/// <summary>
	/// Recipes keyed by tab index, which is grade minus one. Each tuple pairs a craft id with its
	/// recipe.
	/// </summary>
	Dictionary<int , List<Tuple<int, CraftData>>> m_craftDataDict;
	[SerializeField] TabView m_tabView;
	[SerializeField] ScrollRect m_scrollRect;
	[SerializeField] GameObject m_craftCellObject;
	List<UIItemCraftCell> m_cells;
	/// <summary>
	/// Set just before the automatic first-row selection so that selection plays no sound.
	/// onSelectedSlot clears it after one use.
	/// </summary>
	bool m_ignoreSelectionSound;

	[SerializeField] Image			m_imageResultItemIcon;		
	[SerializeField] Text			m_textResultItemName;		
	[SerializeField] Text			m_textResultItemNameShadow;	
	[SerializeField] Text			m_textResultItemDescription;
	
	[SerializeField] List<UIMaterialItemSlot>	m_materialSlots;
	
	[SerializeField] PurchaseButton			m_craftButton;	
	[SerializeField] Text			m_textCount;
	[SerializeField] Text			m_textCountShadow;
	[SerializeField] GameObject		m_objectDownButton;		
	[SerializeField] Image			m_imageDownButton;			
	[SerializeField] Sprite			m_spriteEnableDownButton;	
	[SerializeField] Sprite			m_spriteDisableDownButton;	
	[SerializeField] GameObject		m_objectUpButton;			
	[SerializeField] Image			m_imageUpButton;			
	[SerializeField] Sprite			m_spriteEnableUpButton;	
	[SerializeField] Sprite			m_spriteDisableUpButton;	
	
	/// <summary>
	/// The selected quantity. It stays between 1 and 10 and is reset to 1 each time a row is
	/// selected.
	/// </summary>
	private int m_count = 1;
	private int m_craftId;
	private CraftData m_currentCraftData;
	
	[SerializeField] UIItemCraftPopup	m_popup;

	public override void Initialize()
	{
		m_isInitialized = true;
		m_cells = new List<UIItemCraftCell>();

		// The grade groups must exist before tabs are hooked, because every tab change looks them
		// up. The handler is attached before the tab view initializes, so any change raised during
		// initialization still reaches updateCraftItemCells.
		setCraftItemDataList();
		m_tabView.TabChanged += tabChanged;
		m_tabView.Initialize(true);

        // A static event: material changes made elsewhere redraw this panel's counts until Dispose
        // removes the handler.
        UIManager.materialRefresh += updateCount;
	}

	private void setCraftItemDataList()
	{
		m_craftDataDict = new Dictionary<int, List<Tuple<int, CraftData>>>();

		Dictionary<int, CraftData> craftDataDict = TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict;
		foreach(var craft in craftDataDict)
		{
			if ( craft.Value.grade != 0 )
			{
				// Grade 1 goes under key 0, grade 2 under key 1, and so on. Recipes with grade 0
				// never appear in any tab.
				var listIndex = craft.Value.grade - 1;
				if (!m_craftDataDict.ContainsKey(listIndex))
				{
					m_craftDataDict.Add(listIndex , new List<Tuple<int, CraftData>>());	
				}

				m_craftDataDict[listIndex].Add(new Tuple<int, CraftData>(craft.Key , craft.Value));
			}
		}
	}

	public override void Dispose()
	{
		m_tabView.TabChanged -= tabChanged;
		UIManager.materialRefresh -= updateCount;
	}

	public override void Open()
	{
		checkInitialize();
		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
        SendClosedEvent();
	}

	/// <summary>
	/// Back first closes an open confirmation popup and reports the press as handled. The base
	/// behaviour runs only when no popup is open.
	/// </summary>
	public override bool OnBackPressed()
	{
		if(m_popup.gameObject.activeSelf)
		{
			displayPopupView(false);
			return true;
		}	

		return base.OnBackPressed ();
	}

	public override UIType GetUIType()
	{
		return UIType.kCraftItem;
	}

	private void tabChanged(int tabIndex, bool refresh)
	{
		updateCraftItemCells(tabIndex);
	}

	public void OnClickCloseViewButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Close();
	}

	public void Tab(int tabIndex)
	{
		m_tabView.Tab(tabIndex);
	}

	/// <summary>
	/// Rebuilds rows for the given tab: the pool grows to fit, surplus rows are hidden, and visible
	/// rows get their data and the selection callback. The tab index needs a grade group in
	/// m_craftDataDict, or the indexer throws KeyNotFoundException.
	/// </summary>
	private void updateCraftItemCells(int tabIndex)
	{
		var craftDataList = m_craftDataDict[tabIndex];

		generateItemCraftCell(craftDataList.Count);

		for (var i = 0; i < m_cells.Count; ++i)
		{
			if (i < craftDataList.Count)
			{
				m_cells[i].gameObject.SetActive(true);
				m_cells[i].SetData(i, craftDataList[i].Item1, craftDataList[i].Item2);
				m_cells[i].SetSelectedSlotEvent(onSelectedSlot);
			}
			else
			{
				m_cells[i].gameObject.SetActive(false);
			}

			// Names follow pool position, so the same object keeps the same name across tabs.
			m_cells[i].gameObject.name = string.Format("ItemCraftCell{0}", i);
		}

		// Selecting the first row silently resets the detail panel to that recipe after each
		// rebuild, including the rebuild after a craft.
		if (m_cells.Count > 0)
		{
			m_ignoreSelectionSound = true;
			m_cells[0].OnClickCellButton();
		}
	}

	/// <summary>
	/// Adds only the shortfall and never removes rows. For example, 3 pooled and 5 needed adds 2,
	/// while 5 pooled and 3 needed adds none.
	/// </summary>
	private void generateItemCraftCell(int requireCount)
	{
		requireCount -= m_cells.Count;
		for (var i = 0; i < requireCount; ++i)
		{
			m_cells.Add(InstantiationHelper.Instantiate<UIItemCraftCell>(m_craftCellObject, m_scrollRect.content, false));
		}
	}
		
	/// <summary>
	/// Called by a cell with its pool index, craft id and recipe. Order matters: the border moves,
	/// the count resets to 1, and only then does setResultItem redraw using that count.
	/// </summary>
	private void onSelectedSlot(int index, int craftId, CraftData craftData)
	{
		if (!m_ignoreSelectionSound)
		{
			SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
		}
		m_ignoreSelectionSound = false;

		displayEnableBorder(index);
		resetCount();
		setResultItem(craftId, craftData);
	}

	private void displayEnableBorder(int cellIndex)
	{
		for (var i = 0; i < m_cells.Count; ++i)
		{
			m_cells[i].DisplayEnableBorder(cellIndex == i);
		}
	}

	private void resetCount()
	{
		m_count = 1;
	}

	/// <summary>
	/// The recipe is stored even when its result item is missing from ItemDataDict. In that case
	/// the icon, name and description are cleared, but materials, count and price are still
	/// redrawn.
	/// </summary>
	private void setResultItem(int craftId, CraftData craftData)
	{
		m_craftId = craftId;
		m_currentCraftData = craftData;
		var itemDataDict = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict;
		if (itemDataDict.ContainsKey(craftData.result_value))
		{
			var resultItemData = itemDataDict[craftData.result_value];
			
			setResultItemIcon(CommonDCUILogic.GetItemResourcePath(resultItemData.resource));
			setResultItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(resultItemData.name));
			setResultItemDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(resultItemData.desc));
		}
		else
		{
			setResultItemIcon(null);
			setResultItemName(string.Empty);
			setResultItemDescription(string.Empty);
		}
		updateCount();
	}

	private void setResultItemIcon(Sprite sprite)
	{
		m_imageResultItemIcon.EnableSprite(sprite, true);
	}

	private void setResultItemName(string name)
	{
		m_textResultItemName.text = name;
		m_textResultItemNameShadow.text = name;
	}

	private void setResultItemDescription(string description)
	{
		m_textResultItemDescription.text = description;
	}

	/// <summary>
	/// Does nothing until a recipe is selected. Otherwise it redraws materials, count text, price
	/// and arrow sprites from m_count.
	/// </summary>
	private void updateCount()
	{
		if (m_currentCraftData != null)
		{
			setMaterials(m_currentCraftData.materialList, m_count);
			setCountText(m_count);
			setPrice(m_currentCraftData.cost * m_count);
			setArrowButtons();
		}
	}

	private void setMaterials(List<Tuple<int, int>> materials, int count)
	{
		// A slot shows a nonzero material id that lies within the list; slots with id 0 or past
		// the end of the list are hidden. The required figure is the per-craft need times the
		// count, so 4 at count 3 is 12.
		for (int i = 0; i < m_materialSlots.Count; ++i)
		{
			if (i < materials.Count && materials[i].Item1 != 0)
			{
				m_materialSlots[i].SetItemId(materials[i].Item1);

				m_materialSlots[i].SetItemCount(TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materials[i].Item1) ,  materials[i].Item2 * count);
				m_materialSlots[i].gameObject.SetActive(true);
			}
			else
			{
				m_materialSlots[i].gameObject.SetActive(false);
			}
		}
	}

	private void setCountText(int count)
	{
		m_textCount.text = count.ToString();
		m_textCountShadow.text = count.ToString();
	}

	private void setPrice(int price)
	{
		m_craftButton.SetPrice(price);
		m_craftButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_craft"));
	}
	
	/// <summary>
	/// The arrow sprites mirror the 1 and 10 limits checked in the pointer-down handlers.
	/// </summary>
	private void setArrowButtons()
	{
		m_imageDownButton.EnableSprite((m_count > 1) ? m_spriteEnableDownButton : m_spriteDisableDownButton, false);
		m_imageUpButton.EnableSprite((m_count < 10) ? m_spriteEnableUpButton : m_spriteDisableUpButton, false);
	}
	
	public void OnClickMaxButton()
	{
		m_count = GetNumberOfCraftingCount();
		updateCount();
	}

	/// <summary>
	/// Takes the smallest owned / needed across nonzero materials, using integer division, and caps
	/// it at 10. For example, 7 owned of 2 needed gives 3 and 20 of 5 gives 4, so the result is 3.
	/// It returns 1 when no material counted or when any material allows 0, so the count never
	/// falls below 1.
	/// </summary>
	private int GetNumberOfCraftingCount()
	{
		var count = int.MaxValue;

		for (int i = 0; i < m_currentCraftData.materialList.Count ; i++)
		{
			if (i < m_currentCraftData.materialList.Count  && m_currentCraftData.materialList[i].Item1 != 0)
			{
				var canCraftCount = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_currentCraftData.materialList[i].Item1) / m_currentCraftData.materialList[i].Item2 ;
				if (canCraftCount < count)
				{
					count = canCraftCount;
				}
			}
		}

		if (count >= 10)
		{
			count = 10;
		}

		return (count == int.MaxValue || count == 0) ? 1 : count;			
	}

	/// <summary>
	/// Pointer-down starts the repeat unless the count is already 1. The previous run is stopped
	/// first, so two runs never step the count together.
	/// </summary>
	public void OnPointDownDownButton()
	{
		if(m_count <= 1)
			return;
			
		this.StopCoroutine("autoCounting");
		this.StartCoroutine("autoCounting", false);
	}
	
	public void OnPointDownUpButton()
	{
		if(m_count >= 10)
			return;
			
		this.StopCoroutine("autoCounting");
		this.StartCoroutine("autoCounting", true);
	}
	
	/// <summary>
	/// Applies one step at once, pauses half a second, then steps every 0.1 s while the count stays
	/// strictly between 1 and 10. Going down from 10, this gives 9, then 8 and so on down to 1,
	/// where the loop ends.
	/// </summary>
	IEnumerator autoCounting(bool isUp)
	{
		m_count += isUp ? 1 : -1;
		updateCount();
		yield return new WaitForSeconds(0.5f);
		while (m_count > 1 && m_count < 10)
		{
			m_count += isUp ? 1 : -1;
			updateCount();
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// The click stops the repeat; the first step was already applied at pointer-down. Stopping by
	/// name works because the coroutine was started with the same string.
	/// </summary>
	public void OnClickDownButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.StopCoroutine("autoCounting");
	}
	
	public void OnClickUpButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.StopCoroutine("autoCounting");
	}

	/// <summary>
	/// Only opens the confirmation popup; OnClickPopupCraftButton does the checks and sends the
	/// request.
	/// </summary>
	public void OnClickCraftButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		displayPopupView(true);
	}

	private void displayPopupView(bool display)
	{
		m_popup.gameObject.SetActive(display);
	}

	public void OnClickPopupCraftButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Reads the recipe by the stored id, so m_craftId must come from an earlier row selection.
		var selectedCraftData = TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[m_craftId];

		var consumeGold = selectedCraftData.cost * m_count;
		var haveEnoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(consumeGold);
		var haveEnoughItems = TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(selectedCraftData.materialList, m_count);

		// Gold is tested before materials, so only one message appears even when both are short.
		if ( haveEnoughGold == false )
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += (index) => {
				// Button index 1 of the alert opens the currency panel on its tab 3.
				if (index == 1)
				{
					var shopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					shopCurrency.OnTab(3);
				}
			};
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
		}
		else if (haveEnoughItems == false)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
		}
		else
		{
			// A null or empty error means success. The popup is hidden and the current tab is
			// rebuilt, which refreshes the possible counts and reselects the first row with a
			// count of 1.
			TMonoSingleton<UserManager>.Instance.CraftItem(m_craftId , m_count , (error) => {
				if (string.IsNullOrEmpty(error))
				{
					displayPopupView(false);
					updateCraftItemCells(m_tabView.CurrentActiveTabIndex);
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup("Item crafting failed...\n(타입: " + error + ")");
				}
			});
		}
	}

	public void OnClickPopupCloseButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		displayPopupView(false);
	}

}
