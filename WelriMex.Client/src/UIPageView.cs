using System;
using UnityEngine;

/// <summary>
/// Pages numbered from 1 to the page count; the children of the content are the pages, and only
/// the current one is shown (the last child stands for the pages beyond the child count).
/// </summary>
public class UIPageView : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_content;

    private int m_pageCount;
    private int m_currentPage;

    public event Action<int> PageChanged;

    /// <summary>
    /// The start page is kept within 1 and the page count.
    /// </summary>
    public void InitializePageView(int pageCount, int currentPage)
    {
        m_pageCount = Mathf.Max(1, pageCount);
        setPage(currentPage);
    }

    public void GoNextPage()
    {
        setPage(m_currentPage + 1);
    }

    public void GoBeforePage()
    {
        setPage(m_currentPage - 1);
    }

    private void setPage(int page)
    {
        m_currentPage = Mathf.Clamp(page, 1, m_pageCount);

        int childCount = m_content.childCount;
        for (int i = 0; i < childCount; i++)
        {
            m_content.GetChild(i).gameObject.SetActive(i == Mathf.Min(m_currentPage, childCount) - 1);
        }

        if (PageChanged != null)
            PageChanged(m_currentPage);
    }
}
