/*
 * Replaces the black market's refresh, purchase and renew paths with versions that use the social
 * store's Friend_Random entry in StoreManager. Refresh rebuilds the slots from that entry. It runs
 * again after a store update for that id, after a successful purchase, and after every renew
 * reply, whether or not it failed. Purchase and renew both check the user's resources locally
 * first. When the user is short, they show a not-enough message instead of sending the request.
 */
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// The friend market tab: the black market's view over the social store, bought with friend points;
/// no locked slots and no VIP refresh.
/// </summary>
public class UIFriendShop : UIShopBlackMarket
{
    /// <summary>
    /// Updates for other store ids are ignored, so this tab redraws only for its own data.
    /// </summary>
    protected override void storeDataUpdated(StoreManager.StoreIDType storeType)
    {
        if (storeType == StoreManager.StoreIDType.Friend_Random)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Shows nothing until the social store data has arrived.
    /// </summary>
    public override void Refresh()
    {
        m_storeInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kSocial, StoreManager.StoreIDType.Friend_Random);

        // Missing store info gives a stock count of 0, which hides every slot.
        int stockCount = m_storeInfo == null ? 0 : m_storeInfo.stockBoxInfo.stockList.Count;
        // When both the renew cost id and the value are 0, every product is shown sold out and
        // can't be tapped. For example, id 0 and value 0 give soldout true.
        bool soldout = m_storeInfo != null && m_storeInfo.renewCostId == 0 && m_storeInfo.renewCostValue == 0;

        for (int i = 0; i < m_slots.Count; i++)
        {
            // Slots past the stock count are hidden, not locked.
            m_slots[i].Display(i < stockCount);
            if (i < stockCount)
            {
                m_slots[i].SetIndex(i);
                m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[i], soldout);
                m_slots[i].SetSelectedSlotEvent(onSelectBlackMarketSlot);
            }
        }

        // Without store info, the refresh button keeps its previous price.
        if (m_storeInfo != null)
        {
            setRefreshButton((int)m_storeInfo.renewCostValue);
        }
    }

    public override void OnClickDetailPopupPurchaseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        StoreStockInfo storeStockInfo = m_detailPopup.CurrentStoreStockInfo;
        // costType is cast straight to CurrencyType for the check.
        if (!checkEnoughResource((int)storeStockInfo.costValue, (CurrencyType)storeStockInfo.costType))
        {
            return;
        }

        // On error, the detail popup stays open and nothing is redrawn.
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
    public override void OnClickRefreshListButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The store info is captured here so that the reply deducts the cost of the list that was
        // paid for, even if m_storeInfo is replaced before the reply arrives.
        StoreInfo storeInfo = m_storeInfo;
        if (storeInfo == null || !checkEnoughResource((int)storeInfo.renewCostValue, (CurrencyType)storeInfo.renewCostId))
        {
            return;
        }

        TMonoSingleton<StoreManager>.Instance.RequestUpdateShop(true, false, StoreType.kSocial, StoreManager.StoreIDType.Friend_Random, (error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                // The renew cost is subtracted locally only when the request succeeds.
                TMonoSingleton<UserManager>.Instance.AddResource(-(int)storeInfo.renewCostValue, (CurrencyType)storeInfo.renewCostId);
            }

            // Refresh runs even on error, so the view shows whatever data the store now holds.
            Refresh();
        });
    }

    bool checkEnoughResource(int price, CurrencyType currencyType)
    {
        if (TMonoSingleton<UserManager>.Instance.IsEnoughResource(price, currencyType))
        {
            return true;
        }

        // The message is for friend points or cash when those match; any other currency gets the
        // gold message.
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
            currencyType == CurrencyType.kFriendPoint ? "message_notenoughfriendpoint" : currencyType == CurrencyType.kCash ? "message_notenoughcash" : "message_notenoughgold"));
        return false;
    }
}
