/*
 * Hosts the inventory screen with an equipment tab and an item tab, wiring the tab view so each
 * tab change reports its index to UIManager and refreshes the matching view.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIInventory : UIBase
{
    #region inspector variables

    [SerializeField]
    private TabView m_tabView;
    [SerializeField]
    private UIInventoryEquipView m_equipmentView;
    [SerializeField]
    private UIInventoryItemView m_itemView;

    #endregion inspector variables

    public enum TabType
    {
        Equipment = 0,
        Item,
        Count
    }

    public override void Initialize()
    {
        m_isInitialized = true;

        m_equipmentView.Initialize();
        m_itemView.Initialize();

        // Subscribed before the tab view is initialized, so a tab change raised during that call
        // already reaches changeView; Dispose removes the same handler.
        m_tabView.TabChanged += tabChanged;
        m_tabView.Initialize(false);
    }

    private void tabChanged(int tabIndex, bool isRefresh)
    {
        changeView(tabIndex);
    }

    public override void Dispose()
    {
        m_tabView.TabChanged -= tabChanged;
    }

    public override void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The display type is used as the tab index, e.g. 1 selects the item tab.
    /// </summary>
    public override void Display(int type = 0)
    {
        base.Display(type);

        m_tabView.Tab(type);
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        SendClosedEvent();
    }

    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }

    public override UIType GetUIType()
    {
        return UIType.kInventory;
    }

    public void OnClickCloseViewButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Close();
    }


    void changeView(int tabIndex)
    {
        TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

        // Index 0 matches TabType.Equipment; every other index refreshes the item view.
        if (0 == tabIndex)
        {
            m_equipmentView.Refresh();
        }
        else
        {
            m_itemView.Refresh();
        }
    }
}
