/*
 * A tab that pages through VIP bonuses with a UIPageView. Initialize stores the page count and the
 * current page, and Refresh hands both to the page view. While enabled, the tab listens for page
 * changes, hiding the next button on the last page and the before button on page 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIProfileVIPView : MonoBehaviour, IUITabView
{
    [SerializeField]
    private UIPageView m_pageView;

    [SerializeField]
    private Button m_buttonBefore;

    [SerializeField]
    private Button m_buttonNext;

    [SerializeField]
    private List<UIProfileVIPPageView> m_pageViews;

    private int m_maxVIPBonusCount = 0;

    private int m_currentVIPBunus = 0;

    public void Initialize(int maxVIPBonusCount, int currentVIPBonus)
    {
        m_maxVIPBonusCount = maxVIPBonusCount;
        m_currentVIPBunus = currentVIPBonus;

        Refresh();
    }

    public void Refresh()
    {
        m_pageView.InitializePageView(m_maxVIPBonusCount, m_currentVIPBunus);
    }

    private void SetPageViews()
    {
        
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled view never reacts and the handler is
        // not added twice.
        m_pageView.PageChanged += PageChanged;
    }

    void OnDisable()
    {
        m_pageView.PageChanged -= PageChanged;
    }

    private void PageChanged(int page)
    {
        // With 10 pages, page 10 hides next and page 1 hides before; both buttons stay visible on
        // any page in between.
        m_buttonNext.gameObject.SetActive(!(page == m_maxVIPBonusCount));
        m_buttonBefore.gameObject.SetActive(!(page == 1));
    }

    public void OnClickNext()
    {
        m_pageView.GoNextPage();
    }

    public void OnClickBefore()
    {
        m_pageView.GoBeforePage();
    }
}
