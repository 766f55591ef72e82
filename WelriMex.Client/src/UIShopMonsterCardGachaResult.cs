/*
 * Runs the card-reveal screen shown after a store summon or a mail pickup. SetResult fills the
 * card slots from the monster-card and equipment lists, sets up the retry button and plays an
 * intro clip named after the total item count. IntroAnimationCompleted then shows the in-progress
 * UI or opens the first card. The player taps cards to flip them; once every active card is open,
 * the end UI and the back key are enabled. Closing or retrying plays the matching end clip.
 * EndAnimationCompleted either shows the stored retry result or closes the view, and m_isAnimating
 * blocks card taps while a clip plays.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using WelriMex;
using WelriMex.Data;
using WelriMex.Logic;

public class UIShopMonsterCardGachaResult : UIBase
{
	//	Members

	public enum ResultType
	{
		kInvalid = 0,
		kGacha = 1,
		kMail = 2
	}

	/// <summary>
	/// Decides the branch taken in IntroAnimationCompleted and OnClickCloseButton. kGacha shows the
	/// in-progress UI and ends with a count-based clip. Any other type opens the first card at
	/// once, and kMail always ends with "UI_Card_1End".
	/// </summary>
	private UIShopMonsterCardGachaResult.ResultType		m_currentResultType;

	[SerializeField]
	private GameObject 									m_objectIngUI;
	[SerializeField]
	private GameObject									m_objectEndUI;

	[SerializeField]
	private List<UIShopMonsterCardGachaCard> 			m_cards;
	[SerializeField]
	private Animator 									m_animator;
	[SerializeField]
	private UIShopMonsterCardGachaInformationView 		m_informationView;

	private List<MonsterCardInfo> 						m_resultMonsterCardInfos;
	private List<EquipmentInfo>							m_resultEquipmentInfos;

	/// <summary>
	/// Set by PlayAnimation and cleared only by IntroAnimationCompleted or EndAnimationCompleted;
	/// while it is true, onSelectCard ignores every tap.
	/// </summary>
	private bool 										m_isAnimating;
	/// <summary>
	/// Read only by OnClickSkipAction, so the intro can be sped up but a later clip cannot.
	/// </summary>
	private bool 										m_isItroAnimationCompleted;

    /// <summary>
    /// Becomes true once every card is revealed (or right after a non-gacha intro); OnBackPressed
    /// clears it when it starts the end clip, so the back key triggers that clip only once.
    /// </summary>
    private bool                                        m_useEscKey;

    private StoreSummonInfo                             m_storeSummonInfo;
    private StoreSummonStockInfo                        m_storeSummonStockInfo;
    private bool                                        m_isFree;

    [SerializeField]
    private GameObject                                  m_objectRetryCurrencyButton;
    [SerializeField]
    private PurchaseButton                              m_purchaseButton;
    [SerializeField]
    private Sprite                                      m_spriteGold;
    [SerializeField]
    private Sprite                                      m_spriteCash;

    /// <summary>
    /// Holds a successful retry summon until the end clip finishes; EndAnimationCompleted checks it
    /// to decide between showing the new result and closing.
    /// </summary>
    private RewardResultInfo                            m_retryResult;

	//	Functions

	// UIBase
	public override void Initialize()
	{
		m_isInitialized = true;
	}

	public override void Dispose()
	{
	}

	public override void Open()
	{
		checkInitialize();
		gameObject.SetActive(true);
	}

	public override void Display( int type = (int)UIType.kInvalid )
	{
		base.Display(type);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
		SendClosedEvent();
	}

    public override bool OnBackPressed()
    {
		// The information view is checked first so the back key closes it before anything else.
		if(m_informationView.gameObject.activeSelf)
		{
			m_informationView.OnClickOkayButton();
			return true;
		}

		// While the view is visible the back key is always consumed, even when m_useEscKey is
		// false, so it does nothing during the reveal; only a hidden view reaches the base
		// handler.
		if(gameObject.activeSelf)
		{
            if(m_useEscKey)
            {
                m_useEscKey = false;
				m_objectEndUI.SetActive(false);
				PlayAnimation(string.Format("UI_Card_{0}End", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));
            }
			return true;
		}
		return base.OnBackPressed();
    }

	public override UIType GetUIType()
	{
		return UIType.kGachaResultView;
	}

	/// <summary>
	/// Stores the summon and stock info for a later retry. Null lists become empty ones, so the
	/// counts used below are never null. For example, 3 monster cards and 2 equipment items play
	/// "UI_Card_5Intro".
	/// </summary>
	public void SetResult( RewardResultInfo rewardResultInfo, StoreSummonInfo storeSummonInfo, StoreSummonStockInfo storeSummonStockInfo, bool isFree )
	{
        m_currentResultType = UIShopMonsterCardGachaResult.ResultType.kGacha;

        m_useEscKey = false;
        
		m_storeSummonInfo = storeSummonInfo;
		m_storeSummonStockInfo = storeSummonStockInfo;
		m_isFree = isFree;

		m_resultMonsterCardInfos = (rewardResultInfo.monsterCardList == null) ? new List<MonsterCardInfo>() : rewardResultInfo.monsterCardList;
		m_resultEquipmentInfos = (rewardResultInfo.equipmentList == null) ? new List<EquipmentInfo>() : rewardResultInfo.equipmentList; 

		setCards();
		setUIs();

		// Both panels stay hidden until IntroAnimationCompleted decides which one to show.
		m_objectIngUI.SetActive(false);
		m_objectEndUI.SetActive(false);

		gameObject.SetActive(true);

		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_active_drain));

		m_isItroAnimationCompleted = false;
		PlayAnimation(string.Format("UI_Card_{0}Intro", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));
	}

	/// <summary>
	/// Restarts the state on layer 0 from normalized time 0 and resets speed to 1, which undoes any
	/// 3x skip from an earlier clip.
	/// </summary>
	private void PlayAnimation( string stateName )
	{
		m_isAnimating = true;
		m_animator.Play(stateName, 0, 0.0f);
		m_animator.speed = 1f;
	}

	/// <summary>
	/// Each slot gets a monster card when no equipment results remain or on an even roll out of
	/// 0..9, about half the time; otherwise, or once monster cards run out, it takes equipment.
	/// Slots left over after both lists are used keep whatever they showed before.
	/// </summary>
	private void setCards()
	{
		int equipmentCount = 0;
		int monsterCardCount = 0;

		// Worked case with 2 monster cards, 1 equipment item and 3 slots: slot 0 rolls 7 (odd) and
		// takes the equipment. Equipment is now used up, so slots 1 and 2 take the two monster
		// cards whatever they roll.
		for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
		{
			int rand = UnityEngine.Random.Range(0, 10);
			if(equipmentCount >= m_resultEquipmentInfos.Count
			|| rand % 2 == 0)
			{
				if(monsterCardCount < m_resultMonsterCardInfos.Count)
				{
					m_cards[cardCount].SetMonsterCard(m_resultMonsterCardInfos[monsterCardCount], onSelectCard);
					m_cards[cardCount].Display(true);

					++monsterCardCount;

					continue;
				}
			}

			if(equipmentCount < m_resultEquipmentInfos.Count)
			{
				m_cards[cardCount].SetEquipment(m_resultEquipmentInfos[equipmentCount], onSelectCard);
				m_cards[cardCount].Display(true);

				++equipmentCount;
			}
		}
	}

	private void onSelectCard( UIShopMonsterCardGachaCard card )
	{
		// A tap on an already opened card shows its details; a tap on a closed card flips it.
		if(false == m_isAnimating)
		{
			if(card.m_isOpened)
			{
				PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

				// Monster cards open the information view, and equipment cards toggle their own
				// description instead.
				if(null != card.GetMonsterCardInfo())
				{
					m_informationView.gameObject.SetActive(true);
					m_informationView.SetMonsterCardInfo(card.GetMonsterCardInfo());
				}
				else
				{
					UIShopMonsterCardGachaCardUIForEquipment uiEquipment = card.GetEnableEquipmentCard();
					if(null != uiEquipment)
						uiEquipment.OnOffDescription();
				}
			}
			else
			{
				PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_card_reverse));

				card.Open();
			}

			// Checked after every accepted tap. Inactive slots are skipped, so leftover slots
			// never keep the end UI hidden.
			if(true == checkIsAllOpened())
			{
				m_objectIngUI.SetActive(false);
				m_objectEndUI.SetActive(true);

                m_useEscKey = true;
			}
		}
	}

    private void setUIs()
    {
        if(m_isFree)
        {
            disableRetryButton();
        }
        else
        {
            enableRetryButton(m_storeSummonStockInfo);
        }
    }

	/// <summary>
	/// Returns true when no card is active, because only active, unopened cards can make it false.
	/// </summary>
	private bool checkIsAllOpened()
	{
		for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
		{
			if(m_cards[cardCount].gameObject.activeSelf == true && m_cards[cardCount].m_isOpened == false)
				return false;
		}

		return true;
	}

	// Event
	public void OnClickCloseButton()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Equipment descriptions are hidden before the end clip so none stays visible over it.
		m_objectEndUI.SetActive(false);

		for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
		{
			UIShopMonsterCardGachaCardUIForEquipment uiEquipment = m_cards[cardCount].GetEnableEquipmentCard();
			if(null != uiEquipment)
				uiEquipment.DisplayDescription(false);
		}

        if(m_currentResultType == UIShopMonsterCardGachaResult.ResultType.kGacha)
        {
            PlayAnimation(string.Format("UI_Card_{0}End", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));
        }
        else if(m_currentResultType == UIShopMonsterCardGachaResult.ResultType.kMail)
        {
            PlayAnimation("UI_Card_1End");
        }
	}

	/// <summary>
	/// The in-progress UI is hidden at once so it cannot be pressed again while the coroutine flips
	/// cards.
	/// </summary>
	public void OnClickAllOpenButton()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		m_objectIngUI.SetActive(false);
		StartCoroutine("playAllOpenAnimation");
	}

	/// <summary>
	/// Flips each closed card through its own OnSelectCard. The waits shrink as 0.2s, 0.1s, about
	/// 0.067s and so on, so the reveal speeds up as it goes.
	/// </summary>
	private IEnumerator playAllOpenAnimation()
	{
		int count = 1;
		for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
		{
			if(false == m_cards[cardCount].m_isOpened)
			{
				m_cards[cardCount].OnSelectCard();
				yield return new WaitForSeconds(0.2f / (float)(count++));
			}
		}
	}

	/// <summary>
	/// Clears m_isAnimating so taps are accepted again.
	/// </summary>
	public void IntroAnimationCompleted()
	{
        m_isItroAnimationCompleted = true;

		m_isAnimating = false;

        if(m_currentResultType == UIShopMonsterCardGachaResult.ResultType.kGacha)
        {
            m_objectIngUI.SetActive(true);
        }
        else
        {
            // The non-gacha path opens only slot 0 and goes straight to the end UI.
            m_cards[0].Open();
            m_objectEndUI.SetActive(true);

            m_useEscKey = true;
        }
    }

	public void EndAnimationCompleted()
	{
		m_isAnimating = false;

        // SetResult does not read m_retryResult, so clearing it afterwards is enough to make the
        // next end clip close the view.
        if(null != m_retryResult)
        {
            SetResult(m_retryResult, m_storeSummonInfo, m_storeSummonStockInfo, m_isFree);
            m_retryResult = null;
        }
        else
        {
        Close();
    }
	}

    public void OnClickSkipAction()
    {
        // Speeds up only the intro; PlayAnimation resets the speed to 1 for the next clip.
        if(false == m_isItroAnimationCompleted)
        {
            m_animator.speed = 3;
        }
    }

    private void enableRetryButton(StoreSummonStockInfo stockInfo)
    {
        // Only kCash shows the cash sprite; every other currency shows the gold sprite. The price
        // is costValue cast to int.
        CurrencyType type = (CurrencyType)stockInfo.costType;

        m_purchaseButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_retrygacha"));   
        m_purchaseButton.SetCurrencyIcon(type == CurrencyType.kCash ? m_spriteCash : m_spriteGold);
        m_purchaseButton.SetPrice((int)stockInfo.costValue);

        m_purchaseButton.gameObject.SetActive(true);
    }

    private void disableRetryButton()
    {
        m_purchaseButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Three paths. A stock button of 1 summons at once unless its free time has not come yet.
    /// Without enough currency, an alert offers the currency shop. Otherwise a purchase popup asks
    /// first, and its confirm button (index 1) sends the summon.
    /// </summary>
    public void OnClickRetryButton()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        bool isFreeTicket = (1 == m_storeSummonStockInfo.button);
        CurrencyType currencyType = (CurrencyType)m_storeSummonStockInfo.costType;

        PopupViewDelegate callback = new PopupViewDelegate();
        // Built up front but used only by the purchase popup in the last branch.
        callback.ButtonClicked += new Action<int>((btindex) =>
        {
            if(1 == btindex)
            {
                // 뽑기
                PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.RequestSummon(m_storeSummonInfo.storeId, m_storeSummonStockInfo.button, m_isFree, (error, result) =>
                {
                    // An error with no result changes nothing, so the end UI stays up for another
                    // try.
                    if(null != result)
                    {
                        m_retryResult = result.rewardResult;
                        m_objectEndUI.SetActive(false);
						for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
						{
							UIShopMonsterCardGachaCardUIForEquipment uiEquipment = m_cards[cardCount].GetEnableEquipmentCard();
							if(null != uiEquipment)
								uiEquipment.DisplayDescription(false);
						}

                        // Uses the counts of the result still on screen, because the new result is
                        // applied only after this clip ends.
                        PlayAnimation(string.Format("UI_Card_{0}End", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));
                    }
                });
            }
        });
        
        if(isFreeTicket)
        {
            // Still on cooldown: a message is shown and no request is sent.
            if(DateTime.UtcNow < TimeUtility.GetTimeFromTimestamp(m_storeSummonStockInfo.freeAvaialableTimestamp))
            {
                PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_freegachafaileddescription_1"));
                return;
            }

            PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.RequestSummon(m_storeSummonInfo.storeId, m_storeSummonStockInfo.button, m_isFree, (error, result) =>
            {
                if(null != result)
                {
                    m_retryResult = result.rewardResult;
                    m_objectEndUI.SetActive(false);
					for(int cardCount = 0 ; cardCount < m_cards.Count ; ++cardCount)
					{
						UIShopMonsterCardGachaCardUIForEquipment uiEquipment = m_cards[cardCount].GetEnableEquipmentCard();
						if(null != uiEquipment)
							uiEquipment.DisplayDescription(false);
					}

                    PlayAnimation(string.Format("UI_Card_{0}End", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));
                }
            });
        }
        else
        {
            if(false == PelbeLor.Library.TMonoSingleton<UserManager>.Instance.IsEnoughResource((int)m_storeSummonStockInfo.costValue, currencyType))
            {
                PopupViewDelegate shortageDeledate = new PopupViewDelegate();
                shortageDeledate.ButtonClicked += new Action<int>((index) =>
                {
                    // Confirm (index 1) closes this view and opens the currency shop on the gold
                    // tab for gold, or on the cash tab for any other currency.
                    if(1 == index)
                {
                        Close();
                        UIShopCurrency uiCurrency = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                        uiCurrency.OnTab((int)(currencyType == CurrencyType.kGold ? UIShopCurrency.TabType.Gold : UIShopCurrency.TabType.Cash));
                    }
                });

                PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup((currencyType == CurrencyType.kGold ? PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold") : PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash")), true, shortageDeledate);
                return;
            }

            // Stock button 2 uses the "button_premiumgacha1" label and any other button uses
            // "button_premiumgacha10". The label is wrapped in a color tag and inserted into the
            // message format.
            string description = string.Format(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchasecurrency"), string.Format("<color=#FDC002>{0}</color>", m_storeSummonStockInfo.button == 2
                                                                                                                                                ? PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_premiumgacha1")
                                                                                                                                                : PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_premiumgacha10")));

            PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(description, (CurrencyType)m_storeSummonStockInfo.costType, (int)m_storeSummonStockInfo.costValue, callback);
        }        
    }
    
    // 우편함 아이템 획득
    public void SetResult( RewardResultInfo rewardResultInfo, UIShopMonsterCardGachaResult.ResultType resultType = UIShopMonsterCardGachaResult.ResultType.kGacha )
    {
        // The summon info is cleared and m_isFree is set, so setUIs hides the retry button and
        // never reads the null stock info. With the default type, closing still plays the
        // count-based end clip.
        m_currentResultType = resultType;

        m_useEscKey = false;
        
		m_storeSummonInfo = null;
		m_storeSummonStockInfo = null;
		m_isFree = true;

		m_resultMonsterCardInfos = (rewardResultInfo.monsterCardList == null) ? new List<MonsterCardInfo>() : rewardResultInfo.monsterCardList;
		m_resultEquipmentInfos = (rewardResultInfo.equipmentList == null) ? new List<EquipmentInfo>() : rewardResultInfo.equipmentList; 

		setCards();
		setUIs();

		m_objectIngUI.SetActive(false);
		m_objectEndUI.SetActive(false);

		gameObject.SetActive(true);

		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_active_drain));

		m_isItroAnimationCompleted = false;
		PlayAnimation(string.Format("UI_Card_{0}Intro", m_resultEquipmentInfos.Count + m_resultMonsterCardInfos.Count));	
    }

	public void PlayApearCardSound()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_card_summon));
	}

	public void PlaySplitCardSound()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_card_split));
	}
}
