using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friend market tab: the social store's stock for friend points, its refresh countdown, and a
/// paid refresh of the list.
/// </summary>
public class UIFriendShop : MonoBehaviour
{
    [SerializeField]
    List<UIBlackMarketSlot> m_slots;

    [SerializeField]
    Text m_textRemainingTimeForRefresh;
    [SerializeField]
    Text m_textRemainingTimeForRefreshShadow;

    [SerializeField]
    Text m_textRefreshCost;
    [SerializeField]
    Text m_textRefreshCostShadow;

    [SerializeField]
    UIShopBlackMarketDetailPopup m_detailPopup;

    StoreInfo m_storeInfo;

    /// <summary>
    /// Keeps the countdown from asking for a refresh every frame while one is pending.
    /// </summary>
    bool m_isRefreshing = false;

    public bool OnBackPressed()
    {
        if (m_detailPopup.gameObject.activeSelf)
        {
            m_detailPopup.Display(false);
            return true;
        }

        return false;
    }

    void Update()
    {
        if (m_storeInfo != null && !m_isRefreshing)
        {
            double remainSeconds = (TimeUtility.GetTimeFromTimestamp(m_storeInfo.expireTimestamp) - DateTime.UtcNow).TotalSeconds;
            string timeString = CommonDCUILogic.GetRemainingTimeString(remainSeconds);
            m_textRemainingTimeForRefresh.text = timeString;
            m_textRemainingTimeForRefreshShadow.text = timeString;

            if (remainSeconds < 0)
            {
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
        StoreManager.StoreDataUpdated += storeDataUpdated;
    }

    void OnDisable()
    {
        StoreManager.StoreDataUpdated -= storeDataUpdated;
    }

    void storeDataUpdated(StoreManager.StoreIDType storeType)
    {
        if (storeType == StoreManager.StoreIDType.Friend_Random)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Shows nothing until the social store data has arrived.
    /// </summary>
    public void Refresh()
    {
        m_storeInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kSocial, StoreManager.StoreIDType.Friend_Random);

        int stockCount = m_storeInfo == null ? 0 : m_storeInfo.stockBoxInfo.stockList.Count;
        bool soldout = m_storeInfo != null && m_storeInfo.renewCostId == 0 && m_storeInfo.renewCostValue == 0;

        for (int i = 0; i < m_slots.Count; i++)
        {
            m_slots[i].Display(i < stockCount);
            if (i < stockCount)
            {
                m_slots[i].SetIndex(i);
                m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[i], soldout);
                m_slots[i].SetSelectedSlotEvent(onSelectSlot);
            }
        }

        string cost = m_storeInfo == null ? string.Empty : m_storeInfo.renewCostValue.ToString();
        m_textRefreshCost.text = cost;
        m_textRefreshCostShadow.text = cost;
    }

    void onSelectSlot(int index, StoreStockInfo storeStockInfo)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_detailPopup.SetStoreStockInfo(storeStockInfo);
        m_detailPopup.Display(true);
    }

    public void OnClickDetailPopupPurchaseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        StoreStockInfo storeStockInfo = m_detailPopup.CurrentStoreStockInfo;
        if (!checkEnoughResource((int)storeStockInfo.costValue, (CurrencyType)storeStockInfo.costType))
        {
            return;
        }

        TMonoSingleton<StoreManager>.Instance.RequestPurchaseShopItem(storeStockInfo.productId, StoreManager.StoreIDType.Friend_Random, (error, result) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                m_detailPopup.Display(false);
                Refresh();
                TMonoSingleton<UIManager>.Instance.MaterialRefresh();
            }
        });
    }

    /// <summary>
    /// The renew cost is taken locally once the server has refreshed the list.
    /// </summary>
    public void OnClickRefreshListButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        StoreInfo storeInfo = m_storeInfo;
        if (storeInfo == null || !checkEnoughResource((int)storeInfo.renewCostValue, (CurrencyType)storeInfo.renewCostId))
        {
            return;
        }

        TMonoSingleton<StoreManager>.Instance.RequestUpdateShop(true, false, StoreType.kSocial, StoreManager.StoreIDType.Friend_Random, (error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                TMonoSingleton<UserManager>.Instance.AddResource(-(int)storeInfo.renewCostValue, (CurrencyType)storeInfo.renewCostId);
            }

            Refresh();
        });
    }

    bool checkEnoughResource(int price, CurrencyType currencyType)
    {
        if (TMonoSingleton<UserManager>.Instance.IsEnoughResource(price, currencyType))
        {
            return true;
        }

        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
            currencyType == CurrencyType.kFriendPoint ? "message_notenoughfriendpoint" : currencyType == CurrencyType.kCash ? "message_notenoughcash" : "message_notenoughgold"));
        return false;
    }
}
