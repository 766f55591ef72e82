/*
 * Drives the monster card screen: a menu, a sortable inventory grid, an inventory slot purchase
 * view, growth and grade-up flows, and a profile (friend) card picker, all switched by
 * ChangeScreen from a ScreenType value. ChangeScreen records the screen in m_currentScreenType and
 * turns each sub-view on or off, and OnBackPressed steps back from that value using the enum's
 * declared order. Showing the Main view calls Refresh, which reloads the saved sorting type, sorts
 * the user's cards, fills pooled slot objects from getMonsterCardSlotList and reselects the
 * previously chosen card. Lock, slot purchase, growth, grade-up and profile card changes go
 * through UserManager with a callback whose null or empty error string means success.
 * m_isDirectView, set by any screen after Direct, changes where back and close lead until Open or
 * Close clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIMonsterCard : UIBase
{
	/// <summary>
	/// Set by ChangeScreen for any type after ScreenType.Direct and cleared only by Open and Close,
	/// so once set it stays set while moving between screens.
	/// </summary>
	bool m_isDirectView = false;
	/// <summary>
	/// The screen last passed to ChangeScreen; OnBackPressed decides its target only from this
	/// value and m_isDirectView.
	/// </summary>
	ScreenType m_currentScreenType;
	
    [SerializeField] GameObject m_monsterCardSlotPrefab; // Inventory에 표시되는 MonsterCardSlot Prefab Object
	[SerializeField] Transform m_monsterCardSlotStore; // MonsterCardSlot을 보관해두는 창고 Transform Object
	
	[SerializeField] GameObject m_menuObject; // Menu View Object
	[SerializeField] GameObject m_mainViewObject; // Main View Object
	 
	[SerializeField] UIMonsterCardSimpleInformation m_simpleInformation; // Main View가 열렸을때 보여지는 MonsterCardSlot
	ClientMonsterCard m_currentSelectedMonsterCard; // Main View에서 선택된 MonsterCard
	[SerializeField] ScrollRect m_scrollRect; // Inventory를 표시해주는 ScrollRect
	
	[SerializeField] Transform m_purhcaseInventorySlotsDescriptionBar;
	
	/// <summary>
	/// Pool of every slot object ever created; getMonsterCardSlotList grows it but never removes
	/// entries, and unused ones are parked under m_monsterCardSlotStore.
	/// </summary>
	List<UIMonsterCardSlot> m_inventoryMonsterCardSlotList = new List<UIMonsterCardSlot>(); // MonsterCardSlot UI에 관리하는 것은 바로 이 리스트
	
	int m_currentSelectedMonsterCardSlotIndex; // 현재 열린 인벤토리 화면에 표시되는 몬스터 카드가 가지고 있는 Index (MonsterCardSlot의 갯수로 항상 초기화됨)
	/// <summary>
	/// The first N entries of the pool, N being the user's slot count, as handed out by the last
	/// getMonsterCardSlotList call from setInventoryMonsterCardList.
	/// </summary>
	List<UIMonsterCardSlot> m_inventoryMonsterCardSlots = new List<UIMonsterCardSlot>(); // ScrollRect에 표시되어 있는 인벤토리 MonsterCard 리스트
	
	/// <summary>
	/// Set just before a selection is triggered in code; the selection handler reads it once and
	/// then clears it.
	/// </summary>
	bool m_ignoreSelectionSound; // 이벤트에 따라 강제적으로 선택 효과음 출력 안함
	
	[SerializeField] GameObject m_sortingListObject;
	[SerializeField] Text m_textCurrentSortingType;
	[SerializeField] Text m_textCurrentSortingTypeShadow;
	[SerializeField] UIMonsterCardSortingUI m_sortingUI;
	
	[SerializeField] Text m_textInventorySlot;
	[SerializeField] Text m_textInventorySlotShadow;
	
	[SerializeField] GameObject m_objectLockButton;
	[SerializeField] GameObject m_objectUnlockButton;
	
	[SerializeField] GameObject m_objectPurchaseInventorySlot;
	
	/// <summary>
	/// Kept in PlayerPrefs as its int value, so reordering SortingType changes what an already
	/// saved choice means.
	/// </summary>
	SortingType m_currentSortingType;
	[SerializeField] GameObject m_objectPurchaseInventorySlotView;
	[SerializeField] PurchaseButton m_purchaseInventorySlotsButton;
	
	[SerializeField] UIMonsterCardDetailInformationView m_detailInformationView;
	[SerializeField] UIMonsterCardSelectMaterialCardView m_selectMaterialCardView;
	[SerializeField] UIMonsterCardGrowupView m_growupView;
	[SerializeField] UIMonsterCardSelectMaterialCardViewForGradeup m_selectMaterialCardViewForGradeup;
	[SerializeField] UIMonsterCardGradeupView m_monsterCardGradeupView;
	[SerializeField] UIMonsterCardGradeupResult m_monsterCardGradupResult;
	[SerializeField] UIMonsterCardSelectMyFriendCard m_selectMyFriendCardView;

	/// <summary>
	/// Several checks compare these values by order: anything after Direct counts as a direct view,
	/// and values between DetailInformationViewOpened and DetailInformationViewClosed are
	/// sub-screens of the detail information view; inserting a value moves it into or out of those
	/// ranges.
	/// </summary>
	public enum ScreenType
	{
		Menu,
		Main,
		PurchaseInventorySlot,
		SellMonsterCard,
		DetailInformationViewOpened,
		
		MonsterCardDetailInformation,
		MonsterCardGrowupSelectMaterial,
		MonsterCardGrowup, 
		MonsterCardGradeupSelectMaterial, //승급
		MonsterCardGradeup, //승급
		EquipmentChange,
		EquipmentGrowup,
		EquipmentGradeup,
		ActiveSkillGrowup,
		DetailInformationViewClosed,
		MonsterCardDeck,
		MonsterCardBook,
		MonsterCardBookDetail,
		
		SelectMyFriendCard,
		 
		Direct,
		DirectMonsterCardDeck,
		DirectMonsterCardDetailInformation,
		DirectSelectMyFriendCard,

        Count,
	}

    /// <summary>
    /// The int value is also the index passed to OnClickSortingTypeButton and the number saved in
    /// PlayerPrefs; the lowercase name builds the "static_sorting_" string key.
    /// </summary>
    public enum SortingType
    {
        Grade, //Cell 등급순
        Level, //Card 레벨순
        Symbol, //Card Symbol 순서
        Date, //획득순
        Attack, //공격력순
        Defence, //방어력순
        Health, //체력순

        Count,
    }
			
	public override void Initialize()
	{
		// Refresh runs first, which builds the inventory from the shared slot pool before the
		// friend card view is handed access to that same pool.
		Refresh();

		setEvents(true);

		m_selectMyFriendCardView.Initialize();
		// The friend card view draws slots from the same pool as the inventory, so both get the
		// same slot instances back from getMonsterCardSlotList.
		m_selectMyFriendCardView.SetFuncForGetMonsterCardSlotList(getMonsterCardSlotList);

		m_isInitialized = true;
	}
	
	public override void Dispose()
	{
		setEvents(false);
	}
	
	void setEvents(bool enable)
	{
		if (true == enable)
		{
			
		}
		else
		{
			
		}
	}
			
	public override void Open() 
	{
		checkInitialize();
		
		m_isDirectView = false;
		gameObject.SetActive(true);

		// Refresh replaces this with the type stored in PlayerPrefs whenever it runs, including
		// every time the Main view is shown.
		m_currentSortingType = SortingType.Grade;
	}

	public override void Display(int type = 0)
	{
		base.Display(type);

		// The int from the caller is cast straight to ScreenType, so it must match the enum's
		// declared values; refresh is false here, and only the friend card view reads that flag.
		ChangeScreen((ScreenType) type, false);
	}
	
	public void Refresh()
	{
		// Loading, then applying through changeSortingType, both rebuilds the inventory list and
		// writes the same value back to PlayerPrefs.
		loadCurrentSortingType();
		changeSortingType(m_currentSortingType);
		setInventorySlotText();
		// The purchase entry stays visible only while the current slot count is below
		// card_inventory_slot_max from global data.
		setPurchaseInventorySlotObject(TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.card_inventory_slot_max);
	}

    public override void Close() 
    {
		m_isDirectView = false;
		gameObject.SetActive(false);

        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
		return UIType.kMonsterCard; 
    }
	
	public override bool OnBackPressed()
	{
		// The friend card picker is handled before the direct-view check, so in direct mode back
		// closes the whole UI through OnClickMyFriendCardViewCloseButton rather than going to the
		// base handler.
		if(m_currentScreenType == ScreenType.SelectMyFriendCard ||
			m_currentScreenType == ScreenType.DirectSelectMyFriendCard)
		{
			OnClickMyFriendCardViewCloseButton();

			return true;
		}
		else if(m_isDirectView && m_currentScreenType > ScreenType.Direct)
		{
			return base.OnBackPressed();
		}


		// Trace: from MonsterCardGrowup, which lies inside the detail range, back returns to
		// detail information; from MonsterCardDeck, past DetailInformationViewClosed, it falls
		// through to Main; from Menu it reaches the base handler.
		if (m_currentScreenType != ScreenType.Menu)
		{
			if(m_currentScreenType == ScreenType.MonsterCardBookDetail)
			{
				ChangeScreen(ScreenType.MonsterCardBook, true);
			}
			else if( m_currentScreenType == ScreenType.MonsterCardBook || m_currentScreenType == ScreenType.Main )
			{
				ChangeScreen(ScreenType.Menu, true);
			}
            else if (m_currentScreenType > ScreenType.DetailInformationViewOpened && m_currentScreenType < ScreenType.DetailInformationViewClosed && m_currentScreenType != ScreenType.MonsterCardDetailInformation)
			{
				ChangeScreen(m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation);
			}
			else
			{
				ChangeScreen(ScreenType.Main);
			}
			
				
			return true;
		}
		
		return base.OnBackPressed();
	}

	public void ChangeScreen(ScreenType type, bool refresh = true) 
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));

		// Only switches direct mode on; nothing in this method turns it off.
		if(type > ScreenType.Direct)
		{
			m_isDirectView = true;
		}

		m_currentScreenType = type;

		// The UI manager is told the screen as a plain int so its own tracking follows this
		// class's enum.
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);

		// Every sub-view is set on or off on each call, so switching screens hides whatever was
		// showing before without tracking the previous screen.
		displayMenuView(type == ScreenType.Menu);
		
		//UI는 현재 UI Type이 키값이 된다
		//동일 디스플레이 오브젝트를 쓰더라도 UI갯수가 늘어나므로 디스플레이를 정확하게 관리해줄 것
		displayMainView(type == ScreenType.Main || type == ScreenType.PurchaseInventorySlot );
		displayPurchaseInventorySlotsView(type == ScreenType.PurchaseInventorySlot);
		displaySelectMyFriendCardView(type == ScreenType.SelectMyFriendCard || type == ScreenType.DirectSelectMyFriendCard, refresh);
		displaySelectMaterialCardView(type == ScreenType.MonsterCardGrowupSelectMaterial);
		// The growth and grade-up views have no display helper and are toggled directly; they must
		// already hold their data when this runs.
		m_growupView.gameObject.SetActive(type == ScreenType.MonsterCardGrowup);
		displaySelectMaterialCardViewForGradeup(type == ScreenType.MonsterCardGradeupSelectMaterial);
		m_monsterCardGradeupView.gameObject.SetActive(type == ScreenType.MonsterCardGradeup);

	}
	
	public void ForceCloseView() 
	{
		Close();
	}
	
	public void OnClickCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.Menu);
	}
	
	public void OnClickEditMonsterCardDeck()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.MonsterCardDeck);
	}

	public void OnClickMonsterCardBook()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		
		// The card book and the deck editor are opened as separate UIs through UIManager instead
		// of being screens of this class.
		UIMonsterCardBook uiMonsterCardBook = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardBook) as UIMonsterCardBook;
	}
	
	/// <summary>
	/// Returns the first requireCount pooled slots, creating only the shortfall; e.g. with 30
	/// pooled and 40 required it creates 10, and with 20 required it returns slots 0 to 19 and
	/// parks 20 to 29 in the store. A requireCount at or below the pool size creates nothing.
	/// </summary>
	List<UIMonsterCardSlot> getMonsterCardSlotList(int requireCount)
	{
		// Logic상에서 등록되어 있는 MonsterCardSlot의 갯수와 현재 unity상에 등록된 MonsterCardSlot의 갯수가 다를 경우 비교한 갯수만큼 생성해준다.
		int createCount = requireCount - m_inventoryMonsterCardSlotList.Count;
		for(int i=0; i<createCount; i++)
		{
			m_inventoryMonsterCardSlotList.Add(InstantiationHelper.Instantiate<UIMonsterCardSlot>(m_monsterCardSlotPrefab, m_monsterCardSlotStore, false));
		}
		
		// Logic상에서 등록되어 있는 MonsterCardSlot의 갯수만큼 unity상에 초기화 하고
		// 초기화되지 않는 나머지의 MonsterCardSlot은 창고 Transform으로 이동시켜준다.
		List<UIMonsterCardSlot> monsterCardSlotList = new List<UIMonsterCardSlot>(requireCount);
		for(int i=0; i<m_inventoryMonsterCardSlotList.Count; i++)
		{
			if( i < requireCount)
			{
				monsterCardSlotList.Add(m_inventoryMonsterCardSlotList[i]);
				// Returned slots are reset to normal colour with no description, so each caller
				// starts from a plain state and applies its own labels.
				m_inventoryMonsterCardSlotList[i].SetGrayScale(false);
				m_inventoryMonsterCardSlotList[i].DisplayDescriptionObject(false);
			}
			else
			{
				// Surplus slots are only reparented, not deactivated or cleared; they keep their
				// last card until handed out again.
				InstantiationHelper.SetParent(m_inventoryMonsterCardSlotList[i].gameObject, m_monsterCardSlotStore);
			}
		}
		
		return monsterCardSlotList;
	}

	void displayMenuView(bool display)
	{
		m_menuObject.SetActive(display);
	}
	
	public void OnClickMenuViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		Close();
	}
	
	public void OnClickMenuViewInventoryButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.Main);
	}
	
	public void OnClickMenuViewEditDeckButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        UIMonsterCardDeck ui = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck) as UIMonsterCardDeck;
    }

	public void OnClickFriendCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		ChangeScreen(ScreenType.SelectMyFriendCard);
	}

	void displayMainView(bool display)
	{
		m_mainViewObject.SetActive(display);
		
		if(true == display)
		{
			Refresh();
		}
	}
	
	void setMonsterCard(ClientMonsterCard monsterCard)
	{
		m_currentSelectedMonsterCard = monsterCard;
		// Expects a non-null card, since IsLocked is read right after; the lock and unlock buttons
		// are shown so that only the opposite action is offered.
		m_simpleInformation.SetMonsterCard(monsterCard, 0, UIMonsterCardDeck.InventoryType.Default);
		setLockAndUnlockButton(m_currentSelectedMonsterCard.IsLocked);
	}
	
	public void OnClickDetailInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// The detail UI is fetched and given the card before it is opened, so it has the card when
		// it opens.
		UIMonsterCardDetailInformationView ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView;
		ui.SetCurrentMonsterCard(m_currentSelectedMonsterCard);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDetail);
	}
	
	void setInventoryMonsterCardList()
	{
		// A card chosen before a rebuild is found again by ClientMonsterCard.IsEqual so the same
		// card stays selected after sorting or a lock change.
		bool selected = (null != m_currentSelectedMonsterCard);
		int focusIndex = 0;

		// 기존에 열려 있던 화면의 MonsterCard가 있다면 조회하여 표시해 줄 수 있도록 해야함
		List<ClientMonsterCard> monsterCards = getSortByCurrentSortingType(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards);
		List<ClientMonsterCard> equippedMonsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();

        // One slot per purchased inventory slot, so empty capacity appears as empty slots after
        // the owned cards.
        m_inventoryMonsterCardSlots = getMonsterCardSlotList(TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot); // 최대 인벤토리 슬롯까지 표시
		
		for(int i=0; i<m_inventoryMonsterCardSlots.Count; i++)
		{
			if(i < monsterCards.Count)
			{
				m_inventoryMonsterCardSlots[i].SetMonsterCard(monsterCards[i]);
				m_inventoryMonsterCardSlots[i].SetSelectSlotEvent(i, onSelectMonsterCardSlotOnInventory);

				// Label priority: a card in any deck is marked equipped, otherwise a nonzero
				// ExploreId marks it as exploring, otherwise matching profileMonsterCardId marks
				// it as the friend card; each labelled card is also greyed out.
				if(equippedMonsterCards.Contains(monsterCards[i]))
				{
					m_inventoryMonsterCardSlots[i].SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("monstercardlist_equipped"), new Color(0.0f, 0.5f, 0.7f));
					m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(true);
					m_inventoryMonsterCardSlots[i].SetGrayScale(true);
				}
				else
				{
					if(monsterCards[i].ExploreId != 0)
					{
						m_inventoryMonsterCardSlots[i].SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_inventory_explore"), new Color(0.98f, 0.72f, 0.0f));
						m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(true);
						m_inventoryMonsterCardSlots[i].SetGrayScale(true);
					}
					else if(monsterCards[i].UniqueId == TMonoSingleton<UserManager>.Instance.UserProperty.profileMonsterCardId)
					{
						m_inventoryMonsterCardSlots[i].SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_inventory_friendcard"), new Color(0.14f, 0.61f, 0.0f));
						m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(true);
						m_inventoryMonsterCardSlots[i].SetGrayScale(true);
					}
					else
					{
						m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(false);
						m_inventoryMonsterCardSlots[i].SetGrayScale(false);
					}
				}


				// The focusIndex == 0 test keeps the first match; if the selected card is at index
				// 0 or not found, focus stays on slot 0.
				if(selected && focusIndex == 0 && ClientMonsterCard.IsEqual(m_currentSelectedMonsterCard, monsterCards[i]))
				{
					focusIndex = i;
				}
			}
			else
			{
				// Slots beyond the card count get no card and a null select handler, so tapping
				// them selects nothing.
				m_inventoryMonsterCardSlots[i].SetMonsterCard(null);
				m_inventoryMonsterCardSlots[i].SetSelectSlotEvent(i, null);
				m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(false);
			}
			
			// Slots taken from the store or from another view's parent are moved back under the
			// scroll content; the sibling index then orders them to match the sorted list.
			if(m_inventoryMonsterCardSlots[i].transform.parent.gameObject != m_scrollRect.content.gameObject)
			{
				InstantiationHelper.SetParent(m_inventoryMonsterCardSlots[i].gameObject, m_scrollRect.content);
			}
			
			m_inventoryMonsterCardSlots[i].transform.SetSiblingIndex(i);
		}

		// Moved to the last child after the slots are ordered so the purchase description bar
		// always sits below the grid.
		m_purhcaseInventorySlotsDescriptionBar.SetSiblingIndex(m_purhcaseInventorySlotsDescriptionBar.parent.childCount-1);

		//선택되어 있던 카드를 선택한다. 없으면 첫번째 카드를 선택한다.
		m_ignoreSelectionSound = true;
		// The user's slot count must be at least one, since index focusIndex is read directly; the
		// muted flag makes this automatic selection silent.
		m_inventoryMonsterCardSlots[focusIndex].OnSelectSlot();
		
	}
	
	/// <summary>
	/// Sorts the given list in place with the comparer for m_currentSortingType and returns that
	/// same list; a value with no case, such as Count, leaves the order unchanged.
	/// </summary>
	List<ClientMonsterCard> getSortByCurrentSortingType(List<ClientMonsterCard> monsterCardList)
	{
		switch(m_currentSortingType)
		{
			case SortingType.Grade:
				monsterCardList.Sort(ClientMonsterCard.SortByGrade);
				break;
			case SortingType.Level:
				monsterCardList.Sort(ClientMonsterCard.SortByLevel);
				break;
			case SortingType.Symbol:
				monsterCardList.Sort(ClientMonsterCard.SortBySymbol);
				break;
			case SortingType.Date:
				monsterCardList.Sort(ClientMonsterCard.SortByDate);
				break;
			case SortingType.Attack:
				monsterCardList.Sort(ClientMonsterCard.SortByAttack);
				break;
			case SortingType.Defence:
				monsterCardList.Sort(ClientMonsterCard.SortByDefence);
				break;
			case SortingType.Health:
				monsterCardList.Sort(ClientMonsterCard.SortByHealth);
				break;
		}
		
		return monsterCardList;
	}

	void onSelectMonsterCardSlotOnInventory(int index, ClientMonsterCard monsterCard)
	{
		// Only a user tap plays the sound; the flag is cleared after every call so at most one
		// selection is muted per set.
		if(false == m_ignoreSelectionSound)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
		}
		
		m_ignoreSelectionSound = false;
		
		m_currentSelectedMonsterCardSlotIndex = index;
		setMonsterCard(monsterCard);
		// Redraws the border on every slot so exactly the slot at index is highlighted.
		setInventoryMonsterCardSlotEnableBorder(index);
	}
	
	void setInventoryMonsterCardSlotEnableBorder(int enableIndex)
	{
		for(int i=0; i<m_inventoryMonsterCardSlots.Count; i++)
		{
			m_inventoryMonsterCardSlots[i].DisplayEnableBorder(enableIndex == i);
		}
	}
	
	void setPurchaseInventorySlotObject(bool enable)
	{
		m_objectPurchaseInventorySlot.SetActive(enable);
	}
	
	void setLockAndUnlockButton(bool isLocked)
	{
		m_objectLockButton.SetActive(!isLocked);
		m_objectUnlockButton.SetActive(isLocked);
	}
	
	void changeSortingType(SortingType type)
	{
		m_currentSortingType = type;
		setCurrentSortingTypeText(type);
		// Every sort change is written to PlayerPrefs immediately, before the list is rebuilt.
		saveCurrentSortingType();
		m_sortingUI.SetButtonBackground(type);
		
		setInventoryMonsterCardList();
	}
	
	void setCurrentSortingTypeText(SortingType type)
	{
		// The key comes from the enum name in lower case, e.g. SortingType.Attack gives
		// "static_sorting_attack".
		string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_sorting_{0}", type.ToString().ToLower() ) );
		m_textCurrentSortingType.text = name;
		m_textCurrentSortingTypeShadow.text = name;
	}
	
	public void OnClickPurchaseInventorySlotsButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.PurchaseInventorySlot);
	}
	
	public void OnClickSortingButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		m_sortingListObject.SetActive(true);
	}
	
	public void OnClickSortingTypeButton(int sortTypeIndex)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// The int comes from the button and is cast without a range check, so buttons must pass
		// values of SortingType.
		changeSortingType((SortingType)sortTypeIndex);
		m_sortingListObject.SetActive(false);
	}
	
	public void OnClickDisableSortingModeButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		m_sortingListObject.SetActive(false);
	}
	
	public void OnClickSellMonsterCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.SellMonsterCard);
	}
	
	void loadCurrentSortingType()
	{
		// With nothing saved, 0 is used, which is SortingType.Grade.
		m_currentSortingType = (SortingType)PlayerPrefs.GetInt("monstercardinventorysortingtype", 0);
	}
	
	void saveCurrentSortingType()
	{
		PlayerPrefs.SetInt("monstercardinventorysortingtype", (int)m_currentSortingType);
	}
	
	void setInventorySlotText()
	{
		int monsterCardCount = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.Count;
		int monsterCardSlotCount = TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot;
		// Shows owned cards over capacity, e.g. 12 cards with 40 slots gives "12 / 40".
		string inventorySlot = string.Format("{0} / {1}", monsterCardCount, monsterCardSlotCount);
		m_textInventorySlot.text = inventorySlot;
		m_textInventorySlotShadow.text = inventorySlot;
	}
	
	public void OnClickMainViewLockMonsterCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// On success Refresh rebuilds the grid, reselects the same card and swaps the lock and
		// unlock buttons through setMonsterCard.
		TMonoSingleton<UserManager>.Instance.LockMonsterCard(m_currentSelectedMonsterCard, true, (string error) =>
		{
			if (string.IsNullOrEmpty(error))
			{
				Refresh();
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("Lock monstercard failed...\n(Type: {0})", error));
			}
		});
	}
	
	public void OnClickMainViewUnlockMonsterCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		TMonoSingleton<UserManager>.Instance.LockMonsterCard(m_currentSelectedMonsterCard, false, (string error) =>
		{
			if (string.IsNullOrEmpty(error))
			{
				Refresh();
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("Unlock monstercard failed...\n(Type: {0})", error));
			}
		});
	}
	
	void setPurchaseInventorySlotsButton(int price)
	{
		m_purchaseInventorySlotsButton.SetPrice(price);
		m_purchaseInventorySlotsButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_purchase"));
		m_purchaseInventorySlotsButton.EnableButton();
	}
	
	void displayPurchaseInventorySlotsView(bool display)
	{
		m_objectPurchaseInventorySlotView.SetActive(display);
		
		if(true == display)
		{
			GlobalValueData gvd = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
			int cashRequire = gvd.card_inventory_cost;
			// Price is the base cost plus one cost step per full slot step above the base slot
			// count, using integer division; e.g. cost 100, base 50, step 10, cost step 20 and 75
			// slots give 25 / 10 = 2, so 100 + 40 = 140.
			int increment = TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot - gvd.card_inventory_slot_base;
			if(increment > 0)
			{
				cashRequire += increment / gvd.card_inventory_slot_increment * gvd.card_inventory_cost_increment;
			}
			
			setPurchaseInventorySlotsButton(cashRequire);
		}
	}

	public void OnClickDisablePurchaseInventorySlotsViewButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.Main);
	}
	
	public void OnClickPurchaseInventorySlotsButtonOnView()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// Uses the same formula as displayPurchaseInventorySlotsView, so the price charged matches
		// the price shown only while both stay alike.
		GlobalValueData gvd = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
		int price = gvd.card_inventory_cost;
		int increment = TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot - gvd.card_inventory_slot_base;
		if(increment > 0)
		{
			price += (increment / gvd.card_inventory_slot_increment) * gvd.card_inventory_cost_increment;
		}
		
		// Cash is checked locally before the request; with too little cash a popup offers to open
		// the currency shop on the Cash tab.
		if(TMonoSingleton<UserManager>.Instance.IsEnoughCash(price))
		{
			TMonoSingleton<UserManager>.Instance.PurchaseInventorySlots((string error) =>
			{
				if (string.IsNullOrEmpty(error))
				{
					// The local cash total is lowered by the price captured before the request,
					// and Refresh then rebuilds the grid with the new slot count.
					TMonoSingleton<UserManager>.Instance.Cash -= price;
					displayPurchaseInventorySlotsView(false);
					Refresh();
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("PurchaseInventorySlots Failed...\n(타입: {0})", error));
				}
			});
		}
		else
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += ( (index) =>
			{
				if(index == (int)GameDefine.POPUP_BUTTON_INDEX.Confirm)
				{
					UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					uiShopCurrency.OnTab((int)UIShopCurrency.TabType.Cash);
				}
			});
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, popupViewDelegate);
		}
	}

	public void SetDetailInformationView(ClientMonsterCard monsterCard)
	{
	}
	
	public void OnClickDetailInformationViewMonsterCardGrowupButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The card comes from the detail view, not from m_currentSelectedMonsterCard, so growth
		// acts on whatever card the detail view holds.
		if(m_detailInformationView.GetCurrentMonsterCard().IsMaxLevel())
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_maxlevel"));
		}
		else
		{
			ChangeScreen(ScreenType.MonsterCardGrowupSelectMaterial);
		}
	}

	public void OnClickDetailInformationViewMonsterCardGradeupButton()
	{
		ClientMonsterCard currentMonsterCard = m_detailInformationView.GetCurrentMonsterCard();

		// Grade-up needs the card at max level and below its data's max_grade; each refused case
		// plays the navigation sound and shows its own message instead of changing screen.
		if( false == currentMonsterCard.IsMaxLevel() )
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_requiremaxlevel"));
		}
		else if(currentMonsterCard.Grade >= currentMonsterCard.Data.max_grade)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_upgrademonstercardfailmaxgrade"));
		}
		else
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
			
			ChangeScreen(ScreenType.MonsterCardGradeupSelectMaterial);
		}
	}

	/// <summary>
	/// True when the skill's level table has no entry for the next level, e.g. level 4 with no key
	/// 5; a skill id missing from SkillActiveDataDict makes the dictionary lookup throw.
	/// </summary>
	bool checkActiveSkillIsMaxLevel()
	{
		ClientMonsterCard monsterCard = m_detailInformationView.GetCurrentMonsterCard();
		SkillActiveData data = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[monsterCard.skillActive.GetSkillId()];
		return (false == data.levelData.ContainsKey((int)monsterCard.skillActive.level + 1));
	}






	//////////////////////////////////////////////////////
	// MonsterCard Growup Select Material
	
	void displaySelectMaterialCardView(bool display)
	{
		if(true == display)
		{
		}

		m_selectMaterialCardView.gameObject.SetActive(display);
	}
	
	void onSelectMaterialCardViewOkayButtonEvent(ClientMonsterCard targetCard, List<ClientMonsterCard> materialCards, float addLevel)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
			
		// The growth view is filled with target, materials and exp item counts before ChangeScreen
		// turns it on.
		m_growupView.SetTargetMonsterCard(targetCard, addLevel);
		m_growupView.SetMaterialMonsterCards(materialCards);
		m_growupView.SetExpItems( m_selectMaterialCardView.GetExpItemCountArray() );
		m_growupView.UpdateBackgroundRectTransform();
		
		ChangeScreen(ScreenType.MonsterCardGrowup);
	}
	
	public void OnClickSelectMaterialCardViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		ChangeScreen( m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation );
	}


	////////////////////////////////////////
	// 몬스터카드 성장 (feed)
	
	public void OnClickGrowupMonsterCardViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen( m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation );
	}
	
	// 몬스터 카드 성장 화면에서 성장하기 버튼을 눌렀을 경우
	public void OnClickGrowupMonsterCardViewGrowupButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ClientMonsterCard targetMonsterCard = m_growupView.GetTargetMonsterCard();
		List<ClientMonsterCard> materialMonsterCards = m_growupView.GetMaterialMonsterCards();
		// Read before the request so the callback animates with the level gain picked at the time
		// of sending.
		float addLevelValue = m_selectMaterialCardView.GetAddLevelValue();

		int goldRequire = 0;
		// Gold needed is the sum of each material's feed_gold, e.g. materials costing 100, 100 and
		// 250 need 450.
		for (int i=0; i < materialMonsterCards.Count; ++i )
		{
			goldRequire += materialMonsterCards[i].GradeData.feed_gold;
		}

		bool enoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(goldRequire);
		if(!enoughGold)
		{
			//요구 재화량 데이터에 따라 재화가 충분하지 않다는 얼럿을 보여준다.
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += ( (index) =>
			{
				if(index == (int)GameDefine.POPUP_BUTTON_INDEX.Confirm)
				{
					UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					uiShopCurrency.OnTab((int)UIShopCurrency.TabType.Gold);
				}
			});
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
		}
		else
		{
			int[] itemArray = m_selectMaterialCardView.GetExpItemDataIdArray();
			int[] countArray = m_selectMaterialCardView.GetExpItemCountArray();
			List<ItemInfo> removeCostInfo = new List<ItemInfo>();

			// Only exp items the bag holds in the chosen count, with a count above zero, are sent;
			// when none qualify the request gets null instead of an empty list.
			for(int i=0; i< itemArray.Length; i++)
			{
				if(TMonoSingleton<UserManager>.Instance.ItemBag.EnoughItems(itemArray[i], countArray[i]))
				{
					ItemInfo info = new ItemInfo();
					info.dataId = (uint)itemArray[i];
					info.count = (uint)countArray[i];
                    if (info.count > 0)
                    {
                        removeCostInfo.Add(info);
                    }
                }
			}

			TMonoSingleton<UserManager>.Instance.GrowUpMonsterCard(targetMonsterCard, materialMonsterCards, removeCostInfo.Count > 0 ? removeCostInfo : null, (string error) =>
			{
				if (string.IsNullOrEmpty(error))
				{
					// On success the detail view plays the growth animation and the screen returns
					// to detail information, direct or not.
					m_detailInformationView.SetMonsterCardForGrowupAnimation(targetMonsterCard, addLevelValue);
					TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_weaponLevelUp));
					ChangeScreen(m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation);
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("몬스터카드 성장 실패...\n(타입: {0})", error));
				}
			});
		}
	}


	////////////////////////////////////////
	// 몬스터카드 승급
	
	void displaySelectMaterialCardViewForGradeup(bool display)
	{
		if(true == display)
		{
			// The target is taken from the detail view before the picker is shown, so it lists
			// materials for that card.
			m_selectMaterialCardViewForGradeup.SetTargetMonsterCard(m_detailInformationView.GetCurrentMonsterCard());
		}
		
		m_selectMaterialCardViewForGradeup.Display(display);
	}
	
	public void OnClickSelectMaterialCardViewForGradeupCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen( m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation );
	}
	
	void selectedMaterialMonsterCard(ClientMonsterCard monsterCard)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ClientMonsterCard targetCard = m_detailInformationView.GetCurrentMonsterCard();
		
		// Target and material are both set before ChangeScreen turns the grade-up view on.
		m_monsterCardGradeupView.SetTargetMonsterCard(targetCard);
		m_monsterCardGradeupView.SetMaterialMonsterCard(monsterCard);
		
		ChangeScreen(ScreenType.MonsterCardGradeup);
	}
	
	
	public void OnClickGradeupMonsterCardViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen( m_isDirectView ? ScreenType.DirectMonsterCardDetailInformation : ScreenType.MonsterCardDetailInformation);
	}
	
	public void OnClickGradeupMonsterCardViewGradeupButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ClientMonsterCard targetMonsterCard = m_monsterCardGradeupView.GetTargetMonsterCard();
		ClientMonsterCard materialMonsterCard = m_monsterCardGradeupView.GetMaterialMonsterCard();
		
		// The gold cost comes from the target card's current GradeData.grade_up_gold, checked
		// before the request is sent.
		bool enoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(targetMonsterCard.GradeData.grade_up_gold);
		if(false == enoughGold)
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += ( (index) =>
			{
				if(index == (int)GameDefine.POPUP_BUTTON_INDEX.Confirm)
				{
					UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					uiShopCurrency.OnTab((int)UIShopCurrency.TabType.Gold);
				}
			});
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
		}
		else
		{
			TMonoSingleton<UserManager>.Instance.GradeupMonsterCard(targetMonsterCard, materialMonsterCard, (string error) =>
			{
				if (string.IsNullOrEmpty(error))
				{
					m_detailInformationView.SetMonsterCardForGradeupAnimation(targetMonsterCard);
					TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_success));

					// The grade-up view is hidden directly rather than through ChangeScreen, so
					// m_currentScreenType stays MonsterCardGradeup while the result view shows,
					// and back then leads to detail information.
					m_monsterCardGradeupView.gameObject.SetActive(false);

					m_monsterCardGradupResult.SetResultView(targetMonsterCard);
					m_monsterCardGradupResult.gameObject.SetActive(true);
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("몬스터카드 승급 실패...\n(타입: {0})", error));
				}
			});
		}
	}

	void displaySelectMyFriendCardView(bool display, bool refresh)
	{
		m_selectMyFriendCardView.Display(display, refresh);
	}

	public void OnClickMyFriendCardViewBackButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Always returns to the menu, whereas the close button closes the whole UI in direct mode.
		ChangeScreen(ScreenType.Menu);
	}

	public void OnClickMyFriendCardViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		if(m_isDirectView)
		{
			Close();
		}
		else
		{
			ChangeScreen(ScreenType.Menu);
		}
	}

	public void OnClickMyFriendCardViewChangeButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Uses the card selected inside the friend card view, and on success only that view is
		// refreshed.
		TMonoSingleton<UserManager>.Instance.ChangeProfileMonsterCard(m_selectMyFriendCardView.CurrentSelectedInventoryMonsterCard.UniqueId, (string error) =>
		{
			if (string.IsNullOrEmpty(error))
			{
				m_selectMyFriendCardView.Refresh();
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("ChangeProfileMonsterCard Failed...\n(Typr: {0})", error));
			}
		});
	}
}
