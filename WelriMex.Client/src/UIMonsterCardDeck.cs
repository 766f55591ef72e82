/*
 * Runs a deck-editing screen: the top half shows the slots of one deck with its summed card cost,
 * attack, defence and health, and the bottom half shows the user's cards in a sorted, recycled
 * scroll list. Display maps the requested mode (normal, battle-week easy or hard, PvP offence or
 * defence) to a deck number, then Refresh rebuilds both halves through deckNumberSetting. Picking
 * a deck slot and an inventory card and pressing change swaps them. Normal and battle-week decks
 * are sent with EquipMonsterCard at once. PvP decks are edited in m_currentDeckMonsterCardList and
 * sent only on close, and only if they differ from the stored deck. Closing runs a chain of
 * confirmations, and a recommend button builds a four-card deck that fits the account's cost
 * limit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using WelriMex.Network;
using PelbeLor.Library;
using WelriMex.Logic;
using System.Collections;

/// <summary>
/// m_deckMonsterCardSlots and m_currentDeckMonsterCardList are matched by index, so
/// setCurrentDeckMonsterCards needs a non-empty working list to have at least one entry per deck
/// slot.
/// </summary>
public class UIMonsterCardDeck : UIBase
{
	[SerializeField]
	private Text m_textTitle;

	//SERVER DATA
	private GlobalValueData m_logicData = null;

	/// <summary>
	/// Filled by checkBattleWeeek from the user's current easy and hard chapters, and null until
	/// then; checkNotUseMonsterCard treats null as no restriction.
	/// </summary>
	private BattleWeekData m_battleWeekEasyData = null;
	private BattleWeekData m_battleWeekHardData = null;

	/// <summary>
	/// Display casts its int argument to this enum, so the caller's type codes must follow this
	/// declaration order.
	/// </summary>
	public enum InventoryType
	{
		Default,
		BattleweekEasy,
		BattleweekHard,
		PvP_Offence,
		PvP_Defence,
		
		Count
	}
	/// <summary>
	/// Decides the deck number, the title, which panels show, and whether edits are sent at once or
	/// held until close (PvP).
	/// </summary>
	private InventoryType m_currentInventoryType = InventoryType.Default;

	/// <summary>
	/// Recomputed in ResetView; true for both battle-week modes, and it turns on restriction
	/// greying and checkBattleWeeek.
	/// </summary>
	private bool m_isWeek;

	//Deck
	private bool m_isFirstSetting = false;

	/// <summary>
	/// DataIds (not unique ids) of the non-null cards in the bag's current deck, captured on each
	/// Display; sameDeckCheck compares against this snapshot.
	/// </summary>
	private List<int> currentDeckIndex = new List<int> ();
	/// <summary>
	/// While true, ResetView keeps the selected deck slot instead of moving it back to slot 0.
	/// </summary>
	private bool isSaveDeckIndex = true;
	/// <summary>
	/// One-shot flag: set before opening the detail view so the next ResetView keeps the inventory
	/// selection, then cleared by that ResetView.
	/// </summary>
	private bool isSaveInventoryIndex = false;

	[SerializeField]
	private UIRadioBoxController m_deckNumberRadioBoxController = null;

	[SerializeField]
	private List<Text> m_textListRadioBoxDeckNumber = null;

	[SerializeField]
	private List<UIMonsterCardSlot> m_deckMonsterCardSlots = null;

	/// <summary>
	/// Working copy of the deck, where a null entry is an empty slot; for PvP decks it holds edits
	/// that are not yet saved until close.
	/// </summary>
	private List<ClientMonsterCard> m_currentDeckMonsterCardList = new List<ClientMonsterCard>();


	[SerializeField]
	private Text m_textCurrentDeckCardCost = null;

	[SerializeField]
	private Text m_textCurrentDeckCardCostShadow = null;

	[SerializeField]
	private Text m_textCurrentDeckAttackShadow = null;

	[SerializeField]
	private Text m_textCurrentDeckAttack = null;

	[SerializeField]
	private Text m_textCurrentDeckDefenceShadow = null;

	[SerializeField]
	private Text m_textCurrentDeckDefence = null;

	[SerializeField]
	private Text m_textCurrentDeckHealthShadow = null;

	[SerializeField]
	private Text m_textCurrentDeckHealth = null;

	[SerializeField]
	private GameObject m_objectDeckBuy = null;

	[SerializeField]
	private Text m_textDeckBuyCostShadow = null;

	[SerializeField]
	private Text m_textDeckBuyCost = null;

	/// <summary>
	/// Recomputed from the non-null cards in setCurrentDeckMonsterCards; the float stats are shown
	/// truncated to int.
	/// </summary>
	private int m_currentDeckTotalCardCost = 0;
	private float m_currentDeckTotalAttack = 0f;
	private float m_currentDeckTotalDefence = 0f;
	private float m_currentDeckTotalHealth = 0f;

	/// <summary>
	/// Zero-based; CurrentSelectedDeckMonsterPos reports it one-based.
	/// </summary>
	private int m_currentSelectedDeckMonsterSlotIndex = 0;

	[SerializeField]
	private GameObject m_objectCurrentNondBackground = null;

	[SerializeField]
	private GameObject m_objectCurrentBackground = null;

	[SerializeField]
	private GameObject m_objectSelectedNoneBackground = null;

	[SerializeField]
	private GameObject m_objectSelectedBackground = null;

	[SerializeField]
	private UIMonsterCardSimpleInformation m_currentSimpleInformation = null;

	[SerializeField]
	private UIMonsterCardSlot m_currentDeckSelectedMonsterCardSlot = null;

	[SerializeField]
	private UIMonsterCardSkillDescription uiMonsterCardSkillDescription = null;

	//Inventory
	[SerializeField]
	private LoopVerticalScrollRect m_scrollRect = null;

	/// <summary>
	/// -1 together with a null m_currentSelectedInventoryMonsterCard means nothing is selected in
	/// the inventory.
	/// </summary>
	private int m_currentSelectedInventoryMonsterSlotIndex = -1;
	private ClientMonsterCard m_currentSelectedInventoryMonsterCard = null;

	/// <summary>
	/// Holds the list reference that getSortByCurrentSortingType sorted in place, so it is the same
	/// object MonsterCards returned.
	/// </summary>
	private List<ClientMonsterCard> m_monsterCardList = new List<ClientMonsterCard>();

	[SerializeField]
	private GameObject m_objectPurchaseBottom = null;

	/// <summary>
	/// Set by setPurchaseInventorySlotButton each time the inventory list is rebuilt.
	/// </summary>
	private int m_purchaseMonsterSlotsPrice = 0;

	[SerializeField]
	private Text m_textSlotCount = null;

	[SerializeField]
	private Text m_textSlotCountShadow = null;

	/// <summary>
	/// Set just before a selection made by code so onSelectMonsterCardSlotOnInventory skips its
	/// click sound; that method clears it again.
	/// </summary>
	private bool m_ignoreSelectionSound = false;

	[SerializeField]
	private UIMonsterCardSimpleInformation m_selectSimpleInformation = null;

	[SerializeField]
	private UIMonsterCardSlot m_inventorySelectedMonsterCardSlot = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardName = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardNameShadow = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardAttackPower = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardAttackPowerShadow = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardDefencePower = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardDefencePowerShadow = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardHealth = null;

	[SerializeField]
	private Text m_textInventorySelectedMonsterCardHealthShadow = null;

	[SerializeField]
	private Image m_imageInventorySelectedMonsterCardRegisterButton = null;

	[SerializeField]
	private Sprite m_spriteEnableRegisterButton = null;

	[SerializeField]
	private Sprite m_spriteDisableRegisterButton = null;

	private int m_currentInventorySelectedMonsterCardCost = 0;

	[SerializeField]
	private GameObject m_sortingListObject = null;

	[SerializeField]
	private Text m_textCurrentSortingType = null;

	[SerializeField]
	private Text m_textCurrentSortingTypeShadow = null;

	[SerializeField]
	private UIMonsterCardDeckSortingUI m_sortingUI = null;

	/// <summary>
	/// Stored in PlayerPrefs as its int value, and its lower-cased name forms the label key, e.g.
	/// Attack gives "static_sorting_attack".
	/// </summary>
	public enum SortingType {
		Grade,
		Level,
		Symbol,
		Date,
		Attack,
		Defence,
		Health,
		Count
	}
	[SerializeField]
	private GameObject m_objectDeckList = null;

	[SerializeField]
	private List<GameObject> m_objectPvPTip = null;

	[SerializeField]
	private List<GameObject> m_objectNonPvP = null;

	/// <summary>
	/// Initialize replaces this default with the saved preference, which falls back to 0 (Grade)
	/// when none is stored.
	/// </summary>
	private SortingType m_currentSortingType = SortingType.Date;

	/// <summary>
	/// Must run before the first Display, because Refresh reads card_deck_cost from m_logicData and
	/// would meet null otherwise.
	/// </summary>
	public override void Initialize()
	{
		m_isInitialized = true;

		// Loaded before any list is built so the first inventory fill uses the saved order.
		loadCurrentSortingType();
		
		m_deckNumberRadioBoxController.Initialize();

		m_logicData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;

		m_currentInventoryType = InventoryType.Default;

		// UpdateCell is called by the scroll view for each visible cell, so it must be registered
		// before any RefillCells.
		m_scrollRect.SetUpdateCellEvent(UpdateCell);


	}

	public override void Dispose()
	{
	}

	/// <summary>
	/// m_isFirstSetting makes the next setDisplayType reload the working deck from the bag; later
	/// Displays without an Open keep local edits.
	/// </summary>
	public override void Open()
	{
		checkInitialize();

		m_isFirstSetting = true;
	}

	/// <summary>
	/// Close-button path: checks the cost limit first, skips the other checks when the deck matches
	/// the snapshot, then asks about empty slots or missing symbols.
	/// </summary>
	public void OnClickCloseButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The account's cost limit is looked up by the user's current level.
		int maxCardCost = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost;

		int curCardCost = GetCurrentDeckTotalCardCost();
		
		// Over the limit, OK keeps the screen open so the user can fix the deck; any other button
		// closes anyway.
		if (curCardCost > maxCardCost)
		{
			PopupViewDelegate popup = new PopupViewDelegate();
			popup.ButtonClicked += (int index) =>
			{
				if (index == (int)PopupManager.MessageBoxButton.OKButton)
				{
				}
				else
				{
					Close();
				}
			};

			UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughmaxcardcost"), true, popup);

			return;
		}

		// An unchanged deck skips the empty-slot and symbol prompts but still goes through Close,
		// so a PvP deck still gets its own checks and save.
		if (sameDeckCheck() == true)
		{
			Close();
			return;
		}

		// PvP decks skip this test because Close checks their empty slots itself.
		if(isPvPDeck() == false && m_currentDeckMonsterCardList.Contains(null) == true)
		{
			checkDeckEmpty((done) =>{
				if(done)
				{
					Close();
				}
			});
		}	
		else if (m_currentInventoryType == InventoryType.Default)
		{
			// Only the normal deck with every slot filled reaches the symbol-coverage prompt;
			// battle-week and PvP decks close directly.
			checkDeckSymbol((done)=>{
				if(done)
				{
					Close();
				}
			});
		}
		else 
		{
			Close();
		}
	}

	/// <summary>
	/// Builds the id list with 0 for empty slots, compares it slot by slot with the stored deck,
	/// and sends EquipMonsterCard only when a slot differs.
	/// </summary>
	private void pvpDeckSaveAndClose()
	{
		//SAVE
		List<ulong> cardIds = new List<ulong>();
		
		for (int index = 0; index < m_currentDeckMonsterCardList.Count; ++index)
		{
			cardIds.Add(m_currentDeckMonsterCardList[index] == null ? (ulong)0 : m_currentDeckMonsterCardList[index].UniqueId);
		}
		
		int currentDeckNumber = getCurrentDeckNumber();
		
		// The stored deck for the PvP deck number, compared against the local edits; cardIds must
		// be at least as long as this list.
		List<ClientMonsterCard> cardList = UserManager.Instance.UserMonsterCardBag.GetDeckNumberCards(currentDeckNumber);
		
		bool isChange = false;
		
		// Example: stored [A,B,null,D] and local [A,C,null,D] differ at index 1, so isChange
		// becomes true and the loop stops.
		for (int index = 0; index < cardList.Count; ++index) 
		{
			if (cardList[index] != null)
			{
				if (cardList[index].UniqueId != cardIds[index])
				{
					isChange = true;
					break;
				}  
			}
			else
			{
				if (cardIds[index] != 0)
				{
					isChange = true;
					break;
				} 
			}
		}
		if (isChange)
		{
			//카드정보변경
			UserManager.Instance.EquipMonsterCard(currentDeckNumber, cardIds, 
			                                      (string error) =>
			                                      {
				// The screen closes once the request returns, whatever the error string holds.
				close();
			                                      }
			                                      );
		}
		else
		{
			close();
		}
	}

	private bool isPvPDeck()
	{
		return m_currentInventoryType == InventoryType.PvP_Offence || m_currentInventoryType == InventoryType.PvP_Defence;
	}
	
	/// <summary>
	/// Public close path: PvP decks are checked for empty slots and skill warnings before saving,
	/// and other modes close at once.
	/// </summary>
	public override void Close()
	{
		if(isPvPDeck() == true)
		{
			// With an empty PvP slot, OK closes through close() without sending the deck, and any
			// other button keeps the screen open.
			if(checkEmptySlotOnPvPDeck() == true)
			{
				PopupViewDelegate popup = new PopupViewDelegate();
				popup.ButtonClicked += (int buttonIndex) =>
				{
					if(buttonIndex == (int)PopupManager.MessageBoxButton.OKButton)
					{
						close();
					}
				};
				
				UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("static_pvpdecksetdescription"), true, popup);
			}
			else
			{
				// The lambda parameter shadows the close method's name; true means the user
				// accepted or nothing needed a warning.
				checkDeckDisableSkill ( (close) =>
				{
					if ( close )
					{
	                  pvpDeckSaveAndClose();
					}
				});

			}
		}
		else
		{
			close();
		}


	}
	
	/// <summary>
	/// Hides the screen and raises the closed event with no checks; every gated path ends here.
	/// </summary>
	private void close()
	{
		gameObject.SetActive(false);
		
		SendClosedEvent();
	}
	
	public override UIType GetUIType() { return UIType.kMonsterCardDeck; }
	
	/// <summary>
	/// The back key goes through the same checks as the close button.
	/// </summary>
	public override bool OnBackPressed()
	{
		if(IsActive())
		{
			OnClickCloseButton();
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// setDisplayType must run before ResetView, since ResetView derives m_isWeek and Refresh picks
	/// the deck from the new mode.
	/// </summary>
	public override void Display(int type = 0)
	{
		base.Display(type);

		setDisplayType(type);

		ResetView();

		// The snapshot is taken from the bag, not from the working list, so unsaved PvP edits are
		// not part of it.
		currentDeckIndex.Clear();
		List<ClientMonsterCard> listCard = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();

		for(int i=0; i<listCard.Count; i++)
		{
			if(listCard[i] != null)
				currentDeckIndex.Add((int)listCard[i].DataId);
		}

		// After returning from the detail view the selection survives ResetView, and this finds
		// the same card by UniqueId at its new index after sorting.
		if(m_currentSelectedInventoryMonsterCard != null && m_monsterCardList.Count != 0)
		{
			for(int i=0; i<m_monsterCardList.Count; i++)
			{
				if(m_monsterCardList[i].UniqueId == m_currentSelectedInventoryMonsterCard.UniqueId)
				{
					onSelectMonsterCardSlotOnInventory(i, m_currentSelectedInventoryMonsterCard);
				}
			}
		}

	}
	
	/// <summary>
	/// Sets the mode and title, then calls getCurrentDeckNumber for its side effect of storing the
	/// mode's deck number.
	/// </summary>
	private void setDisplayType(int type)
	{
		m_currentInventoryType = (InventoryType)type;
		UIManager.Instance.ChangeCurrentUIScreenType(type);

		if(m_currentInventoryType == InventoryType.PvP_Defence)
			m_textTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("static_pvp_defdeck");
		else if (m_currentInventoryType == InventoryType.PvP_Offence)
			m_textTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("static_pvp_atkdeck");
		else
		m_textTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("monstercarddeck_title");

		getCurrentDeckNumber();
		
		
		// Only the first Display after Open reloads the working deck, which happens after the
		// mode's deck number has been stored.
		if(m_isFirstSetting)
		{
			m_isFirstSetting = false;

			m_currentDeckMonsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		}
	}
	
	/// <summary>
	/// Clears the remembered selections unless the matching save flag is set, recomputes m_isWeek,
	/// then rebuilds everything.
	/// </summary>
	public void ResetView()
	{
		if(isSaveDeckIndex == false)
		{
			resetDeckView();
		}
		
		if(isSaveInventoryIndex == false)
		{
			resetInventoryView();
		}
		
		// Reset after use so only the one Display that follows the detail view keeps the inventory
		// selection.
		isSaveInventoryIndex = false;
		
		m_isWeek = (m_currentInventoryType == InventoryType.BattleweekEasy || m_currentInventoryType == InventoryType.BattleweekHard);

		Refresh();
	}
	
	private void resetDeckView()
	{
		m_currentSelectedDeckMonsterSlotIndex = 0;
	}
	
	private void resetInventoryView()
	{
		m_currentSelectedInventoryMonsterSlotIndex = -1;
		m_currentSelectedInventoryMonsterCard = null;
	}
	
	/// <summary>
	/// Full rebuild: toggles the deck-list, PvP tip and non-PvP panels for the mode, then redraws
	/// the deck slots and the inventory for the current deck number.
	/// </summary>
	public void Refresh()
	{
		m_objectDeckList.SetActive(m_currentInventoryType == InventoryType.Default);
		for(int i=0; i<m_objectPvPTip.Count; i++)
		{
			m_objectPvPTip[i].SetActive(m_currentInventoryType == InventoryType.PvP_Offence || m_currentInventoryType == InventoryType.PvP_Defence);
		}
		for(int i=0; i<m_objectNonPvP.Count; i++)
		{
			m_objectNonPvP[i].SetActive(m_currentInventoryType != InventoryType.PvP_Offence && m_currentInventoryType != InventoryType.PvP_Defence);
		}
		int currentDeckNumber = getCurrentDeckNumber();

		UserMonsterCardBag.SaveUserDeckNumber(currentDeckNumber);

		deckNumberSetting(currentDeckNumber);
		
		if(m_isWeek)
		{
			checkBattleWeeek();
		}
		
		// The list is already sorted inside deckNumberSetting; this call only updates the sort
		// label, stores the preference and highlights the sort button.
		changeSortingType(m_currentSortingType);
		
		m_textDeckBuyCostShadow.text = m_logicData.card_deck_cost.ToString();
		m_textDeckBuyCost.text = m_logicData.card_deck_cost.ToString();
	}
	
	public int GetCurrentDeckTotalCardCost()
	{
		return m_currentDeckTotalCardCost;
	}
	
	public float GetCurrentDeckTotalAttack()
	{
		return m_currentDeckTotalAttack;
	}
	
	public float GetCurrentDeckTotalDefence()
	{
		return m_currentDeckTotalDefence;
	}
	
	public float GetCurrentDeckTotalHealth()
	{
		return m_currentDeckTotalHealth;
	}
	
	/// <summary>
	/// Converts the zero-based slot index to a position, e.g. slot index 0 gives position 1.
	/// </summary>
	public int CurrentSelectedDeckMonsterPos { get { return m_currentSelectedDeckMonsterSlotIndex + 1; } }
	/// <summary>
	/// Reads the card from the slot widget, not from m_currentDeckMonsterCardList.
	/// </summary>
	public ClientMonsterCard CurrentSelectedDeckMonsterCard { get { return m_deckMonsterCardSlots[m_currentSelectedDeckMonsterSlotIndex].GetCurrentMonsterCard(); } }
	
	/// <summary>
	/// Buys deck 2 if the user lacks it and deck 3 otherwise, provided the gold covers
	/// card_deck_cost.
	/// </summary>
	public void OnClickDeckBuyButton()
	{
		if (UserManager.Instance.IsEnoughGold(m_logicData.card_deck_cost))
		{
			int buyDeckNumber = UserManager.Instance.UserMonsterCardBag.MonsterCardDecks.ContainsKey(2) ? 3 : 2;

			// Zeroing the snapshot makes sameDeckCheck look for DataId 0 instead of the captured
			// cards.
			for(int i=0; i<currentDeckIndex.Count; i++)
				currentDeckIndex[i] = 0;

			UserManager.Instance.BuyDeck(buyDeckNumber);
		}
		else
		{
			PopupViewDelegate popup = new PopupViewDelegate();
			popup.ButtonClicked += (int index) =>
				{
					if(index == (int)PopupManager.MessageBoxButton.OKButton)
					{
						UIShopCurrency uiShopCurrency = UIManager.Instance.Open(UIType.kCurrency) as UIShopCurrency;
						uiShopCurrency.OnTab(3);
					}
				};

			UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popup);
		}
	}
	
	/// <summary>
	/// Switches decks without a full Refresh: clears the inventory selection, stores the number,
	/// reloads the working list and redraws.
	/// </summary>
	public void OnClickDeckNumberButton(int deckNumber)
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		resetInventoryView();

		UserMonsterCardBag.SaveUserDeckNumber(deckNumber);
		
		m_currentDeckMonsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		
		deckNumberSetting(deckNumber);
	}
	
	/// <summary>
	/// Toggles the shadow text objects of the four deck totals.
	/// </summary>
	private void displayStatus(bool display)
	{
		m_textCurrentDeckCardCostShadow.gameObject.SetActive(display);
		m_textCurrentDeckAttackShadow.gameObject.SetActive(display);
		m_textCurrentDeckDefenceShadow.gameObject.SetActive(display);
		m_textCurrentDeckHealthShadow.gameObject.SetActive(display);
	}
	
	
	
	/// <summary>
	/// The radio label index is deckNumber - 1, so deck 1 colours label 0; numbers such as 11, 21
	/// and 22 colour a label only if the list is that long.
	/// </summary>
	private void deckNumberSetting(int deckNumber)
	{
		m_deckNumberRadioBoxController.SetCurrentId(deckNumber);
		
		setRadioBoxDeckNumberTextColors(deckNumber - 1);
		
		setCurrentDeckMonsterCards(deckNumber);
		
		setInventoryMonsterCardList();
	}
	
	private void setRadioBoxDeckNumberTextColors(int textIndex)
	{
		for(int i = 0; i < m_textListRadioBoxDeckNumber.Count; ++i)
		{
			m_textListRadioBoxDeckNumber[i].color = textIndex == i ? new Color(0.37f, 0.3f, 0.2f) : Color.white;
		}
	}
	
	/// <summary>
	/// An unowned deck shows the buy overlay and blank slots that cannot be selected; an owned deck
	/// fills the slots and sums cost and stats from its non-null cards.
	/// </summary>
	private void setCurrentDeckMonsterCards(int deckNumber)
	{


		if(UserManager.Instance.UserMonsterCardBag.MonsterCardDecks.ContainsKey(deckNumber) == false) 
		{
			m_objectDeckBuy.SetActive(true);
			displayStatus(false);
			//카드 보여주지말기
			onSelectMonsterCardSlotOnDeck(m_currentSelectedDeckMonsterSlotIndex, null);
			
			for(int i = 0; i < m_deckMonsterCardSlots.Count; ++i)
			{
				m_deckMonsterCardSlots[i].SetSelectSlotEvent(i, null);
				m_deckMonsterCardSlots[i].SetMonsterCard(null);
				m_deckMonsterCardSlots[i].DisplayEnableBorder(false);
			}
		}
		else
		{
			m_objectDeckBuy.SetActive(false);
			displayStatus(true);

			m_currentDeckTotalCardCost = 0;
			m_currentDeckTotalAttack = 0f;
			m_currentDeckTotalDefence = 0f;
			m_currentDeckTotalHealth = 0f;

			for (int index = 0; index < m_deckMonsterCardSlots.Count; ++index)
			{		
				m_deckMonsterCardSlots[index].SetSelectSlotEvent(index, onSelectMonsterCardSlotOnDeck);
				// Each slot is cleared first, so it stays blank when the working list is empty and
				// the totals stay zero.
				m_deckMonsterCardSlots[index].SetMonsterCard(null, index == 0);

				if(m_currentDeckMonsterCardList.Count > 0)
				{
					m_deckMonsterCardSlots[index].SetMonsterCard(m_currentDeckMonsterCardList[index], index == 0);

					if(m_isWeek == true)
					{
						setWeekMonsterSlot(m_deckMonsterCardSlots[index], m_currentDeckMonsterCardList[index]);
					}

					if (m_currentDeckMonsterCardList[index] != null)
					{
						m_currentDeckTotalCardCost += m_currentDeckMonsterCardList[index].CardCost;
						m_currentDeckTotalAttack += m_currentDeckMonsterCardList[index].Attack;
						m_currentDeckTotalDefence += m_currentDeckMonsterCardList[index].Defence;
						m_currentDeckTotalHealth += m_currentDeckMonsterCardList[index].Health;
					}
				}
			}
			
			// Selects the remembered slot again so the information panel and border match the
			// redrawn cards.
			m_deckMonsterCardSlots[m_currentSelectedDeckMonsterSlotIndex].OnSelectSlot();
			
			// Same level-keyed cost limit as the close check; setCurrentDeckCardCost marks the
			// total red when it is above this limit.
			int accountMaxCardCost = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost;
			setCurrentDeckCardCost(m_currentDeckTotalCardCost, accountMaxCardCost);
			
			setCurrentDeckStatus(m_currentDeckTotalAttack, m_currentDeckTotalDefence, m_currentDeckTotalHealth);
		}
	}
	
	

	/// <summary>
	/// Slot callback receiving the slot index and its card, which is null for an empty slot; it
	/// also updates the comparison arrow when an inventory card is selected.
	/// </summary>
	private void onSelectMonsterCardSlotOnDeck(int index, ClientMonsterCard monsterCard)
	{
		m_currentSelectedDeckMonsterSlotIndex = index;
		
		setCurrentDeckSelectedMonsterCardInformation(monsterCard);
		
		setDeckMonsterCardSlotEnableBorder(index);
		
		if(monsterCard != null)
		{
			displayDeckMonsterCardInformationView(true);
		}
		else
		{
			displayDeckMonsterCardInformationView(false);
		}
		
		if(m_currentSelectedInventoryMonsterCard != null)
		{
			m_selectSimpleInformation.ShowArrow(m_currentSelectedInventoryMonsterCard, monsterCard);
		}
	}
	
	private void setDeckMonsterCardSlotEnableBorder(int enableIndex)
	{
		for(int i = 0; i < m_deckMonsterCardSlots.Count; ++i)
		{
			m_deckMonsterCardSlots[i].DisplayEnableBorder(enableIndex == i);
		}
	}
	
	/// <summary>
	/// Example: current 12 and max 10 give "&lt;color=red&gt;12&lt;/color&gt;/10" as rich text,
	/// while 10 and 10 give "10/10".
	/// </summary>
	private void setCurrentDeckCardCost(int current, int max)
	{
		string text = (current > max) ? string.Format("<color=red>{0}</color>/{1}", current, max) : string.Format("{0}/{1}", current, max);
		m_textCurrentDeckCardCost.text = text;
		m_textCurrentDeckCardCostShadow.text = text;
	}
	
	/// <summary>
	/// Stats are truncated, not rounded, e.g. 123.9 is shown as 123.
	/// </summary>
	private void setCurrentDeckStatus(float atk, float def, float hp)
	{
		m_textCurrentDeckAttackShadow.text = string.Format("{0}", (int)atk);
		m_textCurrentDeckAttack.text = string.Format("{0}", (int)atk);
		
		m_textCurrentDeckDefenceShadow.text = string.Format("{0}", (int)def);
		m_textCurrentDeckDefence.text = string.Format("{0}", (int)def);
		
		m_textCurrentDeckHealthShadow.text = string.Format("{0}", (int)hp);
		m_textCurrentDeckHealth.text = string.Format("{0}", (int)hp);
	}
	
	private void displayInventoryMonsterCardInformationView(bool display)
	{
		m_objectSelectedNoneBackground.SetActive(!display);
		m_objectSelectedBackground.SetActive(display);
	}
	
	private void displayDeckMonsterCardInformationView(bool display)
	{
		m_objectCurrentNondBackground.SetActive(!display);
		m_objectCurrentBackground.SetActive(display);
	}
	
	private void setCurrentDeckSelectedMonsterCardInformation(ClientMonsterCard monsterCard)
	{		
		m_currentSimpleInformation.SetMonsterCard(monsterCard, 0, m_currentInventoryType);
		if(m_isWeek == true)
		{
			setWeekMonsterSlot(m_currentDeckSelectedMonsterCardSlot, monsterCard);
		}
	}
	
	/// <summary>
	/// Setting isSaveDeckIndex keeps the selected deck slot when this screen is shown again.
	/// </summary>
	public void OnClickCurrentDeckSelectedMonsterCardInformationButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		UIMonsterCardDetailInformationView uiMonsterCardDetailInformationView = UIManager.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView;
		uiMonsterCardDetailInformationView.SetCurrentMonsterCard(m_currentDeckSelectedMonsterCardSlot.GetCurrentMonsterCard());

		isSaveDeckIndex = true;
		
		UIManager.Instance.Open(UIType.kMonsterCardDetail);
	}
	
	/// <summary>
	/// Deck 1's first position cannot be emptied; other slots are emptied locally for PvP or sent
	/// to the server right away otherwise.
	/// </summary>
	public void OnClickCurrentDeckSelectMonsterCardUnequipButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		if (CurrentSelectedDeckMonsterCard != null)
		{
			// This reads the static selected deck number, not getCurrentDeckNumber.
			if(UserMonsterCardBag.m_currentSelectedDeckNumber == 1 && CurrentSelectedDeckMonsterPos == 1)
			{
				UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_donotunequipleader"));
				
				return;
			}

			//PVP대응
			if(isPvPDeck() == true)
			{
				m_currentDeckMonsterCardList[CurrentSelectedDeckMonsterPos - 1] = null;
				
				Refresh();
			}
			else
			{

				List<ulong> cardIds = new List<ulong>();
			
				for (int index = 0; index < m_currentDeckMonsterCardList.Count; ++index)
				{
					// Empties every entry that is the same object as the slot's card, and the
					// local list changes before the request; the callback repeats the removal and
					// redraws.
					if (m_currentDeckMonsterCardList[index] == CurrentSelectedDeckMonsterCard)
					{
						m_currentDeckMonsterCardList[index] = null;
					}
				
					cardIds.Add(m_currentDeckMonsterCardList[index] == null ? (ulong)0 : m_currentDeckMonsterCardList[index].UniqueId);
				}
			
				int currentDeckNumber = getCurrentDeckNumber();
			
				UserManager.Instance.EquipMonsterCard(currentDeckNumber, cardIds,
			                                      (string error) =>
			                                      {
						m_currentDeckMonsterCardList[CurrentSelectedDeckMonsterPos - 1] = null;

						Refresh();
				}
			     );
			}
		}
	}

	/// <summary>
	/// Swaps the selected inventory card into the selected deck slot; an inventory card must be
	/// selected, because its CardCost is read at once.
	/// </summary>
	public void OnClickDeckViewChangeButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		int accountMaxCardCost = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost;
		int currentDeckTotalCardCost = GetCurrentDeckTotalCardCost();
		
		int currentDeckMonsterCardSlotCardCost = CurrentSelectedDeckMonsterCard == null ? 0 : CurrentSelectedDeckMonsterCard.CardCost;
		// Example: limit 20, deck total 18, outgoing card 5, incoming 8 gives 18 - 5 + 8 = 21 >
		// 20, so the swap is refused.
		if (accountMaxCardCost < (currentDeckTotalCardCost - currentDeckMonsterCardSlotCardCost) + m_currentSelectedInventoryMonsterCard.CardCost)
		{
			UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughmaxcardcost"));
		}
		else if (checkDuplicationCards(m_currentSelectedInventoryMonsterCard, CurrentSelectedDeckMonsterPos)) {
			UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_changemonstercarddeckfailedduplication"));
		}
		else
		{
			int currentDeckNumber = getCurrentDeckNumber();
			List<ulong> cardIds = getCurrentDeckMonsterCardIds();
			
			//PVP대응
			if(isPvPDeck() == true)
			{
				m_currentDeckMonsterCardList[CurrentSelectedDeckMonsterPos - 1] = m_currentSelectedInventoryMonsterCard;
				
				// ResetInventoryList clears the inventory selection, so after a swap nothing is
				// selected in the list.
				ResetInventoryList();
				
				Refresh();
			}
			else
			{
				
				// Only the target position's id changes; the other positions keep their ids, with
				// 0 for empty slots.
				cardIds[CurrentSelectedDeckMonsterPos - 1] = m_currentSelectedInventoryMonsterCard.UniqueId;
				
				UserManager.Instance.EquipMonsterCard(currentDeckNumber, cardIds,
				                                      (string error) =>
				                                      {
					m_currentDeckMonsterCardList[CurrentSelectedDeckMonsterPos - 1] = m_currentSelectedInventoryMonsterCard;
					
					ResetInventoryList();
					
					Refresh();
				}
				);
			}
		}
	}
	
	/// <summary>
	/// Same mapping as the other id builders: UniqueId per slot and 0 for an empty slot.
	/// </summary>
	private List<ulong> getCurrentDeckMonsterCardIds()
	{
		List<ulong> listReturn = new List<ulong>();
		
		for(int i=0; i<m_currentDeckMonsterCardList.Count; i++)
			listReturn.Add(m_currentDeckMonsterCardList[i] == null ? (ulong)0 : m_currentDeckMonsterCardList[i].UniqueId);
		
		return listReturn;
	}
	
	/// <summary>
	/// Maps the mode to a deck number: 11 for both battle-week modes, 21 for PvP offence, 22 for
	/// PvP defence, or the stored user deck number otherwise.
	/// </summary>
	private int getCurrentDeckNumber()
	{
		int number = UserMonsterCardBag.m_currentSelectedDeckNumber;
		
		if(m_currentInventoryType == InventoryType.BattleweekEasy || m_currentInventoryType == InventoryType.BattleweekHard)
		{
			number = 11;
		}
		else if(m_currentInventoryType == InventoryType.PvP_Defence)
		{
			number = 22;
		}
		else if(m_currentInventoryType == InventoryType.PvP_Offence)
		{
			number = 21;
		}
		else
		{
			number = UserMonsterCardBag.GetUserDeckNumber();
		}
		
		// Every call stores the number, so callers such as setDisplayType use it to switch the
		// stored deck as well as to read it.
		UserMonsterCardBag.SaveUserDeckNumber(number);
		
		return number;
	}
	
	/// <summary>
	/// pos is one-based. Example: a card with DataId 7 at index 0 does not block putting another
	/// DataId 7 card at pos 1, but does block pos 2.
	/// </summary>
	private bool checkDuplicationCards(ClientMonsterCard monsterCard, int pos)
	{
		for (int index = 0; index < m_currentDeckMonsterCardList.Count; ++index)
		{
			if(m_currentDeckMonsterCardList[index] != null  && index != (pos - 1) && m_currentDeckMonsterCardList[index].DataId == monsterCard.DataId)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Skill indexes below 4 refer to the selected deck card and the rest to the selected inventory
	/// card.
	/// </summary>
	public void PointerDownDeckMonsterSkill(int index)
	{
		if(index < 4)
		{
			m_currentSimpleInformation.SetSkillDescriptionMonsterCard(m_currentDeckMonsterCardList[m_currentSelectedDeckMonsterSlotIndex], index);
		}
		else
		{
			m_selectSimpleInformation.SetSkillDescriptionMonsterCard(m_currentSelectedInventoryMonsterCard, index);
		}
	}

	/// <summary>
	/// While the skill description is open, moving onto another skill icon switches the text
	/// without a new press.
	/// </summary>
	public void PointerEnter(int index)
	{
		if(uiMonsterCardSkillDescription.IsEnable == true)
		{
			if(index < 4)
			{
				m_currentSimpleInformation.SetSkillDescriptionMonsterCard(m_currentDeckMonsterCardList[m_currentSelectedDeckMonsterSlotIndex], index);
			}
			else
			{
				m_selectSimpleInformation.SetSkillDescriptionMonsterCard(m_currentSelectedInventoryMonsterCard, index);
			}
		}
	}

	public void PointerUp()
	{
		if(uiMonsterCardSkillDescription.IsEnable == true)
		{
			uiMonsterCardSkillDescription.Display(false);
		}
	}
	
	#region Inventory Methods
	
	/// <summary>
	/// Refill rebuilds the cells from the start, which is needed after the count or order changes;
	/// refresh only redraws the cells already shown.
	/// </summary>
	private void refillScrollView()
	{
		m_scrollRect.RefillCells(m_scrollRect.itemTypeStart);
	}
	
	private void refreshScrollView()
	{
		m_scrollRect.RefreshCells();
	}
	
	public void ResetInventoryList()
	{
		resetInventoryView();
		setInventoryMonsterCardList(true);
	}
	
	/// <summary>
	/// Re-sorts the bag's cards, sizes the scroll view, selects the remembered card again, and
	/// updates the purchase bar, price and count text.
	/// </summary>
	private void setInventoryMonsterCardList(bool checkRefillRquired = true)
	{
		m_monsterCardList = getSortByCurrentSortingType(UserManager.Instance.UserMonsterCardBag.MonsterCards);
		
		// Example: 50 slots and 43 cards give 50 cells, and UpdateCell leaves the last 7 blank; 52
		// cards give 52 cells.
		m_scrollRect.totalCount = Mathf.Max(UserManager.Instance.UserProperty.monsterCardSlot, m_monsterCardList.Count);
		
		if (checkRefillRquired)
		{
			refillScrollView();
		}
		else
		{
			refreshScrollView();
		}
		
		displayInventoryMonsterCardInformationView(false);
		
		if(m_currentSelectedInventoryMonsterCard != null)
		{
			m_ignoreSelectionSound = true;
			
			// Uses the stored index and card without searching for them, and the sound flag keeps
			// this selection silent.
			onSelectMonsterCardSlotOnInventory(m_currentSelectedInventoryMonsterSlotIndex, m_currentSelectedInventoryMonsterCard);
		}
		
		// The purchase bar appears only when the card count exceeds the slot count.
		setPurchaseBottomObject(UserManager.Instance.UserProperty.monsterCardSlot < UserManager.Instance.UserMonsterCardBag.MonsterCards.Count);
		
		setPurchaseInventorySlotButton();
		
		updateSlotCountText();
	}
	
	/// <summary>
	/// Draws one recycled cell: a card in the working deck is labelled equipped, greyed and cannot
	/// be selected, battle-week restrictions grey out and block cards, and exploring cards are
	/// greyed but can still be selected.
	/// </summary>
	private void UpdateCell(GameObject cellObject, int index)
	{
		UIMonsterCardSlot cardSlot = cellObject.GetComponent<UIMonsterCardSlot>();

		if(index < m_monsterCardList.Count)
		{
			cellObject.name = string.Format("UIMonsterCardDeck{0}",index);
			
			cardSlot.SetMonsterCard(m_monsterCardList[index]);
			
			cardSlot.SetSelectSlotEvent(index, onSelectMonsterCardSlotOnInventory);

			if(m_currentDeckMonsterCardList != null)
			{
				// Membership is tested against the working list, so cards added to a PvP deck that
				// is not yet saved already show as equipped.
				if(m_currentDeckMonsterCardList.Contains(m_monsterCardList[index]))
				{
					cardSlot.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("monstercardlist_equipped"), new Color(0,0.5f,0.7f));
					cardSlot.SetSelectSlotEvent(index, null);
					
					cardSlot.DisplayDescriptionObject(true);
					cardSlot.SetGrayScale(true);
				}
				else if (m_isWeek == true)
				{
					// true means the card passes the week restrictions and gets its selection
					// callback back.
					if(setWeekMonsterSlot(cardSlot, m_monsterCardList[index]) == true)
					{
						cardSlot.SetSelectSlotEvent(index, onSelectMonsterCardSlotOnInventory);
						
						if(m_monsterCardList[index].ExploreId != 0) {

							cardSlot.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("static_inventory_explore"), new Color(0.98f, 0.72f, 0f));
							
							cardSlot.DisplayDescriptionObject(true);

							cardSlot.SetGrayScale(true);
						}

					}
					else
						cardSlot.SetSelectSlotEvent(index, null);
				}
				else
				{
					if(m_monsterCardList[index].ExploreId != 0) {
						
						cardSlot.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("static_inventory_explore"), new Color(0.98f, 0.72f, 0f));
						
						cardSlot.DisplayDescriptionObject(true);
						
						cardSlot.SetGrayScale(true);
					}
					else
					{
						cardSlot.DisplayDescriptionObject(false);
						cardSlot.SetGrayScale(false);
					}
				}
			}
			
			// The border is keyed on the stored index, so it follows the position in the list.
			cardSlot.DisplayEnableBorder(m_currentSelectedInventoryMonsterSlotIndex == index);
		}
		else
		{
			// Cells past the card list are blank, cannot be selected and have no border.
			cardSlot.SetMonsterCard(null);
			cardSlot.SetSelectSlotEvent(index, null);
			
			cardSlot.DisplayDescriptionObject(false);
			
			cardSlot.DisplayEnableBorder(false);
		}
	}
	
	/// <summary>
	/// Asks for confirmation first, checks cash only after OK, and sends the user to the shop if
	/// the cash is short.
	/// </summary>
	public void OnClickMonsterSlotPurchaseButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		PopupViewDelegate popup = new PopupViewDelegate();
		popup.ButtonClicked += (int buttonIndex) =>
		{
			if(buttonIndex == (int)PopupManager.MessageBoxButton.OKButton)
			{
				if (UserManager.Instance.IsEnoughCash(m_purchaseMonsterSlotsPrice) == false)
				{
					PopupViewDelegate messagePopup = new PopupViewDelegate();
					messagePopup.ButtonClicked += (int index) =>
						{
							if(index == (int)PopupManager.MessageBoxButton.OKButton)
							{
								UIShopCurrency uiShopCurrency = UIManager.Instance.Open(UIType.kCurrency) as UIShopCurrency;
								uiShopCurrency.OnTab(2);
							}
						};

					UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, messagePopup);
				}
				else
				{
					UserManager.Instance.PurchaseInventorySlots(
						(string error) =>
						{
							// Cash is reduced locally in the response callback, then Refresh
							// redraws with the new slot count.
							UserManager.Instance.Cash -= m_purchaseMonsterSlotsPrice;
						
							Refresh();
						});
				}
			}
		};
		
		UIManager.Instance.PopupController.DisplayPurchaseInventorySlotPopup(
							   LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseinventoryviewdescription"),
							   LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.card_inventory_slot_increment,
							   m_purchaseMonsterSlotsPrice,
							   popup);
	}
	
	/// <summary>
	/// Example: cost 100, base 50, increment 5 and 67 slots give 17 / 5 = 3 steps × 5 = 15 extra,
	/// so the price is 115.
	/// </summary>
	private void setPurchaseInventorySlotButton()
	{
		GlobalValueData globalValue = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;

		m_purchaseMonsterSlotsPrice = globalValue.card_inventory_cost;

		int extendSlotCount = UserManager.Instance.UserProperty.monsterCardSlot - globalValue.card_inventory_slot_base;

		if(extendSlotCount > 0)
		{
			m_purchaseMonsterSlotsPrice += (extendSlotCount / globalValue.card_inventory_slot_increment) * globalValue.card_inventory_slot_increment;
		}
	}
	
	private void setPurchaseBottomObject(bool enable)
	{
		m_objectPurchaseBottom.SetActive(enable);
	}
	
	/// <summary>
	/// The owned count turns red when it exceeds the slot count, e.g. 52 / 50.
	/// </summary>
	private void updateSlotCountText()
	{
		string text;
		if(UserManager.Instance.UserMonsterCardBag.MonsterCards.Count > UserManager.Instance.UserProperty.monsterCardSlot)
		{
			text = string.Format("<color=#FF0000FF>{0}</color> / {1}", 
			                     UserManager.Instance.UserMonsterCardBag.MonsterCards.Count,
			                     UserManager.Instance.UserProperty.monsterCardSlot);
		}
		else
		{
			text = string.Format("<color=#FFFFFFFF>{0}</color> / {1}", 
			                     UserManager.Instance.UserMonsterCardBag.MonsterCards.Count,
			                     UserManager.Instance.UserProperty.monsterCardSlot);
		}
		
		m_textSlotCount.text = text;
		m_textSlotCountShadow.text = text;
	}
	
	/// <summary>
	/// Stores the selection, fills the selected-card panel, redraws the visible cells so the border
	/// moves, and compares the card with the card in the selected deck slot.
	/// </summary>
	private void onSelectMonsterCardSlotOnInventory(int index, ClientMonsterCard monsterCard)
	{
		if(m_ignoreSelectionSound == false)
		{
			SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
		}
		
		m_ignoreSelectionSound = false;
		
		m_currentSelectedInventoryMonsterSlotIndex = index;
		m_currentSelectedInventoryMonsterCard = monsterCard;
		
		setInventorySelectedMonsterCardInformation(monsterCard);
		
		displayInventoryMonsterCardInformationView(true);
		
		refreshScrollView();
		
		m_selectSimpleInformation.SetMonsterCard(monsterCard, 1, m_currentInventoryType);
		
		m_selectSimpleInformation.ShowArrow(monsterCard, m_deckMonsterCardSlots[m_currentSelectedDeckMonsterSlotIndex].GetCurrentMonsterCard());
	}
	
	public int GetCurrentInventorySelectedMonsterCardCost()
	{
		return m_currentInventorySelectedMonsterCardCost;
	}
	
	/// <summary>
	/// Needs a non-null card, since Data, CardCost and the stats are read directly; the name line
	/// appends the cost in blue, e.g. "Name (5)".
	/// </summary>
	private void setInventorySelectedMonsterCardInformation(ClientMonsterCard monsterCard)
	{		
		m_inventorySelectedMonsterCardSlot.SetMonsterCard(monsterCard, false);
		
		m_inventorySelectedMonsterCardSlot.SetSelectSlotEvent(0, null);
		
		string monsterCardName = string.Format("{0} <color=#0083FFFF>({1})</color>", 
		                                       LogicDataManager.Instance.StringBagStorage.GetString(monsterCard.Data.name), 
		                                       monsterCard.CardCost);
		
		setInventorySelectedMonsterCardName(monsterCardName);
		
		setInventorySelectedMonsterCardAttackPower((int)monsterCard.Attack);
		
		setInventorySelectedMonsterCardDefencePower((int)monsterCard.Defence);
		
		setInventorySelectedMonsterCardHealth((int)monsterCard.Health);
		
		m_currentInventorySelectedMonsterCardCost = monsterCard.CardCost;
		
		enableChangeButtonImage(true);
	}
	
	private void enableChangeButtonImage(bool enable)
	{
		m_imageInventorySelectedMonsterCardRegisterButton.EnableSprite(enable == true ? m_spriteEnableRegisterButton : m_spriteDisableRegisterButton);
	}
	
	private void setInventorySelectedMonsterCardName(string name)
	{
		m_textInventorySelectedMonsterCardName.text = name;
		m_textInventorySelectedMonsterCardNameShadow.text = name;
	}
	
	private void setInventorySelectedMonsterCardAttackPower(int attackPower)
	{
		m_textInventorySelectedMonsterCardAttackPower.text = attackPower.ToString();
		m_textInventorySelectedMonsterCardAttackPowerShadow.text = attackPower.ToString();
	}
	
	private void setInventorySelectedMonsterCardDefencePower(int defencePower)
	{
		m_textInventorySelectedMonsterCardDefencePower.text = defencePower.ToString();
		m_textInventorySelectedMonsterCardDefencePowerShadow.text = defencePower.ToString();
	}
	
	private void setInventorySelectedMonsterCardHealth(int health)
	{
		m_textInventorySelectedMonsterCardHealth.text = health.ToString();
		m_textInventorySelectedMonsterCardHealthShadow.text = health.ToString();
	}
	
	/// <summary>
	/// Setting isSaveInventoryIndex lets Display find this card again when the screen returns.
	/// </summary>
	public void OnClickInventorySelectedMonsterCardInformationButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		UIMonsterCardDetailInformationView uiMonsterCardDetailInformationView = UIManager.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView;
		uiMonsterCardDetailInformationView.SetCurrentMonsterCard(m_currentSelectedInventoryMonsterCard);

		isSaveInventoryIndex = true;
		
		UIManager.Instance.Open(UIType.kMonsterCardDetail);
	}
	
	/// <summary>
	/// Sorts the passed list in place and returns the same reference; Count or an unknown value
	/// leaves the order unchanged.
	/// </summary>
	private List<ClientMonsterCard> getSortByCurrentSortingType(List<ClientMonsterCard> monsterCardList)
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
	
	/// <summary>
	/// Also writes PlayerPrefs, and Refresh calls this on every rebuild.
	/// </summary>
	private void changeSortingType(SortingType type)
	{
		m_currentSortingType = type;
		setCurrentSortingTypeText(type);
		
		saveCurrentSortingType();

		m_sortingUI.SetButtonBackground((int)type);
	}
	
	private void setCurrentSortingTypeText(SortingType type)
	{
		string name = LogicDataManager.Instance.StringBagStorage.GetString("static_sorting_" + type.ToString().ToLower());
		
		m_textCurrentSortingType.text = name;
		m_textCurrentSortingTypeShadow.text = name;
	}
	
	public void OnClickSortingButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		m_sortingListObject.SetActive(true);
	}
	
	/// <summary>
	/// The button index is cast to SortingType, so button order must follow the enum; the selection
	/// is cleared because positions change.
	/// </summary>
	public void OnClickSortingTypeButton(int sortTypeIndex)
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		changeSortingType((SortingType)sortTypeIndex);
		resetInventoryView();
		setInventoryMonsterCardList(true);
		m_sortingListObject.SetActive(false);
	}
	
	public void OnClickDisableSortingModeButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		m_sortingListObject.SetActive(false);
	}
	
	public void OnClickSellMonsterCardButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		UIManager.Instance.Open(UIType.kSellMonsterCard, 0, true);
	}
	
	public void OnClickMonsterCardBookButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		UIManager.Instance.Open(UIType.kMonsterCardBook);
	}
	
	/// <summary>
	/// Shares its key with saveCurrentSortingType; with no stored value it starts at Grade.
	/// </summary>
	private void loadCurrentSortingType()
	{
		m_currentSortingType = (SortingType)PlayerPrefs.GetInt("monstercarddecksortingtype", 0);
	}
	
	private void saveCurrentSortingType()
	{
		PlayerPrefs.SetInt("monstercarddecksortingtype", (int)m_currentSortingType);
	}
	
	#endregion
	
	#region WAR
	
	/// <summary>
	/// Finds the week data whose key equals the easy or hard chapter; if neither matches, the
	/// earlier values are kept.
	/// </summary>
	private void checkBattleWeeek()
	{
		foreach (int key in LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict.Keys) 
		{
			if(UserManager.Instance.BattleWeekDataResult.easyChapter == (ulong)key)
			{
				m_battleWeekEasyData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[key];
			}
			else if(UserManager.Instance.BattleWeekDataResult.hardChapter == (ulong)key)
			{
				m_battleWeekHardData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[key];
			}
		}
	}

	/// <summary>
	/// Any one matching restriction bars the card. Example: a restriction (1, 3) bars every card
	/// whose symbol is 3.
	/// </summary>
	private bool checkNotUseMonsterCard(ClientMonsterCard monsterCard, BattleWeekData weekData)
	{
		if(weekData == null) 
		{
			return false;
		}
		
		for ( int i = 0; i < weekData.restriction.Count; ++i )
		{
			if(weekData.restriction[i].Item1 == 1)	// 속성 제한 시
			{
				if(weekData.restriction[i].Item2 == monsterCard.Data.symbol)
				{
					return true;
				}
			}
			else if(weekData.restriction[i].Item1 == 2)	// 등급 제한 시
			{
				if(weekData.restriction[i].Item2 == monsterCard.Grade)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Applies or clears the restriction look on a slot; it returns true only for a non-null card
	/// that passes, and a null card leaves the slot untouched.
	/// </summary>
	private bool setWeekMonsterSlot(UIMonsterCardSlot slot, ClientMonsterCard card)
	{
		BattleWeekData weekData = new BattleWeekData();
		if(m_currentInventoryType == InventoryType.BattleweekEasy)
		{
			weekData = m_battleWeekEasyData;
		}
		else if (m_currentInventoryType == InventoryType.BattleweekHard)
		{
			weekData = m_battleWeekHardData;
		}

		bool returnValue = false;

		if(card != null)
		{
			if(checkNotUseMonsterCard(card, weekData) == true)
			{
				slot.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("static_donotselectmonstercard"), Color.red);
				slot.DisplayDescriptionObject(true);
				slot.SetGrayScale(true);
			}
			else
			{
				slot.DisplayDescriptionObject(false);
				slot.SetGrayScale(false);

				returnValue = true;
			}

		}

		return returnValue;
	}
	#endregion
	
	/// <summary>
	/// Builds a four-card recommendation: drops restricted cards in battle weeks, ranks by Power,
	/// takes the strongest card per symbol, and steps to weaker picks until the total fits the cost
	/// limit.
	/// </summary>
	public void OnClickMonsterCardRecommendDeck()
	{
		if (monsterDic.Count != 0)
			monsterDic.Clear();
		
		BattleWeekData curWeekData = null;
		
		if(m_isWeek == true)
		{
			curWeekData = m_currentInventoryType == InventoryType.BattleweekEasy ? m_battleWeekEasyData : m_battleWeekHardData;
		}
		
		List<ClientMonsterCard> listCard = new List<ClientMonsterCard>();
		
		foreach (ClientMonsterCard monsterCard in UserManager.Instance.UserMonsterCardBag.MonsterCards) 
		{
			if(m_isWeek == true)
			{
					if(checkNotUseMonsterCard(monsterCard, curWeekData))
						continue;
			}
			
			listCard.Add(monsterCard);
		}
		
		// Descending by Power, so index 0 of each bucket is the strongest card of that symbol.
		listCard.Sort(delegate(ClientMonsterCard card1, ClientMonsterCard card2) {
			return card2.Power.CompareTo(card1.Power);
		});
		
		// Buckets 1 to 4 are keyed by the card's symbol value.
		for (int i = 1; i < 5; ++i) 
		{
			monsterDic.Add(i, new List<ClientMonsterCard>());
		}
		
		foreach (ClientMonsterCard monsterCard in listCard) {
			monsterDic[monsterCard.Data.symbol].Add(monsterCard);
		}
		
		// indexCount[k] indexes bucket k+1, and for an empty bucket it indexes listCard instead
		// when filling position k+1.
		int[] indexCount = new int[4];
		
		int curCost = 0;
		
		// The condition only checks that the cost limit is positive; the loop ends through the
		// break statements.
		while(0 < LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost)
		{
			curCost = 0;
			// Each pass rebuilds the candidate deck from scratch using the current indexes.
			recommendDeck.Clear();

			if(monsterDic[1].Count > 0)
			{
				curCost += monsterDic[1][indexCount[0]].CardCost;
				recommendDeck.Add(1, monsterDic[1][indexCount[0]]);
			}
			
			if(monsterDic[2].Count > 0)
			{
				curCost += monsterDic[2][indexCount[1]].CardCost;
				recommendDeck.Add(2, monsterDic[2][indexCount[1]]);
			}
			
			if(monsterDic[3].Count > 0)
			{
				curCost += monsterDic[3][indexCount[2]].CardCost;
				recommendDeck.Add(3, monsterDic[3][indexCount[2]]);
			}
			
			if(monsterDic[4].Count > 0)
			{
				curCost += monsterDic[4][indexCount[3]].CardCost;
				recommendDeck.Add(4, monsterDic[4][indexCount[3]]);
			}
			
			
			// For each symbol with no cards, the position is filled from the overall ranking,
			// skipping any card whose DataId is already chosen.
			if(recommendDeck.Count < 4)
			{
				if( recommendDeck.ContainsKey(1) == false)
				{
					if(recommendDeck.Values.ToList().Find( card => card.DataId.Equals(listCard[indexCount[0]].DataId)) != null)
					{
						++indexCount[0];
						if(indexCount[0] >= listCard.Count)
						{
							break;
						}
						// continue restarts the whole pass with the advanced index, not only this
						// position.
						continue;
					}
					else
					{
						curCost += listCard[indexCount[0]].CardCost;
						recommendDeck.Add(1, listCard[indexCount[0]]);
						++indexCount[0];
					}
				}

				if( recommendDeck.ContainsKey(2) == false)
				{
					if(recommendDeck.Values.ToList().Find( card => card.DataId.Equals(listCard[indexCount[1]].DataId)) != null)
					{
						++indexCount[1];
						if(indexCount[1] >= listCard.Count)
						{
							break;
						}
						continue;
					}
					else
					{
						curCost += listCard[indexCount[1]].CardCost;
						recommendDeck.Add(2, listCard[indexCount[1]]);
						++indexCount[1];
					}
				}

				if( recommendDeck.ContainsKey(3) == false)
				{
					if(recommendDeck.Values.ToList().Find( card => card.DataId.Equals(listCard[indexCount[2]].DataId)) != null)
					{
						++indexCount[2];
						if(indexCount[2] >= listCard.Count)
						{
							break;
						}
						continue;
					}
					else
					{
						curCost += listCard[indexCount[2]].CardCost;
						recommendDeck.Add(3, listCard[indexCount[2]]);
						++indexCount[2];
					}
				}

				if( recommendDeck.ContainsKey(4) == false)
				{
					if(recommendDeck.Values.ToList().Find( card => card.DataId.Equals(listCard[indexCount[3]].DataId)) != null)
					{
						++indexCount[3];
						if(indexCount[3] >= listCard.Count)
						{
							break;
						}
						continue;
					}
					else
					{
						curCost += listCard[indexCount[3]].CardCost;
						recommendDeck.Add(4, listCard[indexCount[3]]);
						++indexCount[3];
					}
				}
			}
			
			// Over the limit, the indexes advance like an odometer from symbol 4 down: [0,0,0,0],
			// [0,0,0,1], … until bucket 4 runs out, then reset it to 0 and advance symbol 3, and
			// so on.
			if(curCost > LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost) {
				if(indexCount[3]+1 < monsterDic[4].Count)
				{
					++indexCount[3];
					continue;
				}
				
				indexCount[3] = 0;
				if(indexCount[2]+1 < monsterDic[3].Count)
				{
					++indexCount[2];
					continue;
				}
				
				indexCount[2] = 0;
				if(indexCount[1]+1 < monsterDic[2].Count)
				{
					++indexCount[1];
					continue;
				}
				
				indexCount[1] = 0;
				if(indexCount[0]+1 < monsterDic[1].Count)
				{
					++indexCount[0];
					continue;
				}
				
				// Every combination is used up without fitting, so the check below reports
				// failure.
				break;
			}
			
			// Succeeds on the first combination, in that order, with four cards and a cost within
			// the limit.
			if (recommendDeck.Count == 4 && !recommendDeck.ContainsValue(null) && curCost <= LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost)
				break;
		}
		
		if(recommendDeck.Count != 4 || recommendDeck.ContainsValue(null) == true || curCost > LogicDataManager.Instance.AccountDataStorage.AccountDataDict[UserManager.Instance.Level].card_cost )
		{
			UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughtrecommendcard"));
			return;
		}

		int deckNumber = getCurrentDeckNumber();
		
		// The equip runs as a coroutine so it can wait for the server; afterwards the inventory
		// selection is cleared and the screen redrawn.
		StartCoroutine(recommendDeckEquip(deckNumber, sortList(recommendDeck), () =>
						                                  {
			ResetInventoryList();
			
			Refresh();
		}));
	}
	
	/// <summary>
	/// Orders the cards with leader-skill cards first, by Power descending, then the rest by Power,
	/// so position 1 gets the strongest leader-skill card.
	/// </summary>
	private List<ClientMonsterCard> sortList(Dictionary<int, ClientMonsterCard> dic)
	{
		List<ClientMonsterCard> listCard = new List<ClientMonsterCard>(dic.Values);
		
		List<ClientMonsterCard> list = new List<ClientMonsterCard>();
		
		foreach (var item in listCard) 
		{
			if(item.skillLeader != null)
			{
				list.Add(item);
			}
		}
		
		listCard.RemoveAll(card => list.Contains(card));
		
		if(list.Count > 1)
		{
			list.Sort(delegate(ClientMonsterCard card1, ClientMonsterCard card2) {
				return card2.Power.CompareTo(card1.Power);
			});
		}
		
		// Three leader cards leave one other card, which the branch below would skip, so it is
		// appended here; every split of four cards yields four entries.
		if(list.Count == 3)
		{
			list.Add(listCard[0]);
		}
		
		if (listCard.Count > 1)
		{
			listCard.Sort(delegate(ClientMonsterCard card1, ClientMonsterCard card2) {
				return card2.Power.CompareTo(card1.Power);
			});
			
			foreach (var item in listCard) 
			{
				list.Add(item);
			}
			
		} 
		
		
		return list;
	}
	
	/// <summary>
	/// Shows a blocking indicator; PvP decks are only assigned locally, while other decks are sent
	/// and the coroutine waits a frame at a time for the callback.
	/// </summary>
	private IEnumerator recommendDeckEquip( int deckNumber, List<ClientMonsterCard> list, System.Action taskDone  )
	{
		UIIndicator.Display(true, true);

		List<ulong> cardIds = new List<ulong>();
		for(int i=0; i<list.Count; i++)
		{
			cardIds.Add(list[i] == null ? (ulong)0 : list[i].UniqueId);
		}

		if(isPvPDeck() == true)
		{
			for(int i=0; i<list.Count; i++)
			{
				// m_currentDeckMonsterCardList must have at least as many entries as the
				// recommendation, which is four.
				m_currentDeckMonsterCardList[i] = list[i];
			}
		}
		else
		{
			bool isEquip1 = false;
				UserManager.Instance.EquipMonsterCard(deckNumber, cardIds, (string error) =>
					                                                       {
					for(int i=0; i<list.Count; i++)
					{
						m_currentDeckMonsterCardList[i] = list[i];
					}
					isEquip1 = true;
				});
			

			// Polls once per frame; the callback sets the flag whatever the error string holds.
			while(isEquip1 == false)
				yield return null;
		}
		
		UIIndicator.Display(false, true);
		
		if(taskDone != null) {
			taskDone();
		}
		
		
		yield break;
	}
	
	/// <summary>
	/// OK reports true, which lets the caller close with empty slots.
	/// </summary>
	private void checkDeckEmpty(System.Action<bool> done)
	{
		PopupViewDelegate popup = new PopupViewDelegate();
		popup.ButtonClicked += (int index) =>
		{
			if(index == (int)PopupManager.MessageBoxButton.OKButton)
			{
				done(true);
			}
			else
			{
				done(false);
			}
		};

		UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_deckcountnotenough"), true, popup);
	}

	/// <summary>
	/// Marks symbols 1 to 4 as indices 0 to 3. Example: missing symbols 2 and 4 build their texts
	/// from "static_symbol2" and "static_symbol4" joined by "/".
	/// </summary>
	private void checkDeckSymbol(System.Action<bool> done)
	{
		List<bool> listCheck = new List<bool>() {false, false, false, false};

		for(int i=0; i< m_currentDeckMonsterCardList.Count; i++)
		{
			if(m_currentDeckMonsterCardList[i] == null)	continue;
			listCheck[(int)m_currentDeckMonsterCardList[i].Data.symbol - 1] = true;
		}

		if(listCheck.Contains(false) == true)
		{
			PopupViewDelegate popup = new PopupViewDelegate();
			popup.ButtonClicked += (int index) =>
			{
				if(index == (int)PopupManager.MessageBoxButton.OKButton)
				{
					done(true);
				}
				else
				{
					done(false);
				}
			};
			
			string temp = string.Empty;
			bool isFirst = true;

			for(int i=0; i<listCheck.Count; i++)
			{
				if(listCheck[i] == false)
				{
					if(isFirst == false)
						temp += "/";
						
					temp += LogicDataManager.Instance.StringBagStorage.GetString("static_symbol" + (i + 1));
					isFirst = false;
				}
			}

			string str = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_decksymbolempty"), temp); 

			UIManager.Instance.PopupController.DisplayAlertPopup(str, true, popup);
		}
		else
		{
			done(true);
			return;
		}
	}

	/// <summary>
	/// True only when the snapshot holds four DataIds and each is still in the bag's current deck.
	/// A snapshot of three (one empty slot) leaves listCheck[3] false, so it returns false.
	/// </summary>
	private bool sameDeckCheck()
	{
		List<bool> listCheck = new List<bool>() {false, false, false, false};
		
		for(int i=0; i<currentDeckIndex.Count; i++)
		{
			ClientMonsterCard card = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards().Find(x=>x != null && x.DataId == (ulong)currentDeckIndex[i]);
			
			if(card != null)
				listCheck[i] = true;
			else
				listCheck[i] = false;
		}
		
		
		if(listCheck.Contains(false) == false)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Warns once if any card's active skill, or the first card's leader skill, has its offence or
	/// defence PvP use value equal to 2; OK reports true so the caller saves.
	/// </summary>
	private void checkDeckDisableSkill(System.Action<bool> taskDone)
	{
		List<ClientMonsterCard> deck = m_currentDeckMonsterCardList;

		bool leader = false;
		bool active = false;
		for(int i=0; i<deck.Count; i++)
		{
			if ( deck[i] == null ) continue;

			active = deck[i].skillActive != null ? (m_currentInventoryType == InventoryType.PvP_Offence ? deck[i].skillActive.pvp_use_attack : deck[i].skillActive.pvp_use_defence) == 2 : false;

			// The leader skill is read only for position 1, the leader slot.
			if ( i == 0 )
				leader = deck[i].skillLeader != null ? (m_currentInventoryType == InventoryType.PvP_Offence ? deck[i].skillLeader.pvp_use_attack : deck[i].skillLeader.pvp_use_defence) == 2 : false;


			if ( active == true || leader == true )
			{
				PopupViewDelegate popup = new PopupViewDelegate();
				
				popup.ButtonClicked += (int buttonIndex) =>
				{
					taskDone(buttonIndex == (int)PopupManager.MessageBoxButton.OKButton);
				};

				
				UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_deckpvpskill"), true, popup);
				return;
			}
		}

		taskDone(true);
	}

	/// <summary>
	/// Any null entry counts as empty, so a PvP deck can be saved without a prompt only when every
	/// position is filled.
	/// </summary>
	private bool checkEmptySlotOnPvPDeck()
	{
		for(int i=0, max = m_currentDeckMonsterCardList.Count; i<max; i++)
		{
			if ( m_currentDeckMonsterCardList[i] == null ) return true;
		}

		return false;
	}

	/// <summary>
	/// Scratch buckets for OnClickMonsterCardRecommendDeck, cleared at the start of each call.
	/// </summary>
	Dictionary<int, List<ClientMonsterCard>> monsterDic = new Dictionary<int, List<ClientMonsterCard>>();

	/// <summary>
	/// Candidate deck keyed by position 1 to 4, rebuilt on each pass of the recommendation loop.
	/// </summary>
	Dictionary<int, ClientMonsterCard> recommendDeck = new Dictionary<int, ClientMonsterCard>();




}
