/*
 * Lists all the user's monster cards in a recycling vertical scroll view and lets the user mark up
 * to ten of them for sale, showing the selected count and the total sell price. UpdateCell fills
 * each cell on demand from m_monsterCardList and grays out, without a handler, the cards that
 * CommonDCUILogic reports as unusable. Tapping a card toggles it in m_selectedMonsterCards.
 * Confirming opens a popup, and only its button 1 sends the sale; on success the list reloads and
 * the deck UI's inventory is reset, and on failure an alert shows the error.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMonsterCardSellView : UIBase 
{
	[SerializeField] LoopVerticalScrollRect m_scrollRect;
	List<ClientMonsterCard> m_selectedMonsterCards;

	List<ClientMonsterCard> m_monsterCardList;
	List<ClientMonsterCard> m_currentDeckMonsterCardList;
	
	[SerializeField] Text m_textPrice;
	[SerializeField] Text m_textCount;
	[SerializeField] Text m_textCountShadow;

	/// <summary>
	/// The selection limit, also shown as the denominator of the count text, as in 3/10.
	/// </summary>
	int m_maxCanSelectedCount = 10;


    // Called by UI Manager on Initialize
	public override void Initialize()
	{
		m_isInitialized = true;
		// The scroll view calls UpdateCell with a cell and an index whenever a cell needs content.
		m_scrollRect.SetUpdateCellEvent(UpdateCell);
	}

	public override void Dispose()
	{
	}

	public override void Open()
	{
		checkInitialize();
		// Every open starts with an empty selection and reloads the cards from the bag.
		SetMonsterCardList();
	}

	public override void Close()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		gameObject.SetActive(false);

		SendClosedEvent ();
	}

	public override UIType GetUIType()
	{
		return UIType.kSellMonsterCard;
	}



	void refillScrollView()
	{
		// Refill rebuilds the cells from the start item, while refresh only redraws the current
		// cells, which is enough after a change in selection.
		m_scrollRect.RefillCells(m_scrollRect.itemTypeStart);
	}

	void refreshScrollView()
	{
		m_scrollRect.RefreshCells();
	}

	/// <summary>
	/// totalCount is the larger of the slot capacity and the card count; for example, 30 slots with
	/// 12 cards gives 30 cells, of which 18 are hidden as empty cells by UpdateCell.
	/// </summary>
	public void SetMonsterCardList(bool checkRefillRquired = true)
	{
		if (m_selectedMonsterCards == null)
		{
			m_selectedMonsterCards = new List<ClientMonsterCard>();
		}
		else
		{
			m_selectedMonsterCards.Clear();
		}

		m_monsterCardList = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards;

		// Cards that sit in any deck are passed to IsDisableMaterialCard so UpdateCell can block
		// them.
		m_currentDeckMonsterCardList = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();

		m_scrollRect.totalCount = Mathf.Max(TMonoSingleton<UserManager>.Instance.UserProperty.monsterCardSlot, m_monsterCardList.Count);

		if (checkRefillRquired)
		{
			refillScrollView();
		}
		else
		{
			refreshScrollView();
		}
		setSelectedMonsterCardCount(m_selectedMonsterCards.Count, m_maxCanSelectedCount);
		updatePrice();
	}

	/// <summary>
	/// A selected card is removed. A new card is added only below the limit; otherwise a message
	/// shows and nothing redraws. With 10 cards selected, tapping an 11th shows the message, but
	/// tapping one of the 10 still removes it.
	/// </summary>
	void onSelectMaterialMonsterCardSlot(int index, ClientMonsterCard monsterCard)
	{
		if (m_selectedMonsterCards.Contains(monsterCard))
		{
			m_selectedMonsterCards.Remove(monsterCard);
		}
		else
		{
			if (m_selectedMonsterCards.Count >= m_maxCanSelectedCount)
			{
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotselectionmore")
					);
				return;
			}
			m_selectedMonsterCards.Add(monsterCard);
		}
		refreshScrollView();
		setSelectedMonsterCardCount(m_selectedMonsterCards.Count, m_maxCanSelectedCount);
		updatePrice();
	}


	/// <summary>
	/// Cells are reused for different indices, so both branches reset the slot's event and
	/// description object.
	/// </summary>
	void UpdateCell(GameObject cellObject, int index)
	{
		UIMonsterCardSlot uiMonsterCardSlot = cellObject.GetComponent<UIMonsterCardSlot>();
		if (index < m_monsterCardList.Count)
		{
			uiMonsterCardSlot.name = string.Format("UIMonsterCardSelectMaterialCardView{0}", index);
			uiMonsterCardSlot.SetMonsterCard(m_monsterCardList[index]);
			string displayText;
			Color displayTextColor;
			// A blocked card gets no handler, so it cannot be selected; the out values supply the
			// reason text and its color.
			if (CommonDCUILogic.IsDisableMaterialCard(m_currentDeckMonsterCardList, m_monsterCardList[index], out displayText, out displayTextColor))
			{
				uiMonsterCardSlot.SetSelectSlotEvent(index, null);
				uiMonsterCardSlot.DisplayDescriptionObject(true);
				uiMonsterCardSlot.SetGrayScale(true);
				uiMonsterCardSlot.SetDescription(displayText, displayTextColor);
			}
			else
			{
				uiMonsterCardSlot.SetSelectSlotEvent(index, onSelectMaterialMonsterCardSlot);
				uiMonsterCardSlot.DisplayDescriptionObject(false);
				uiMonsterCardSlot.SetGrayScale(false);
			}
			uiMonsterCardSlot.gameObject.SetActive(true);
			// The border follows membership in m_selectedMonsterCards, which is why refreshing
			// after each toggle redraws the selection.
			uiMonsterCardSlot.DisplayEnableBorder(m_selectedMonsterCards.Contains(uiMonsterCardSlot.GetCurrentMonsterCard()));
		}
		else
		{
			uiMonsterCardSlot.SetMonsterCard(null);
			uiMonsterCardSlot.SetSelectSlotEvent(index, null);
			uiMonsterCardSlot.DisplayDescriptionObject(false);
			uiMonsterCardSlot.gameObject.SetActive(false);
		}
	}

	void setSelectedMonsterCardCount(int current, int max)
	{
		var text = string.Format("{0}/{1}", current, max);
		m_textCount.text = m_textCountShadow.text = text;
	}

	void updatePrice()
	{
		int price = 0;
		for (int i = 0; i < m_selectedMonsterCards.Count; i++)
		{
			price += m_selectedMonsterCards[i].GradeData.sell_price;
		}
		// n0 adds group separators and no decimals; for example, 12500 shows as 12,500 under an
		// English culture.
		m_textPrice.text = price.ToString("n0");
	}

	[SerializeField]
	public void OnClickSellMonsterCardOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(
			DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton),
			null
			);

		if (m_selectedMonsterCards.Count <= 0)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_sellmonstercardlistdescription")
			);
			return;
		}

		int totalGetPrice = 0;
		for (int i = 0; i < m_selectedMonsterCards.Count; i++)
		{
			totalGetPrice += m_selectedMonsterCards[i].GradeData.sell_price;
		}
		PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
		popupViewDelegate.ButtonClicked += (index) =>
		{
			// Only button index 1 sends the sale; any other index does nothing here.
			if (index == 1)
			{
				TMonoSingleton<UserManager>.Instance.SellMonsterCard(m_selectedMonsterCards, error =>
					{
						if (string.IsNullOrEmpty(error))
						{
							// Reloading clears the selection and refills the view, and the deck
							// UI's inventory list is reset as well.
							SetMonsterCardList();

							UIMonsterCardDeck monsterCardDeck = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck;
							monsterCardDeck.ResetInventoryList();
						}
						else
						{
							TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("Sell monstercard failed...\n(타입: {0})", error));
						}
					});
			}
		};

		TMonoSingleton<UIManager>.Instance.PopupController.DisplaySellMonsterCardListPopup(m_selectedMonsterCards, popupViewDelegate);
	}
}
