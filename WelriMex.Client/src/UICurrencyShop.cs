/*
 * Shows the currency store screen, with one tab per store and a scrolling list of purchasable
 * stocks for the selected store. A tab change or a store-data update for the current store runs
 * UpdateData. UpdateData maps the active tab index to a store ID, sets the localized title, keeps
 * only stocks that carry a reward list, and fills a pool of cells. Cells are created from a prefab
 * under the scroll content, reused on later refreshes, and hidden when not needed. Initialize
 * subscribes to the tab view and StoreManager events, and Dispose unsubscribes them, so the two
 * calls should be paired.
 */
using System;
using System.Collections.Generic;

using WelriMex.Logic;

using UnityEngine;
using UnityEngine.UI;

public class UICurrencyShop : UIBase
{
    [SerializeField]
    private Text m_textTitle;

    [SerializeField]
    private TabView m_tabView;
    [SerializeField]
    private ScrollRect m_scrollRect;

    [SerializeField]
    private Transform m_enableTabParent;
    [SerializeField]
    private Transform m_disableTabParent;

    /// <summary>
    /// Pool of row cells, created on the first generateCell call; entries are added and reused but
    /// never removed here.
    /// </summary>
    private List<UICurrencyShopCell> m_cells;

    public override void Initialize()
    {
        // Each call adds another handler, so calling Initialize twice without Dispose would make
        // every tab change and store update refresh twice.
        EnableTabViewEvents(true);
        registerEvents(true);

        m_isInitialized = true;
    }
    public override void Dispose()
    {
        EnableTabViewEvents(false);
        registerEvents(false);
    }

    private void registerEvents(bool enable)
    {
        if (enable)
        {
            StoreManager.StoreDataUpdated += storeDataUpdated;
        }
        else
        {
            StoreManager.StoreDataUpdated -= storeDataUpdated;
        }
    }

    /// <summary>
    /// Updates for any store other than the one behind the active tab are ignored, so data arriving
    /// for hidden tabs causes no rebuild.
    /// </summary>
    private void storeDataUpdated(StoreManager.StoreIDType type)
    {
        if (this.getStoreTypeForTabIndex() == type)
        {
            this.UpdateData();
        }
    }

    public override void Open()
    {
        this.gameObject.SetActive(true);
    }
    public override void Close()
    {                
        this.gameObject.SetActive(false);
        this.SendClosedEvent();
    }
    public override UIType GetUIType()
    {
        return UIType.kCurrencyShop;
    }

    public void EnableTabViewEvents(bool enable)
    {
        if (enable)
        {
            m_tabView.TabChanged += TabChanged;
        }
        else
        {
            m_tabView.TabChanged -= TabChanged;
        }
    }

    public void Tab(int index)
    {
        m_tabView.Tab(index);
    }

    public int GetCurrentTabIndex()
    {
        return m_tabView.CurrentActiveTabIndex;
    }

    /// <summary>
    /// The tab layer is set first, then the list is rebuilt for the new store, then the scroll is
    /// reset so the new list starts at its top rather than at the old offset.
    /// </summary>
    private void TabChanged(int tabIndex, bool refresh)
    {
        this.setTabButtonLayer(tabIndex);
        this.UpdateData();
        this.ResetScrollView();
    }

    public void InitializeTabView()
    {
        m_tabView.Initialize(true);
    }

    public void ResetScrollView()
    {
        // In Unity a vertical normalized position of 1 is the top of the content.
        m_scrollRect.verticalNormalizedPosition = 1.0f;
    }

    private void setTabButtonLayer(int currentTabIndex)
    {
        int tabCount = m_tabView.TabButtons.Count;
        for (int i = 0; i < tabCount; i++)
        {
            // The selected button's image moves under m_enableTabParent and every other one under
            // m_disableTabParent. Sibling order under these parents decides what draws on top.
            m_tabView.TabButtons[i].image.rectTransform.SetParent(i == currentTabIndex ? m_enableTabParent : m_disableTabParent);
            // SetParent keeps world position and scale by default, which can change localScale
            // under a differently scaled parent. Resetting it keeps buttons at their authored
            // size.
            m_tabView.TabButtons[i].image.rectTransform.localScale = Vector3.one;
        }
    }

    public void UpdateData()
    {
        StoreManager.StoreIDType storeType = this.getStoreTypeForTabIndex();

        // The title key is built from the store ID's underlying value plus one. For example, a
        // store ID with value 2 reads "store.3.name".
        this.setTitle(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("store.{0}.name", (int)storeType + 1)));
        
        StoreInfo storeInfo = PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kCurrency, storeType);
        // If the store info or its stock list is missing, the cells and their visibility are left
        // as they were.
        if (storeInfo != null)
        {

            StockBoxInfo stockBox = storeInfo.stockBoxInfo;
            if (stockBox != null && stockBox.stockList != null)
            {
                // Cells index into rewardBox.rewardList, so stocks without a reward box or list
                // are dropped before any cell sees them.
                List<StoreStockInfo> storeStockInfos = stockBox.stockList.FindAll((StoreStockInfo storeStockInfo) => { 
                    return storeStockInfo.rewardBox != null && null != storeStockInfo.rewardBox.rewardList; });
                this.generateCell(storeStockInfos.Count);
                this.setCellData(storeStockInfos);
            }
        }
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
    }

    private StoreManager.StoreIDType getStoreTypeForTabIndex()
    {
        // Indices other than 0, 1 and 2 fall through and return the enum's zero value.
        StoreManager.StoreIDType storeType = 0;

        switch(m_tabView.CurrentActiveTabIndex)
        {
            case 0:
                storeType = StoreManager.StoreIDType.Currency_Stamina;
                break;
            case 1:
                storeType = StoreManager.StoreIDType.Currency_Gold;
                break;
            case 2:
                storeType = StoreManager.StoreIDType.Currency_Cash;
                break;
        }

        return storeType;
    }

    /// <summary>
    /// Example: with 5 pooled cells, count 3 creates none and shows cells 0–2 while hiding 3–4.
    /// Count 7 creates 2 more and shows all 7.
    /// </summary>
    private void generateCell(int count)
    {
        GameObject cell = Resources.Load<GameObject>("Prefabs/CurrencyShop/CurrencyShop Cell");

        if (m_cells == null)
        {
            m_cells = new List<UICurrencyShopCell>();
        }

        for (int i = m_cells.Count; i < count; i++)
        {
            m_cells.Add(PelbeLor.Library.InstantiationHelper.Instantiate<UICurrencyShopCell>(cell, m_scrollRect.content.transform, false));
        }

        for(int i = 0; i < m_cells.Count; i++)
        {
            m_cells[i].gameObject.SetActive(i < count);
        }
    }

    /// <summary>
    /// This relies on generateCell having run with the same count, so that m_cells has at least as
    /// many entries as the list. Every cell gets the same selection callback.
    /// </summary>
    private void setCellData(List<StoreStockInfo> storeStockInfos)
    {
        for (int i = 0; i < storeStockInfos.Count; i++)
        {
            m_cells[i].SetStoreStockInfo(storeStockInfos[i]);
            m_cells[i].SetSelectedEvent(this.cellSelected);
        }
    }

    private void cellSelected(StoreStockInfo storeStockInfo)
    {
                
    }
}
