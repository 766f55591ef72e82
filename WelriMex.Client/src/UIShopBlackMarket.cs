/*
 * Black market panel that shows the store's stock in a fixed list of slot views, counts down to
 * the store's expiry, and handles purchases, list refreshes and slot unlocks through StoreManager.
 * Refresh is the single redraw path: it picks the free or paid refresh button, reloads m_storeInfo
 * and rebuilds the slots. It runs on the BlackMarket StoreDataUpdated event, after a purchase
 * succeeds, and when a refresh or unlock request returns. Slot clicks go to
 * onSelectBlackMarketSlot, which either opens the detail popup for stock or starts an unlock for a
 * locked slot. The popup's purchase button then calls back into this class.
 */
using DCClient;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopBlackMarket : MonoBehaviour
{
    [SerializeField]
    protected List<UIBlackMarketSlot> m_slots;

    [SerializeField]
    Text m_textRemainingTimeForRefresh;
    [SerializeField]
    Text m_textRemainingTimeForRefreshShadow;

    [SerializeField]
    Text m_textRefreshCost;
    [SerializeField]
    Text m_textRefreshCostShadow;

    [SerializeField]
    protected UIShopBlackMarketDetailPopup m_detailPopup;

    protected StoreInfo m_storeInfo;

    /// <summary>
    /// Set when the countdown passes zero and cleared by the StoreManager callback. While it is
    /// set, Update neither redraws the timer nor asks again, so only one check request is
    /// outstanding at a time.
    /// </summary>
    bool m_isRefreshing = false;

    [SerializeField]
    protected GameObject m_objectChargeRefresh;
    [SerializeField]
    protected GameObject m_objectFreeRefresh;

    [SerializeField]
    protected Text m_textFreeRefresh;
    [SerializeField]
    protected Text m_textFreeRefreshShadow;

    /// <summary>
    /// Returns true when the back press was used to hide the open detail popup, and false so the
    /// caller handles it otherwise.
    /// </summary>
    public bool OnBackPressed()
    {
        if(m_detailPopup.gameObject.activeSelf)
        {
            m_detailPopup.Display(false);
            return true;
        }

        return false;
    }

    void Update()
    {
        // m_storeInfo stays null until the first Refresh, so there is no countdown before then.
        if(m_storeInfo != null && !m_isRefreshing)
        {
            // Remaining time is the expiry, converted from its timestamp, minus the current UTC
            // time; an expiry 90 seconds away gives remainSeconds 90.
            TimeSpan remainTime = TimeUtility.GetTimeFromTimestamp(m_storeInfo.expireTimestamp) - DateTime.UtcNow;
            double remainSeconds = remainTime.TotalSeconds;

            string timeString = CommonDCUILogic.GetRemainingTimeString(remainSeconds);

            // The text is written before the expiry check, so the value passed to
            // GetRemainingTimeString can be negative.
            setRemainingTimeForRefresh(timeString);

            if(remainSeconds < 0)
            {
                // If the store is still expired when the callback clears this flag, the next frame
                // sends another check.
                m_isRefreshing = true;

                TMonoSingleton<StoreManager>.Instance.CheckShouldRefreshStoreData(() =>
                {
                    m_isRefreshing = false;
                });
            }
        }
    }

    void OnEnable()
    {
        // The event is static and is subscribed only while the panel is enabled. Removing the
        // handler in OnDisable stops a hidden panel from redrawing and stops the static delegate
        // list from holding it.
        StoreManager.StoreDataUpdated += storeDataUpdated;
    }

    void OnDisable()
    {
        StoreManager.StoreDataUpdated -= storeDataUpdated;
    }

    protected virtual void storeDataUpdated(StoreManager.StoreIDType storeType)
    {
        // Updates for other store IDs are ignored.
        if (storeType == StoreManager.StoreIDType.BlackMarket)
        {
            Refresh();
        }
    }

    public virtual void Refresh()
    {
        setRefreshButtonMode();

        updateStoreInfo();
    }

    void updateStoreInfo()
    {
        // m_storeInfo is replaced on every Refresh, and setBlackMarketSlots and setRefreshButton
        // both read the new value, so this fetch must come first.
        m_storeInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kBlackMarket, StoreManager.StoreIDType.BlackMarket);
        setBlackMarketSlots();
        setRefreshButton((int)m_storeInfo.renewCostValue);
    }

    void setBlackMarketSlots()
    {
        // Only the first locked slot in each group gets true as the second SetLockSlot argument;
        // later locked slots get false.
        bool existLockGoldSlot = false;
        bool existLockCashSlot = false;

        int addGold = UserManager.Instance.UserProperty.blackmarketAddGold;
        int addCash = UserManager.Instance.UserProperty.blackmarketAddCash;

        // Slots 0 to 2 always hold stock, slots 3 to 5 open with the user's added gold slot count,
        // and slot 6 onward open with the added cash count. onSelectBlackMarketSlot uses the same
        // boundary of 6.
        int defaultFirstSlotCount = 3;
        int defualtAddedSlotMaxCount = 6;

        // slotIndex advances only when a slot takes stock, so the stock list is used in order and
        // locked slots leave no gaps in it.
        int slotIndex = 0;

        // A renew cost id and value of both zero marks the whole list sold out, and that flag is
        // passed to every product slot.
        bool soldout = m_storeInfo.renewCostId == 0 && m_storeInfo.renewCostValue == 0;

        for (int i = 0; i < m_slots.Count; i++)
        {
            m_slots[i].SetIndex(i);

            // Slots past the stock list length are hidden and get no click handler.
            if (i >= m_storeInfo.stockBoxInfo.stockList.Count)
            {
                m_slots[i].Display(false);
                continue;
            }
            else
            {
                m_slots[i].Display(true);
            }

            if (i < defaultFirstSlotCount)
            {
                m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[slotIndex++], soldout);
            }
            else if (i < defualtAddedSlotMaxCount)
            {
                // With addGold 1, slot 3 takes stock because 3 - 3 = 0 is below 1. Slot 4 becomes
                // the first gold lock with true, and slot 5 a later lock with false.
                if (i - defaultFirstSlotCount < addGold)
                {
                    m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[slotIndex++], soldout);
                }
                else
                {
                    if (false == existLockGoldSlot)
                    {
                        existLockGoldSlot = true;
                        m_slots[i].SetLockSlot(false, true);
                    }
                    else
                    {
                        m_slots[i].SetLockSlot(false, false);
                    }
                }
            }
            else
            {
                // With addCash 0, slot 6 is the first cash lock and every slot after it is a plain
                // lock.
                if (i - defualtAddedSlotMaxCount < addCash)
                {
                    m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[slotIndex++], soldout);
                }
                else
                {
                    if (false == existLockCashSlot)
                    {
                        existLockCashSlot = true;
                        m_slots[i].SetLockSlot(true, true);
                    }
                    else
                    {
                        m_slots[i].SetLockSlot(true, false);
                    }
                }
            }

            // Product and locked slots share this handler; a null stock info tells them apart
            // there.
            m_slots[i].SetSelectedSlotEvent(onSelectBlackMarketSlot);
        }
    }

    protected void setRefreshButton(int price)
    {
        m_textRefreshCost.text = price.ToString();
        m_textRefreshCostShadow.text = price.ToString();
    }

    protected void onSelectBlackMarketSlot(int index, StoreStockInfo storeStockInfo)
    {
        if (storeStockInfo != null)
        {
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

            m_detailPopup.SetStoreStockInfo(storeStockInfo);
            m_detailPopup.Display(true);
        }
        else
        {
            // Locked slots arrive here with null stock. Index 6 and above counts as a cash slot,
            // matching setBlackMarketSlots.
            bool isCashSlot = index >= 6;

            if (isCashSlot)
            {
                unlockCashSlot(index);
            }
            else
            {
                unlockGoldSlot(index);
            }
        }
    }

    public virtual void OnClickDetailPopupPurchaseButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        StoreStockInfo purchaseTargetStockInfo = m_detailPopup.CurrentStoreStockInfo;

        // Price and currency come from the selected stock entry, not from m_storeInfo.
        int price = (int)purchaseTargetStockInfo.costValue;
        CurrencyType currencyType = (CurrencyType)purchaseTargetStockInfo.costType;

        // Only gold and cash shortfalls show an alert; a shortfall in any other currency returns
        // with nothing shown.
        if (false == UserManager.Instance.IsEnoughResource(price, currencyType))
        {
            if (currencyType == CurrencyType.kGold)
            {
                PopupViewDelegate popup = new PopupViewDelegate();
                // Button index 1 opens the currency screen on tab 3 for gold; the cash branch uses
                // tab 2.
                popup.ButtonClicked += (index) => {
                    if (index == 1)
                    {
                        UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                        shop.OnTab(3);
                    }
                };

                UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popup);
            }
            else if (currencyType == CurrencyType.kCash)
            {
                PopupViewDelegate popup = new PopupViewDelegate();
                popup.ButtonClicked += (index) => {
                    if (index == 1)
                    {
                        UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                        shop.OnTab(2);
                    }
                };

                UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, popup);
            }

            return;
        }

        // On an empty error the popup closes, the list reloads and the materials display
        // refreshes; a non-empty error leaves the popup open.
        TMonoSingleton<StoreManager>.Instance.RequestPurchaseShopItem(purchaseTargetStockInfo.productId, StoreManager.StoreIDType.BlackMarket, (error, result) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                m_detailPopup.Display(false);
                Refresh();
                UIManager.Instance.MaterialRefresh();
            }
        });
    }

    void unlockGoldSlot(int slotIndex)
    {
        // The price and unlock target come from the owned gold slot count, not from the clicked
        // slot. With blackmarketAddGold 0, listIndex is 1, the price is blackmarketAddPrice[1][1]
        // and slot number 1 is requested.
        int currentUserSlotIndex = UserManager.Instance.UserProperty.blackmarketAddGold;
        int listIndex = currentUserSlotIndex + 1;
        int currentPrice = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.blackmarketAddPrice[1][listIndex];

        if (false == UserManager.Instance.IsEnoughGold(currentPrice))
        {
            PopupViewDelegate popup = new PopupViewDelegate();
            popup.ButtonClicked += (index) => {
                if (index == 1)
                {
                    UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                    shop.OnTab(3);
                }
            };

            UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popup);
        }
        else
        {
            // The unlock request is sent only when the purchase popup reports button index 1.
            // Refresh redraws the slots once the request returns.
            PopupViewDelegate popup = new PopupViewDelegate();
            popup.ButtonClicked += (index) => {
                if (index == 1)
                {
                    // currentUserSlotIndex is captured when the popup is built, so the requested
                    // number matches the price that was shown.
                    TMonoSingleton<StoreManager>.Instance.RequestUnlockStoreSlot(StoreType.kBlackMarket, StoreManager.StoreIDType.BlackMarket, (currentUserSlotIndex + 1), false, (error) => {
                        Refresh();
                    });
                }
            };

            UIManager.Instance.PopupController.DisplayPurchasePopup(LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseblackmarkslot"), CurrencyType.kGold, currentPrice, popup);
        }
    }

    void unlockCashSlot(int slotIndex)
    {
        // Same flow as the gold unlock, but it reads row 2 of the price table, checks cash, and
        // passes true instead of false to RequestUnlockStoreSlot.
        int currentUserSlotIndex = UserManager.Instance.UserProperty.blackmarketAddCash;
        int listIndex = currentUserSlotIndex + 1;

        int currentPrice = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.blackmarketAddPrice[2][listIndex];

        if (false == UserManager.Instance.IsEnoughCash(currentPrice))
        {
            PopupViewDelegate popup = new PopupViewDelegate();
            popup.ButtonClicked += (index) => {
                if (index == 1)
                {
                    UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                    shop.OnTab(2);
                }
            };

            UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, popup);
        }
        else
        {
            PopupViewDelegate popup = new PopupViewDelegate();
            popup.ButtonClicked += (index) => {
                if (index == 1)
                {
                    TMonoSingleton<StoreManager>.Instance.RequestUnlockStoreSlot(StoreType.kBlackMarket, StoreManager.StoreIDType.BlackMarket, (currentUserSlotIndex + 1), true, (error) =>
                    {
                        Refresh();
                    });
                }
            };

            UIManager.Instance.PopupController.DisplayPurchasePopup(LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseblackmarkslot"), CurrencyType.kCash, currentPrice, popup);
        }
    }

    void setRemainingTimeForRefresh(string remainingTimeFormatString)
    {
        m_textRemainingTimeForRefresh.text = remainingTimeFormatString;
        m_textRemainingTimeForRefreshShadow.text = remainingTimeFormatString;
    }

    public virtual void OnClickRefreshListButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // A positive VIP refresh count makes the refresh free and skips the affordability check.
        // Otherwise checkCanBlackMarketListRefresh must pass, and it shows its own alert when it
        // fails.
        int vipCount = UserManager.Instance.VipBag.GetBenefitValue(VipBenefitType.kBasicStoreUdpate);
        bool useVipBenefit = vipCount > 0;
        if (useVipBenefit == false && checkCanBlackMarketListRefresh() == false)
            return;

        // The first two flags are always opposites: a paid refresh when there is no VIP count, and
        // the VIP benefit when there is one.
        TMonoSingleton<StoreManager>.Instance.RequestUpdateShop(useVipBenefit == false, useVipBenefit, StoreType.kBlackMarket, StoreManager.StoreIDType.BlackMarket, (error) => {
 
            // Local state is adjusted in the callback: either one VIP use is spent, or the renew
            // cost is added as a negative amount in the renew currency (renewCostValue 50 adds
            // -50). Refresh then redraws.
            if (useVipBenefit)
            {
                UserManager.Instance.VipBag.UseBenefit(VipBenefitType.kBasicStoreUdpate, 1);
            }
            else
            {
                UserManager.Instance.AddResource(-(int)m_storeInfo.renewCostValue, (CurrencyType)m_storeInfo.renewCostId);
            }

            Refresh();
        });
    }

    /// <summary>
    /// Returns false after showing a gold or cash shortfall alert. A shortfall in any other
    /// currency returns false with no popup.
    /// </summary>
    bool checkCanBlackMarketListRefresh()
    {
        CurrencyType currencyType = (CurrencyType)m_storeInfo.renewCostId;
        int price = (int)m_storeInfo.renewCostValue;

        if(false == UserManager.Instance.IsEnoughResource(price, currencyType))
        {
            if(currencyType == CurrencyType.kGold)
            {
                PopupViewDelegate popup = new PopupViewDelegate();
                popup.ButtonClicked += (index) => {
                    if(index == 1)
                    {
                        UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                        shop.OnTab(3);
                    }
                };
                
                UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popup);
            }
            else if(currencyType == CurrencyType.kCash)
            {
                PopupViewDelegate popup = new PopupViewDelegate();
                popup.ButtonClicked += (index) => {
                    if(index == 1)
                    {
                        UIShopCurrency shop = UIManager.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                        shop.OnTab(2);
                    }
                };
                
                UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, popup);
            }

            return false;
        }

        return true;
    }

    void setRefreshButtonMode()
    {
        // Exactly one of the free and paid refresh objects stays active. With a positive count,
        // the label shows the VIP text, the remaining count in a color tag, and benefit_value from
        // the current VIP level's benefit data; 2 remaining with a value of 3 reads as the label,
        // then 2/3.
        int vipCount = UserManager.Instance.VipBag.GetBenefitValue(VipBenefitType.kBasicStoreUdpate);

        if (vipCount > 0)
        {
            int index = 12;
            VipBenefitData data = LogicDataManager.Instance.VipDataStorage.VipDataDict[UserManager.Instance.VIP].benefitData[index];
            string formatString = string.Format("{0} <color=#FEB104>{1}</color>/{2}", LogicDataManager.Instance.StringBagStorage.GetString("button_vipbenefitrefreshmarketbutton"), vipCount, data.benefit_value);

            m_textFreeRefresh.text = formatString;
            m_textFreeRefreshShadow.text = formatString;

            m_objectFreeRefresh.SetActive(true);
            m_objectChargeRefresh.SetActive(false);
        }
        else
        {
            m_objectChargeRefresh.SetActive(true);
            m_objectFreeRefresh.SetActive(false);
        }
    }
}
