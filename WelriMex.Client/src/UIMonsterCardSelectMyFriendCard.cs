/*
 * Shows the monster card currently used as the user's profile card next to a scrollable list of
 * the user's other monster cards, and lets the user pick one of them to view in a second detail
 * panel. Refresh fills the profile panel, clears the slot borders, then re-applies the current
 * sort, which is what rebuilds the list. A rebuild filters out the profile card, sorts the rest,
 * binds them to slots returned by the delegate from SetFuncForGetMonsterCardSlotList, and silently
 * reselects the previously picked card. SetFuncForGetMonsterCardSlotList must be called before the
 * first Refresh, and Initialize restores the sort saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PelbeLor.Library;

public class UIMonsterCardSelectMyFriendCard : MonoBehaviour
{
    /// <summary>
    /// The integer values are saved in PlayerPrefs and arrive from the sorting buttons as indices,
    /// so reordering members changes what saved values and button indices mean. Count has no case
    /// in the sort switch, so choosing it leaves the cards in the bag's order.
    /// </summary>
    public enum SortingType
    {
        Grade = 0,
        Level,
        Symbol,
        Date,
        Attack,
        Defence,
        Health,
        Count,
    }

	[SerializeField] UIMonsterCardSlot m_currentDeckSelectedMonsterCardSlot;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardName;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardNameShadow;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardAttackPower;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardAttackPowerShadow;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardDefencePower;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardDefencePowerShadow;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardHealth;
	[SerializeField] Text m_textCurrentDeckSelectedMonsterCardHealthShadow;

	[SerializeField] GameObject m_objectNoneBackground;
	[SerializeField] GameObject m_objectSelectedBackground;

	[SerializeField] ScrollRect m_scrollRect;

	/// <summary>
	/// Position in m_inventoryMonsterCardSlots of the slot picked last;
	/// CurrentSelectedInventoryMonsterCard reads through it.
	/// </summary>
	int m_currentSelectedInventoryMonsterSlotIndex;
	/// <summary>
	/// The card picked last, kept across rebuilds so it can be found again after a sort moves it;
	/// ResetView clears it.
	/// </summary>
	ClientMonsterCard m_currentSelectedInventoryMonsterCard;

	/// <summary>
	/// Given the number of cards to show, returns the slots to fill.
	/// </summary>
	System.Func<int, List<UIMonsterCardSlot>> m_getMonsterCardSlotList;
	List<UIMonsterCardSlot> m_inventoryMonsterCardSlots;
	/// <summary>
	/// Set just before a reselection done by code, so the handler skips its click sound once.
	/// </summary>
	bool m_ignoreSelectionSound;
    
	[SerializeField] UIMonsterCardSlot m_inventorySelectedMonsterCardSlot;
	[SerializeField] Text m_textInventorySelectedMonsterCardName;
	[SerializeField] Text m_textInventorySelectedMonsterCardNameShadow;
	[SerializeField] Text m_textInventorySelectedMonsterCardAttackPower;
	[SerializeField] Text m_textInventorySelectedMonsterCardAttackPowerShadow;
	[SerializeField] Text m_textInventorySelectedMonsterCardDefencePower;
	[SerializeField] Text m_textInventorySelectedMonsterCardDefencePowerShadow;
	[SerializeField] Text m_textInventorySelectedMonsterCardHealth;
	[SerializeField] Text m_textInventorySelectedMonsterCardHealthShadow;

	[SerializeField] GameObject m_sortingListObject;
	[SerializeField] Text m_textCurrentSortingType;
    [SerializeField] Text m_textCurrentSortingTypeShadow;
	[SerializeField] UIMonsterCardDeckSortingUI m_sortingUI;

	/// <summary>
	/// Starts at Date, but Initialize replaces it with the saved value, or with Grade when nothing
	/// was saved.
	/// </summary>
	SortingType m_currentSortingType = SortingType.Date;

	public void Initialize()
	{
        loadCurrentSortingType();
	}

	/// <summary>
	/// When shown with refresh true, the earlier pick is forgotten and the list opens with nothing
	/// selected; with refresh false, the earlier card is reselected after the rebuild.
	/// </summary>
	public void Display(bool display, bool refresh)
	{
		gameObject.SetActive(display);
		if (display)
		{
			if (refresh)
			{
				ResetView();
			}
			Refresh();
		}
	}

	public void ResetView()
	{
		m_currentSelectedInventoryMonsterSlotIndex = 0;
		m_currentSelectedInventoryMonsterCard = null;
	}

	public void Refresh()
	{
		// The profile card id is looked up in the bag; a card that is not found is handled by the
		// blank branch below.
		setCurrentDeckSelectedMonsterCardInformation(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCard(TMonoSingleton<UserManager>.Instance.UserProperty.profileMonsterCardId));
		disableAllInventoryMonsterCardSlotEnableBorder();
        // Applying the unchanged sort type is how the list gets rebuilt, and it saves the type
        // again.
        changeSortingType(m_currentSortingType);
	}

	void setCurrentDeckSelectedMonsterCardInformation(ClientMonsterCard monsterCard)
	{
		m_currentDeckSelectedMonsterCardSlot.SetMonsterCard(monsterCard);
		m_currentDeckSelectedMonsterCardSlot.SetSelectSlotEvent(0, null);

		if (monsterCard != null)
		{
			var cardName = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
			setCurrentDeckSelectedMonsterCardName(cardName);
			setCurrentDeckSelectedMonsterCardAttackPower((int)monsterCard.Attack);
			setCurrentDeckSelectedMonsterCardDefencePower((int)monsterCard.Defence);
			setCurrentDeckSelectedMonsterCardHealth((int)monsterCard.Health);
		}
		else
		{
			setEmptyCurrentDeckSelectedMonsterCard();
		}
	}

	void setCurrentDeckSelectedMonsterCardName(string name)
	{
		// Main and shadow texts are assigned in one statement so the two never show different
		// strings.
		m_textCurrentDeckSelectedMonsterCardName.text = m_textCurrentDeckSelectedMonsterCardNameShadow.text = name;
	}

	void setCurrentDeckSelectedMonsterCardAttackPower(int attackPower)
	{
		m_textCurrentDeckSelectedMonsterCardAttackPower.text = m_textCurrentDeckSelectedMonsterCardAttackPowerShadow.text = attackPower.ToString();
	}

	void setCurrentDeckSelectedMonsterCardDefencePower(int defencePower)
	{
		m_textCurrentDeckSelectedMonsterCardDefencePower.text = m_textCurrentDeckSelectedMonsterCardDefencePowerShadow.text = defencePower.ToString();
	}

	void setCurrentDeckSelectedMonsterCardHealth(int health)
	{
		m_textCurrentDeckSelectedMonsterCardHealth.text = m_textCurrentDeckSelectedMonsterCardHealthShadow.text = health.ToString();
	}

	/// <summary>
	/// Used when the profile card id matches no card in the bag: empty name and zero stats.
	/// </summary>
	void setEmptyCurrentDeckSelectedMonsterCard()
	{
		setCurrentDeckSelectedMonsterCardName(string.Empty);
		setCurrentDeckSelectedMonsterCardAttackPower(0);
		setCurrentDeckSelectedMonsterCardDefencePower(0);
		setCurrentDeckSelectedMonsterCardHealth(0);
	}

	public void OnClickCurrentDeckSelectedMonsterCardInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		UIMonsterCard uiMonsterCard = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCard) as UIMonsterCard;
		// The card is handed to the shared monster card UI before Open, so the detail view is set
		// up before the window appears.
		uiMonsterCard.SetDetailInformationView(m_currentDeckSelectedMonsterCardSlot.GetCurrentMonsterCard());
		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCard, UIDisplayCallValue.UIMonsterCardMaterialSelectTopDefault, false);
	}

	/// <summary>
	/// true swaps the empty placeholder background for the detail panel; false shows the
	/// placeholder again.
	/// </summary>
	void displayInventoryMonsterCardInformationView(bool display)
	{
		m_objectNoneBackground.SetActive(!display);
		m_objectSelectedBackground.SetActive(display);
	}

	/// <summary>
	/// Reads whatever the slot at the stored index holds, not
	/// m_currentSelectedInventoryMonsterCard.
	/// </summary>
	public ClientMonsterCard CurrentSelectedInventoryMonsterCard { get { return m_inventoryMonsterCardSlots[m_currentSelectedInventoryMonsterSlotIndex].GetCurrentMonsterCard(); } }

	public void SetFuncForGetMonsterCardSlotList(System.Func<int, List<UIMonsterCardSlot>> getMonsterCardSlotList)
	{
		m_getMonsterCardSlotList = getMonsterCardSlotList;
	}

    /// <summary>
    /// Rebuilds the list from the bag on each call. For example, with five cards where one is the
    /// profile card, four are sorted and the delegate is asked for four slots. Slot i shows sorted
    /// card i, so the delegate must not return more slots than it was asked for.
    /// </summary>
    void setInventoryMonsterCardList()
	{
        // 현재 장착중인 몬스터 카드는 빼준다.
		ulong currentSelectedMonsterCardId = TMonoSingleton<UserManager>.Instance.UserProperty.profileMonsterCardId;
		var monsterCardList = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll((monstercard) =>
		{
			return monstercard.UniqueId != currentSelectedMonsterCardId;
		});

		// The sort happens in place; the returned list is the same filtered list.
		List<ClientMonsterCard> sortedMonsterCardList = getSortByCurrentSortingType(monsterCardList);

		m_inventoryMonsterCardSlots = m_getMonsterCardSlotList(sortedMonsterCardList.Count);
		for (var i = 0; i < m_inventoryMonsterCardSlots.Count; ++i)
		{
			m_inventoryMonsterCardSlots[i].name = string.Format("UIMonsterCardMyFriendCard{0}", i);
			m_inventoryMonsterCardSlots[i].SetMonsterCard(sortedMonsterCardList[i]);
			m_inventoryMonsterCardSlots[i].SetSelectSlotEvent(i, onSelectMonsterCardSlotOnInventory);
			m_inventoryMonsterCardSlots[i].DisplayDescriptionObject(false);
			m_inventoryMonsterCardSlots[i].SetGrayScale(false);

			// Slots that are not yet children of the scroll content are moved under it.
			if (m_inventoryMonsterCardSlots[i].transform.parent.gameObject != m_scrollRect.content.gameObject)
			{
				m_inventoryMonsterCardSlots[i].gameObject.SetParent(m_scrollRect.content, false);
			}
            m_inventoryMonsterCardSlots[i].DisplayEnableBorder( false );
		}

		// The detail panel starts hidden and comes back only if the earlier pick is found below.
		displayInventoryMonsterCardInformationView(false);
		// Matching uses ClientMonsterCard.IsEqual rather than the index, because the sort may have
		// moved the card. If the card is no longer in the filtered list, nothing ends up selected.
		if (m_currentSelectedInventoryMonsterCard != null)
		{
			for (var i = 0; i < m_inventoryMonsterCardSlots.Count; ++i)
			{
                var inventoryMonsterCard = m_inventoryMonsterCardSlots[ i ].GetCurrentMonsterCard();
                if ( !ClientMonsterCard.IsEqual(inventoryMonsterCard, m_currentSelectedInventoryMonsterCard) )
                {
                    continue;
                }

                // Set before OnSelectSlot so that, when this selection reaches
                // onSelectMonsterCardSlotOnInventory, no sound plays for a reselection the user
                // did not make.
                m_ignoreSelectionSound = true;
                m_inventoryMonsterCardSlots[ i ].OnSelectSlot();
                break;
			}
		}
	}

	/// <summary>
	/// Registered on each list slot together with its index. It plays a sound unless that is
	/// suppressed, records the index and card, fills and shows the detail panel, and moves the
	/// border to this slot.
	/// </summary>
	void onSelectMonsterCardSlotOnInventory(int index, ClientMonsterCard monsterCard)
	{
		if (!m_ignoreSelectionSound)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(
				DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect),
				null
				);
		}
		// Cleared on every call, so the suppression covers a single selection only.
		m_ignoreSelectionSound = false;

		m_currentSelectedInventoryMonsterSlotIndex = index;
        m_currentSelectedInventoryMonsterCard = monsterCard;
		setInventorySelectedMonsterCardInformation(monsterCard);
		displayInventoryMonsterCardInformationView(true);
        setInventoryMonsterCardSlotEnableBorder( index );
	}

    /// <summary>
    /// Lights the border of the slot at enableIndex and turns off all the others; an index outside
    /// the list turns every border off.
    /// </summary>
    void setInventoryMonsterCardSlotEnableBorder( int enableIndex )
    {
        if ( m_inventoryMonsterCardSlots != null )
        {
            for ( var i = 0; i < m_inventoryMonsterCardSlots.Count; ++i )
            {
                m_inventoryMonsterCardSlots[ i ].DisplayEnableBorder( enableIndex == i );
            }
        }
    }

    void disableAllInventoryMonsterCardSlotEnableBorder()
    {
        // The slot list stays null until the first rebuild, and Refresh calls this before that
        // rebuild happens.
        if ( m_inventoryMonsterCardSlots != null )
        {
            for ( var i = 0; i < m_inventoryMonsterCardSlots.Count; ++i )
            {
                m_inventoryMonsterCardSlots[ i ].DisplayEnableBorder( false );
            }
        }
    }

	void setInventorySelectedMonsterCardInformation(ClientMonsterCard monsterCard)
	{
		m_inventorySelectedMonsterCardSlot.SetMonsterCard(monsterCard);
		m_inventorySelectedMonsterCardSlot.SetSelectSlotEvent(0, null);

        var cardName = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
        setInventorySelectedMonsterCardName(cardName);
		setInventorySelectedMonsterCardAttackPower((int)monsterCard.Attack);
		setInventorySelectedMonsterCardDefencePower((int)monsterCard.Defence);
		setInventorySelectedMonsterCardHealth((int)monsterCard.Health);
	}

	void setInventorySelectedMonsterCardName(string name)
	{
        m_textInventorySelectedMonsterCardName.text = m_textInventorySelectedMonsterCardNameShadow.text = name;
	}

	void setInventorySelectedMonsterCardAttackPower(int attackPower)
	{
		m_textInventorySelectedMonsterCardAttackPower.text = m_textInventorySelectedMonsterCardAttackPowerShadow.text = attackPower.ToString();
	}

	void setInventorySelectedMonsterCardDefencePower(int defencePower)
	{
		m_textInventorySelectedMonsterCardDefencePower.text = m_textInventorySelectedMonsterCardDefencePowerShadow.text = defencePower.ToString();
	}

	void setInventorySelectedMonsterCardHealth(int health)
	{
		m_textInventorySelectedMonsterCardHealth.text = m_textInventorySelectedMonsterCardHealthShadow.text = health.ToString();
	}

	public void OnClickInventorySelectedMonsterCardInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		UIMonsterCard uiMonsterCard = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCard) as UIMonsterCard;
		// Shows the card currently in the slot at the stored index.
		uiMonsterCard.SetDetailInformationView(CurrentSelectedInventoryMonsterCard);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCard, UIDisplayCallValue.UIMonsterCardMaterialSelectTopDefault, false);
	}

	List<ClientMonsterCard> getSortByCurrentSortingType(List<ClientMonsterCard> monsterCardList)
	{
		// Each case sorts in place using a comparison from ClientMonsterCard.
		switch (m_currentSortingType)
		{
			case SortingType.Grade:     monsterCardList.Sort(ClientMonsterCard.SortByGrade);     break;
			case SortingType.Level:     monsterCardList.Sort(ClientMonsterCard.SortByLevel);     break;
			case SortingType.Symbol:    monsterCardList.Sort(ClientMonsterCard.SortBySymbol);    break;
			case SortingType.Date:      monsterCardList.Sort(ClientMonsterCard.SortByDate);      break;
			case SortingType.Attack:    monsterCardList.Sort(ClientMonsterCard.SortByAttack);    break;
			case SortingType.Defence:   monsterCardList.Sort(ClientMonsterCard.SortByDefence);   break;
			case SortingType.Health:    monsterCardList.Sort(ClientMonsterCard.SortByHealth);    break;
		}
		return monsterCardList;
	}

    /// <summary>
    /// The single path for applying a sort. The rebuild at the end reads m_currentSortingType, so
    /// that field has to be set first.
    /// </summary>
    void changeSortingType(SortingType type)
    {
        m_currentSortingType = type;
        setCurrentSortingTypeText(type);
        saveCurrentSortingType();
        m_sortingUI.SetButtonBackground((int)type);
        setInventoryMonsterCardList();
    }

    void setCurrentSortingTypeText(SortingType type)
    {
		// The label key comes from the lowercased member name; for example, Attack looks up
		// static_sorting_attack.
		var typeName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_sorting_{0}", type.ToString().ToLower()));
        m_textCurrentSortingType.text = m_textCurrentSortingTypeShadow.text = typeName;
    }

	public void OnClickSortingButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		m_sortingListObject.SetActive(true);
	}

	public void OnClickSortingTypeButton(int sortTypeIndex)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

        // The index is cast without a range check, so it must be a SortingType value; for example,
        // 4 selects Attack.
        changeSortingType((SortingType)sortTypeIndex);
		m_sortingListObject.SetActive(false);
	}

	public void OnClickDisableSortingModeButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		m_sortingListObject.SetActive(false);
	}

    void loadCurrentSortingType()
    {
        // Grade is used only when this key has never been saved.
        m_currentSortingType = (SortingType)PlayerPrefs.GetInt("monstercardmyfriendcardsortingtype", (int)SortingType.Grade);
    }

    void saveCurrentSortingType()
    {
        PlayerPrefs.SetInt("monstercardmyfriendcardsortingtype", (int)m_currentSortingType);
    }
}
