/*
 * A profile popup with four tab views. DrawPopup sets up the level and VIP views and builds the
 * tab list in TabType order. It then shows the nickname with the level, fills the experience text
 * and bar, and opens the default tab. Each tab change refreshes the view at that tab's index, so
 * the list order must match the tab controller's indices.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using PelbeLor.Library;

public class UIProfilePopup : UIPopupBase
{
    public enum TabType
    {
        Level = 0,
        Simbol =1,
        VIP = 2,
        Info = 3,
    }

    [SerializeField]
    private TabView m_tabController;

    [SerializeField]
    private UIProfileLevelView m_levelView;

    [SerializeField]
    private UIProfileSymbolView m_symbolView;

    [SerializeField]
    private UIProfileVIPView m_VIPView;

    [SerializeField]
    private UIProfileInfoView m_infoView;

    [SerializeField]
    private Text m_textNickname;

    [SerializeField]
    private Text m_textEXP;

    [SerializeField]
    private Slider m_sliderEXP;

    private List<IUITabView> tabViews;

    private void SetTabViewList()
    {
        // tabChanged indexes this list, so DrawPopup must run before any tab change.
        tabViews = new List<IUITabView>();

        tabViews.Add(m_levelView);
        tabViews.Add(m_symbolView);
        tabViews.Add(m_VIPView);
        tabViews.Add(m_infoView);
    }

    void OnEnable()
    {
        m_tabController.TabChanged += tabChanged;
    }

    void OnDisable()
    {
        m_tabController.TabChanged -= tabChanged;
    }

    private void tabChanged(int tabIndex, bool isChanged)
    {
        tabViews[tabIndex].Refresh();
    }

    public void DrawPopup(string nickname, int exp, int level)
    {
        m_levelView.Initialize(10, 5);
        m_VIPView.Initialize(10, 1);
        // Built before DisplayDefaultTabView, so a TabChanged raised from there can already index
        // the list.
        SetTabViewList();

        setNickname(nickname, level);
        // The bar's upper end is the exp for the next level; at the highest level the bar shows full.
        var accountDataDict = TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict;
        int maxexp = accountDataDict.ContainsKey(level + 1) ? accountDataDict[level + 1].exp : exp;
        setEXP(exp, maxexp);

        m_tabController.DisplayDefaultTabView();
    }

    private void setNickname(string nickname, int level)
    {
        m_textNickname.text = string.Format("Lv.{0} {1}", level, nickname);
    }

    private void setEXP(int exp, int maxexp)
    {
        m_textEXP.text = string.Format("{0} / {1}", exp, maxexp);

        // Checking zero first avoids 0/0 at the top level, where maxexp equals exp; otherwise, for
        // example, 150 of 600 gives 0.25.
        if(exp == 0)
        {
            m_sliderEXP.value = 0f;
        }
        else
        {
            m_sliderEXP.value = (float)exp / (float)maxexp;
        }
    }
}
