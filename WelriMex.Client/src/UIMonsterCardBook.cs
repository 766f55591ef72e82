/*
 * Shows a card guide screen in which each tab lists the monster cards of one symbol that are
 * flagged to appear in the guide, highest base grade first. Tapping a card opens a detail view.
 * Initialize subscribes to the tab view, and drawBook is reached only through that subscription,
 * so both tab switches and Refresh redraw the list through tabChanged. Slot objects come from a
 * pool that only grows: the slots needed now are moved under the scroll content, and the rest are
 * parked under a store transform. The back button closes an open detail view before any base
 * handling runs.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;


public class UIMonsterCardBook : UIBase
{
    #region from Inspector

    [SerializeField]
    private TabView m_tabView;

    [SerializeField]
    private ScrollRect m_scrollRect;

    #endregion

    #region UIMonsterCardBook

    /// <summary>
    /// Called with the slot index and card when a slot is tapped; Initialize points it at the
    /// method that opens the detail view.
    /// </summary>
    private System.Action<int, MonsterCardData> m_selectedSlotEvent;

    /// <summary>
    /// Pool of every slot instantiated so far; entries are never removed, only reparented.
    /// </summary>
    private List<UIMonsterCardSlot> m_inventoryMonsterCardSlotList = new List<UIMonsterCardSlot>();
    /// <summary>
    /// Slots shown by the last draw; null until the first draw.
    /// </summary>
    private List<UIMonsterCardSlot> m_monsterCardSlots;

    [SerializeField]
    private GameObject m_monsterCardSlotPrefab;

    [SerializeField]
    private Transform m_monsterCardSlotStore;

    [SerializeField]
    private UIMonsterCardBookDetailView m_bookDetailView;

    public void SetSelectedMonsterCardSlotEvent(System.Action<int, MonsterCardData> selectedSlotEvent)
    {
        m_selectedSlotEvent = selectedSlotEvent;
    }
    #endregion

    #region Override UI

    public override void Open()
    {
        checkInitialize();
    }

    public override void Close()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        gameObject.SetActive(false);
        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kMonsterCardBook;
    }

    public override void Initialize()
    {
        m_isInitialized = true;

        SetSelectedMonsterCardSlotEvent(onSelectMonsterCardBookMonsterCardData);

        // Subscribing before the tab view is initialized means that if initialization raises a tab
        // change, it already reaches tabChanged.
        m_tabView.TabChanged += tabChanged;
        m_tabView.Initialize(true);
    }

    public override void Display(int type = 0)
    {
        Refresh();

        base.Display(type);
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);

        if (display)
        {
            Refresh();
        }
    }

    public override bool OnBackPressed()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // An open detail view consumes the back press: it is hidden, true is returned, and the
        // base handling is skipped.
        if (m_bookDetailView.gameObject.activeSelf)
        {
            m_bookDetailView.gameObject.SetActive(false);

            return true;
        }

        return base.OnBackPressed();
    }

    public void Refresh()
    {
        // Re-selecting the current tab is how the list is redrawn, since drawBook is only called
        // from tabChanged.
        m_tabView.Tab(m_tabView.CurrentActiveTabIndex);
    }

    public override void Dispose()
    {
        // Undoes the subscription made in Initialize.
        m_tabView.TabChanged -= tabChanged;
    }
    #endregion

    #region SubMethods

    private void tabChanged(int tabIndex, bool refresh)
    {
        // Tabs are zero-based and symbols start at 1: tab 0 lists symbol 1, and tab 2 lists symbol
        // 3.
        var symbol = tabIndex + 1;
        drawBook(symbol);
    }

    private void drawBook(int symbol)
    {
        var monsterCardDataList = getMonsterCardDataBySymbol(symbol);
        
        // The returned list holds exactly as many slots as there are cards.
        m_monsterCardSlots = getMonsterCardSlotList(monsterCardDataList.Count);

        for (var i = 0; i < m_monsterCardSlots.Count; i++)
        {
            if (i < monsterCardDataList.Count)
            {
                m_monsterCardSlots[i].name = string.Format("UIMonsterCardBook{0}", i);
                m_monsterCardSlots[i].SetMonsterCardData(monsterCardDataList[i], false);
                m_monsterCardSlots[i].SetSelectSlotEventForData(i, onSelectMonsterCardSlot);
                m_monsterCardSlots[i].DisplayDescriptionObject(false);
                m_monsterCardSlots[i].DisplayLevelObject(false);

                // Only slots that are not already under the scroll content are reparented, so
                // slots kept from the previous draw stay in place.
                if (m_monsterCardSlots[i].transform.parent.gameObject != m_scrollRect.content.gameObject)
                {
                    m_monsterCardSlots[i].gameObject.SetParent(m_scrollRect.content);
                }

                m_monsterCardSlots[i].DisplayEnableBorder(false);
                m_monsterCardSlots[i].SetCollectionSlot(monsterCardDataList[i]);
            }
            else
            {
                m_monsterCardSlots[i].SetMonsterCard(null, false);
                m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
                m_monsterCardSlots[i].DisplayDescriptionObject(false);
            }
        }
    }

    private List<MonsterCardData> getMonsterCardDataBySymbol(int symbol)
    {
        List<MonsterCardData> monsterCardDataList = new List<MonsterCardData>();

        var monsterCardDataDict = LogicDataManager.Instance.MonsterCardDataStorage.MonsterCardDataDict;

        foreach (var monsterCardData in monsterCardDataDict)
        {
            // A card is listed only when it matches the tab's symbol and its show_in_guide equals
            // 1; any other value keeps it out of the guide.
            if (monsterCardData.Value.symbol == symbol && monsterCardData.Value.show_in_guide == 1)
            {
                monsterCardDataList.Add(monsterCardData.Value);
            }
        }

        // Comparing card2 to card1 sorts the highest base_grade first; e.g. grades 2, 5, 3 become
        // 5, 3, 2. List.Sort is not stable, so cards with equal grades have no fixed order between
        // them.
        monsterCardDataList.Sort((card1, card2)=> {return card2.base_grade.CompareTo(card1.base_grade);});

        return monsterCardDataList;
    }

    private void onSelectMonsterCardSlot(int index, MonsterCardData monsterCard)
    {
        if (m_selectedSlotEvent != null)
        {
            m_selectedSlotEvent.Invoke(index, monsterCard);
        }
    }

    private List<UIMonsterCardSlot> getMonsterCardSlotList(int requireCount)
    {
        // Negative or zero when the pool already holds enough slots, in which case no new slot is
        // created.
        var addCount = requireCount - m_inventoryMonsterCardSlotList.Count;

        for (var i = 0; i < addCount; i++)
        {
            // New slots start under the store transform, and drawBook moves them into the scroll
            // content.
            m_inventoryMonsterCardSlotList.Add(InstantiationHelper.Instantiate<UIMonsterCardSlot>(m_monsterCardSlotPrefab, m_monsterCardSlotStore, false));
        }

        var monsterCardSlotList = new List<UIMonsterCardSlot>(requireCount);

        for (var i = 0; i < m_inventoryMonsterCardSlotList.Count; i++)
        {
            if (i < requireCount)
            {
                monsterCardSlotList.Add(m_inventoryMonsterCardSlotList[i]);
                // Each slot handed out is reset to normal colour with its description hidden,
                // whatever state it was left in before.
                m_inventoryMonsterCardSlotList[i].SetGrayScale(false);
                m_inventoryMonsterCardSlotList[i].DisplayDescriptionObject(false);
            }
            else
            {
                // Pooled slots past the needed count that were shown last time go back to the
                // store; e.g. going from 12 cards to 8 returns slots 8 to 11. On the first draw
                // m_monsterCardSlots is still null, but the pool then holds exactly requireCount
                // slots, so this branch is not reached.
                if (i < m_monsterCardSlots.Count)
                {
                    m_monsterCardSlots[i].gameObject.SetParent(m_monsterCardSlotStore, false);
                }
            }
        }

        return monsterCardSlotList;
    }

    public void OnClickBookDetailViewCloseButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_bookDetailView.gameObject.SetActive(false);
    }

    private void onSelectMonsterCardBookMonsterCardData(int index, MonsterCardData monsterCardData)
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        
        // The detail view receives the card together with its base grade.
        m_bookDetailView.SetMonsterCard(monsterCardData, monsterCardData.base_grade);
        m_bookDetailView.gameObject.SetActive(true);
    }
    #endregion
}
