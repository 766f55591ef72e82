/*
 * A tab that pages through level bonuses with a UIPageView. Initialize stores the page count and
 * the current page, and Refresh hands both to the page view. While enabled, the tab listens for
 * page changes, hiding the next button on the last page and the before button on page 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProfileLevelView : MonoBehaviour, IUITabView 
{
    [SerializeField]
    private UIPageView m_pageView;

    [SerializeField]
    private Button m_buttonBefore;

    [SerializeField]
    private Button m_buttonNext;

    private int m_maxLevelBonusCount;

    private int m_currentLevelBonus;

	public void Initialize(int maxLevelBonusCount, int currentLevelBonus)
	{
        m_maxLevelBonusCount = maxLevelBonusCount;
        m_currentLevelBonus = currentLevelBonus;

        Refresh();
	}

	public void Refresh()
	{
        m_pageView.InitializePageView(m_maxLevelBonusCount, m_currentLevelBonus);
	}

    void OnEnable()
    {
        // Subscribing here and removing the handler in OnDisable stops a disabled view from
        // reacting and avoids adding the handler twice.
        m_pageView.PageChanged += PageChanged;
    }

    void OnDisable()
    {
        m_pageView.PageChanged -= PageChanged;
    }

    private void PageChanged(int page)
    {
        // Pages are compared 1-based; with 10 bonuses, page 10 hides next, page 1 hides before,
        // and both stay visible in between.
        m_buttonNext.gameObject.SetActive(!(page == m_maxLevelBonusCount));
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
