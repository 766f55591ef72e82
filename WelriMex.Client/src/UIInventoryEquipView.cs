/*
 * Drives the equipment inventory tab. It reads the user's equipment list and sorts it by a sort
 * type that is saved in PlayerPrefs. The list feeds a recycling vertical scroll view whose cell
 * count is the larger of owned items and owned slots. Selecting a cell stores the item and its
 * index, fills the detail panel and redraws the cells so the border follows the selection.
 * Initialize must run before Refresh because it loads the sort type and registers the cell
 * callback. Button handlers open the level-up, detail and sell screens, switch sorting and buy
 * more slots, then refresh the list.
 */
using DCClient.Data;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIInventoryEquipView : MonoBehaviour
{
    [SerializeField]
    private LoopVerticalScrollRect m_scrollRect;
    [SerializeField]
    private RectTransform m_scrollRectTransform;
    [SerializeField]
    private GameObject m_objectDefaultUI;
    [SerializeField]
    private GameObject m_objectEmptyUI;

    /// <summary>
    /// The selected item. refreshInventory sets it to null and then restores it; onUpdateCell
    /// compares it by reference to draw the selection border.
    /// </summary>
    private EquipmentItem m_currentEquipment;
    private List<EquipmentItem> m_inventoryEquipments;
    /// <summary>
    /// Cell index of the selection. It is reused unchanged when refreshInventory reselects the same
    /// item.
    /// </summary>
    private int m_currentSelectedCellIndex;

    [SerializeField]
    private Text m_textSlotCount;
    [SerializeField]
    private Text m_textSlotCountShadow;
    [SerializeField]
    private UIEquipmentSimpleInformation m_equipmentInformation;
    [SerializeField]
    private GameObject m_objectLevelUpButton;

    [SerializeField]
    private GameObject m_sortingListObject;
    [SerializeField]
    private Text m_textCurrentSortingType;
    [SerializeField]
    private Text m_textCurrentSortingTypeShadow;
    [SerializeField]
    private UIMonsterCardDeckSortingUI m_sortingUI;
    // 정렬상태
    private SortingType m_currentSortingType;
	
    [SerializeField]
    private GameObject m_objectPurchaseEquipmentSlotsButtonForOverSlotsMode;

    /// <summary>
    /// Price of the next slot purchase. setPurchaseInventorySlotsButton recomputes it on every
    /// refresh, and the purchase popup and cash check read it.
    /// </summary>
    private int m_purchaseEquipmentSlotsPrice;
	

	/// 정렬 타입
	public enum SortingType
    {
        /// <summary>
        /// These values are stored as ints in PlayerPrefs and arrive as ints from the sorting
        /// buttons. Their lowercased names also build string keys such as static_sorting_grade, so
        /// reordering or renaming members changes both saved choices and text lookups.
        /// </summary>
        Grade,          // 등급
        Level,          // 레벨
        Date,           // 획득날짜
        Attack,         // 공격
        Defence,        // 방어
        Health,         // 체력
        SpecialStat,    // 스페셜스탯

        /// <summary>
        /// Count has no case in ApplySortType, so it would leave the list in its existing order.
        /// </summary>
        Count
    };

	private List<UIEquipmentItemSlot> m_slots = new List<UIEquipmentItemSlot>();
	/// <summary>
	/// Y position and height of the scroll rect while the inventory is empty; the default pair
	/// below applies when it holds items.
	/// </summary>
	private float m_emptyScrollRectPosY = 34.5f;
    private float m_emptyScrollRectHeight = 802.4f;
    
    private float m_defaultScrollRectPosY = 144.0f;
    private float m_defaultScrollRectHeight = 584.0f;

    /// <summary>
    /// The sort type is loaded first so that changeSortingType can save it back and update the
    /// label and button highlight to match.
    /// </summary>
    public void Initialize()
    {
        loadCurrentSortingType();
        changeSortingType(m_currentSortingType);

        initailizeScrollView();
    }

    private void initailizeScrollView()
    {
        // Registered once; the scroll rect then calls onUpdateCell with each cell object and its
        // index as cells come into view.
        m_scrollRect.SetUpdateCellEvent((cellObject, index) => { onUpdateCell(cellObject, index); });
    }
    
    public void Refresh()
    {
        refreshInventory(true);
    }

    private void refillScrollView()
    {
        // Refill rebuilds the cells from itemTypeStart, while RefreshCells only redraws the cells
        // that already exist.
        m_scrollRect.RefillCells(m_scrollRect.itemTypeStart);
    }

    private void refreshScrollView()
    {
        m_scrollRect.RefreshCells();
    }
    
    private void refreshInventory(bool checkRefillRquired = true)
	{
        // The previous selection is kept aside before clearing so it can be restored once the list
        // has been reloaded and re-sorted.
        EquipmentItem currentEquipment = m_currentEquipment;
        m_currentEquipment = null;

        m_inventoryEquipments = TMonoSingleton<UserManager>.Instance.ItemBag.InventoryEquipments;
        // ApplySortType calls Sort on the list this property returns and hands back that same list
        // instance.
        m_inventoryEquipments = ApplySortType(m_inventoryEquipments);

        // 현재 장비가 하나도 없으면 레이아웃을 바꾼다.
        bool isEmptyEquipments = (m_inventoryEquipments.Count <= 0);
        setScrollRectSize(isEmptyEquipments);

        // 장비아이템이 있으면 해당 리스트 출력
        int numberOfUserEquipmentSlots = TMonoSingleton<UserManager>.Instance.UserProperty.equipmentSlot;
        int numberOfEquipments = m_inventoryEquipments.Count;
        // For example, 12 items and 10 slots give 12 cells, while 3 items and 10 slots give 10
        // cells, 7 of them empty.
        m_scrollRect.totalCount = Mathf.Max(numberOfEquipments, numberOfUserEquipmentSlots);

		// A full refill is used by default; passing false only redraws the existing cells.
		if (checkRefillRquired)
        {
            refillScrollView();
        }
        else
        {
            refreshScrollView();
        }
        
		updateSlotCountText(numberOfUserEquipmentSlots);
        setPurchaseInventorySlotsButton(numberOfUserEquipmentSlots);

        // 이전 선택한 슬롯을 유지시킨다.
		if (currentEquipment != null && m_inventoryEquipments.Contains(currentEquipment))
        {
            onSelectedInventoryEquipmentSlot(currentEquipment, m_currentSelectedCellIndex);
        }
        else if (m_inventoryEquipments.Count > 0)
		{
			onSelectedInventoryEquipmentSlot(m_inventoryEquipments[0], 0);
		}
    }

    private void onUpdateCell(GameObject cellObject, int index)
    {
        UIEquipmentItemSlot slot = cellObject.GetComponent<UIEquipmentItemSlot>();
        
        // Cells past the end of the item list are empty slots. They get no selection callback and
        // never show a border.
        if (index < m_inventoryEquipments.Count)
        {
			slot.SetEquipment(m_inventoryEquipments[index], index);
            slot.SetSelectedEvent(onSelectedInventoryEquipmentSlot);
            slot.DisplaySelectBorder(m_currentEquipment == m_inventoryEquipments[index]);
        }
        else
        {
            slot.SetEquipment(null, 0);
            slot.SetSelectedEvent(null);
            slot.DisplaySelectBorder(false);
        }

        // The cell GameObject is renamed to its current index because recycled cells move between
        // indices.
        cellObject.name = string.Format("Equipment {0}", index);
    }

	//창고에 보여지는 장비칸 클릭했을때
	private void onSelectedInventoryEquipmentSlot(EquipmentItem equipment, int index)
	{
        // refreshScrollView redraws the visible cells so the selection border moves to the new
        // item.
        m_currentSelectedCellIndex = index;
		m_currentEquipment = equipment;

		updateEquipmentInformation();
        refreshScrollView();
	}

	private void updateSlotCountText(int numberOfUserEquipmentSlots)
	{
        // The item count turns red when items exceed slots. For example, 12 items and 10 slots
        // give "<color=red>12</color> / 10", while the shadow gets "12 / 10" without markup.
        string textSlot = string.Format("{0}{1}</color> / {2}",
            (numberOfUserEquipmentSlots < m_inventoryEquipments.Count ? "<color=red>" : "<color=white>"),
            m_inventoryEquipments.Count,
            TMonoSingleton<UserManager>.Instance.UserProperty.equipmentSlot);

        string shadow = string.Format("{0} / {1}",
            m_inventoryEquipments.Count,
            TMonoSingleton<UserManager>.Instance.UserProperty.equipmentSlot);

        m_textSlotCount.text = textSlot;
		m_textSlotCountShadow.text = shadow;
	}

    /// <summary>
    /// Moves and resizes the scroll rect on Y only and swaps which of the two UI groups is active;
    /// X position and width are kept.
    /// </summary>
    private void setScrollRectSize(bool isEmptyEquipments)
    {
        if (isEmptyEquipments)
        {
            m_scrollRectTransform.anchoredPosition 
                = new Vector2(m_scrollRectTransform.anchoredPosition.x, m_emptyScrollRectPosY);

            m_scrollRectTransform.sizeDelta
                = new Vector2(m_scrollRectTransform.sizeDelta.x, m_emptyScrollRectHeight);
        }
        else
        {
            m_scrollRectTransform.anchoredPosition 
                = new Vector2(m_scrollRectTransform.anchoredPosition.x, m_defaultScrollRectPosY);

            m_scrollRectTransform.sizeDelta
                = new Vector2(m_scrollRectTransform.sizeDelta.x, m_defaultScrollRectHeight);
        }

        m_objectDefaultUI.SetActive(isEmptyEquipments == false);
        m_objectEmptyUI.SetActive(isEmptyEquipments);
    }

    private void updateEquipmentInformation()
	{
        m_equipmentInformation.SetEquipment(m_currentEquipment);
        // Requires a selected item. The level-up button is hidden once the item is at max level.
        m_objectLevelUpButton.SetActive(m_currentEquipment.IsMaxLevel() == false);
	}

    public void OnClickLevelUpButton()
    {
        // At max level, this plays a navigation sound and shows a message instead of opening the
        // level-up screen.
        if (m_currentEquipment.IsMaxLevel())
        {
            // 최대 레벨 에러 사운드
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_equipmentismaxlevel"));
            return;
        }

        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The as cast returns null if the UI registered under kEquipmentLevelUp is not a
        // UIMonsterCardItemGrowupView.
        UIMonsterCardItemGrowupView equipmentLevelUpView = UIManager.Instance.GetUI(UIType.kEquipmentLevelUp) as UIMonsterCardItemGrowupView;
        equipmentLevelUpView.SetEquipment(m_currentEquipment);
        // After a level-up, the list is re-sorted and the upgraded item is selected again at
        // its new index.
        equipmentLevelUpView.SetLevelUpEquipmentEvent(() =>
        {
            refreshInventory();
            // refreshInventory has already reselected the item using its old stored index; this
            // second call replaces that with the item's position in the re-sorted list.
            int newIndex = m_inventoryEquipments.IndexOf(m_currentEquipment);
            if (newIndex >= 0)
                onSelectedInventoryEquipmentSlot(m_inventoryEquipments[newIndex], newIndex);
        });

        UIManager.Instance.Open(UIType.kEquipmentLevelUp);
    }

    public void OnClickDetailInformationButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        UIEquipmentInformationView infoView = UIManager.Instance.GetUI(UIType.kEquipInfo) as UIEquipmentInformationView;
        infoView.SetEquipmentInfo(m_currentEquipment);
        UIManager.Instance.Open(UIType.kEquipInfo);
    }

    public void OnClickSellButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The sell screen is opened without the current selection being passed to it.
        UIManager.Instance.Open(UIType.kSellEquipment);
    }

    /// <summary>
    /// 인벤토리 장비 정렬기능
    /// </summary>
    private List<EquipmentItem> ApplySortType(List<EquipmentItem> equipments)
    {
        // Each case sorts in place with a comparison method on EquipmentItem.
        switch (m_currentSortingType)
        {
        // 아이템 등급순 정렬
        case SortingType.Grade:
            equipments.Sort(EquipmentItem.SortByGrade);
            break;
        // 아이템 레벨순 정렬
        case SortingType.Level:
            equipments.Sort(EquipmentItem.SortByLevel);
            break;
        // 아이템 획득 날짜순 정렬
        case SortingType.Date:
            equipments.Sort(EquipmentItem.SortByDate);
            break;
        // 아이템 공격력 정렬
        case SortingType.Attack:
            equipments.Sort(EquipmentItem.SortByAttack);
            break;
        // 아이템 방어력 정렬
        case SortingType.Defence:
            equipments.Sort(EquipmentItem.SortByDefence);
            break;
        // 아이템 체력 정렬
        case SortingType.Health:
            equipments.Sort(EquipmentItem.SortByHealth);
            break;
        // 아이템 스페셜스탯 능력 정렬
        case SortingType.SpecialStat:
            equipments.Sort(EquipmentItem.SortBySpecialStat);
            break;
        }

        return equipments;
    }

    /// <summary>
    /// 정렬타입을 변경하는 함수
    /// </summary>
    private void changeSortingType(SortingType type)
    {
        m_currentSortingType = type;
        setCurrentSortingTypeText(type);
        // The choice is written to PlayerPrefs on every change, including the one made during
        // Initialize.
        saveCurrentSortingType();
        
        // The enum's int value selects which sorting button is highlighted.
        m_sortingUI.SetButtonBackground((int)type);
    }

    /// <summary>
    /// 텍스트 변경
    /// </summary>
    private void setCurrentSortingTypeText(SortingType type)
    {
        // The key is built from the lowercased enum name, so SpecialStat looks up
        // "static_sorting_specialstat".
        string text = LogicDataManager.Instance.StringBagStorage.GetString(string.Format("static_sorting_{0}", type.ToString().ToLower()));
        m_textCurrentSortingType.text = text;
        m_textCurrentSortingTypeShadow.text = text;
    }

	/// <summary>
    /// 정렬타입을 선택하는 버튼 리스너
    /// </summary>
    public void OnClickSortingButton()
    {
        // 리스트 보이기
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        m_sortingListObject.SetActive(true);
    }

    /// <summary>
    /// 정렬타입 버튼 리스너
    /// </summary>
    public void OnClickSortingTypeButton(int sortTypeIndex)
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // 정렬하려는 타입에 따라 장비에 변경을 가하고
        // 인벤토리를 리프레시한다.
        changeSortingType((SortingType)sortTypeIndex);
        refreshInventory();
			
        // 정렬 리스트 숨기기
        m_sortingListObject.SetActive(false);
    }

	/// <summary>
    /// 정렬리스트를 숨긴다
    /// </summary>
    public void OnClickDisableSortingModeButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // 리스트 숨기기
        m_sortingListObject.SetActive(false);
    }

    /// <summary>
    /// 정렬타입을 로컬에 저장
    /// </summary>
    private void saveCurrentSortingType()
    {
        // The same key is used by saveCurrentSortingType and loadCurrentSortingType.
        PlayerPrefs.SetInt("equipmentiteminventorysorttype", (int)m_currentSortingType);
    }

    /// <summary>
    /// 저장된 정렬타입을 로컬에서 불러옴
    /// </summary>
    private void loadCurrentSortingType()
    {
        // Grade is used when no value has been saved yet.
        m_currentSortingType = (SortingType)PlayerPrefs.GetInt("equipmentiteminventorysorttype", (int)SortingType.Grade);
    }

    private void setPurchaseInventorySlotsButton(int numberOfCurrentUserInventorySlot)
    {
        var globalValue = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
        int incrementPrice = globalValue.card_inventory_cost_increment;
        int defaultSlot = globalValue.equipment_inventory_slot_base;
        int incrementSlot = globalValue.equipment_inventory_slot_increment;
        int userSlot = TMonoSingleton<UserManager>.Instance.UserProperty.equipmentSlot;
        
        m_purchaseEquipmentSlotsPrice = globalValue.equipment_inventory_cost;

        // Price is the base cost plus one increment price for each full step of extra slots above
        // the base count. For example, base cost 100, base 20 slots, step 5 slots, step price 50
        // and 32 owned slots give 12 extra slots; integer division makes that 2 steps, so the
        // price is 200. If the step size is 0 and extra slots exist, the division throws.
        int increasedSlot = userSlot - defaultSlot;
        if (increasedSlot > 0)
            m_purchaseEquipmentSlotsPrice += (((increasedSlot / incrementSlot) * incrementPrice));

        // The purchase button shows only while the slot count is below the maximum and items
        // overflow the slots.
        if (numberOfCurrentUserInventorySlot < LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.equipment_inventory_slot_max)
        {
            m_objectPurchaseEquipmentSlotsButtonForOverSlotsMode.SetActive(m_inventoryEquipments.Count > numberOfCurrentUserInventorySlot);
        }
        else
        {
            m_objectPurchaseEquipmentSlotsButtonForOverSlotsMode.SetActive(false);
        }
    }

    public void OnClickPurchaseInventorySlotsButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        PopupViewDelegate newPopupDelegate = new PopupViewDelegate();
        newPopupDelegate.ButtonClicked += (int buttonIndex) =>
        {
            // Button index 1 is the confirming button of the popup; other buttons do nothing.
            if (buttonIndex == 1)
            {
                // The cash check runs before any request. When cash is short, an alert's confirm
                // button opens the currency shop on tab 2.
                if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(m_purchaseEquipmentSlotsPrice) == false)
                {
                    PopupViewDelegate alertPopupDelegate = new PopupViewDelegate();
                    alertPopupDelegate.ButtonClicked += (int index) =>
                    {
                        if (index == 1)
                        {
                            UIShopCurrency purchaseSilverCashView = UIManager.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                            purchaseSilverCashView.OnTab(2);
                        }
                    };
                    UIManager.Instance.PopupController.DisplayAlertPopup(
                        LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"),
                        true,
                        alertPopupDelegate);

                    return;
                }

                // The callback refreshes the inventory whatever the error string holds, which also
                // recomputes the next price.
                TMonoSingleton<UserManager>.Instance.ItemBag.RequestPurchaseEquipmentSlots(m_purchaseEquipmentSlotsPrice, (string error) =>
                {
                    refreshInventory();
                });
            }
        };

        // The popup shows the slot step from global data and the price computed on the last
        // refresh.
        UIManager.Instance.PopupController.DisplayPurchaseInventorySlotPopup(
            LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseinventoryviewdescription"),
            LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.equipment_inventory_slot_increment,
            m_purchaseEquipmentSlotsPrice,
            newPopupDelegate);
    }
}
