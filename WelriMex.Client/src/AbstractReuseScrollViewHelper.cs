/*
 * Recycles a small pool of cell objects inside a ScrollRect so that a list of any length scrolls
 * with only about a screen's worth of instances. Subclasses supply the scroll axis through the
 * abstract size, position and direction members. This class keeps the pool ordered front to back
 * and stores each cell's data index in its object name. It grows or shrinks the content by one
 * cell interval whenever a cell moves from one end to the other. Setup calls SetScrollRect,
 * SetCellPrefab and SetMaxDataCount before SetProperties, because cell generation reads all three,
 * and each cell given a new index is reported through CellIndexChanged.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractReuseScrollViewHelper
{
    /// <summary>
    /// Receives a data index and the cell now showing it; it is called only for reassigned cells
    /// whose index is not negative.
    /// </summary>
    public Action<int, GameObject> CellIndexChanged = null;

    private GameObject m_cellPrefab;
    private ScrollRect m_scrollView;
    private Transform m_parent = null;

    /// <summary>
    /// Data index of the last cell in the pool, read back from that cell's name; the cells before
    /// it hold consecutive smaller indices.
    /// </summary>
    private int m_lastIndex = 0;

    /// <summary>
    /// Pooled cells in display order, first to last, each named with the data index it currently
    /// shows.
    /// </summary>
    protected List<GameObject> m_cellObjects;
    /// <summary>
    /// Content size for the pool alone, never smaller than the view size.
    /// </summary>
    protected float m_baseContentSize = 0f;
    protected float m_cellInterval = 0f;

    private int m_MaxDataCount;
    /// <summary>
    /// Always one less than m_MaxDataCount, so it is -1 when there is no data.
    /// </summary>
    private int m_LastDataIndex;

    private RectTransform m_scrollViewRect;
    protected abstract float GetViewSize();

    protected abstract float GetContentSize();
    protected abstract float GetContentPos();
    protected abstract int GetDirectionValue();

    protected abstract void SetContentSize(float size);
    protected abstract void SetContentPos(float pos);

    protected abstract void SetCellPos(Transform cellTransform, float pos);

    protected abstract Vector3 GetFirstPosition();
    protected abstract Vector3 GetLastPosition();

    protected RectTransform ScrollViewRect
    {
        get
        {
            // Looked up once on first use and cached afterwards.
            if (null == m_scrollViewRect)
                m_scrollViewRect = m_scrollView.GetComponent<RectTransform>();
            return m_scrollViewRect;
        }
    }

    protected RectTransform ContentRect
    {
        get { return m_scrollView.content; }
    }

    public int GetCurrentMaxData()
    {
        return m_MaxDataCount;
    }

    protected void SetMaxDataCount(int dataCount)
    {
        m_LastDataIndex = dataCount - 1;
        m_MaxDataCount = dataCount;
    }

    protected void SetScrollRect(ScrollRect scrollView)
    {
        m_scrollView = scrollView;
        // Every scroll change re-checks whether a cell must be recycled.
        m_scrollView.onValueChanged.AddListener(onValueChanged);
    }

    protected void SetCellPrefab(GameObject cellPrefab)
    {
        m_cellPrefab = cellPrefab;
    }

    protected void SetCellIndexChangedEvent(Action<int, GameObject> cellIndexChanged)
    {
        CellIndexChanged = cellIndexChanged;
    }

    protected void SetProperties(int cellInterval)
    {
        // The interval is the distance between neighbouring cell positions and also the size one
        // cell adds to or removes from the content.
        m_cellInterval = cellInterval;

        m_cellObjects = new List<GameObject>();

        // Cells are created first because the last index and the base size are both computed from
        // the pool.
        GenerateCellObjects();
        updateLastIndexValue();
        updateBaseContentSize();

        SetContentSize(m_baseContentSize);

        Refresh();
    }

    private int GenerateCellObjects()
    {
        // One cell per interval that fits in the view plus four spares, capped at the data count:
        // a 500 view with a 100 interval gives 9 cells, or 6 when only 6 items exist.
        var generateCount = Mathf.Clamp((int)(GetViewSize() / m_cellInterval) + 4, 0, m_MaxDataCount);

        var diff = generateCount - m_cellObjects.Count;

        // Surplus cells are destroyed from the end of the list.
        if (diff < 0)
        {
            diff = Mathf.Abs(diff);
            for (var i = 0; i < diff; ++i)
            {
                if (m_cellObjects.Count > 0)
                {
                    GameObject.Destroy(m_cellObjects[m_cellObjects.Count - 1]);
                    m_cellObjects.RemoveAt(m_cellObjects.Count - 1);
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            // New cells go under the parent set by SetCellParent, or under the content transform
            // when none was set.
            var parent = null == m_parent ? m_scrollView.content.transform : m_parent;
            for (var i = 0; i < diff; ++i)
            {
                GameObject instantiatedObject = InstantiationHelper.Instantiate(m_cellPrefab, parent, false);
                if (false == instantiatedObject.activeSelf)
                    instantiatedObject.SetActive(true);

                // Each new cell takes the slot after the cells already in the list.
                SetCellPos(instantiatedObject.transform, GetDirectionValue() * m_cellInterval * m_cellObjects.Count);

                m_cellObjects.Add(instantiatedObject);
                m_cellObjects[m_cellObjects.Count - 1].name = (m_cellObjects.Count - 1).ToString();
            }
        }

        return m_cellObjects.Count;
    }

    private void updateLastIndexValue()
    {
        // When the name does not parse, TryParse leaves m_lastIndex at 0.
        if (m_cellObjects.Count > 0)
            int.TryParse(m_cellObjects[m_cellObjects.Count - 1].name, out m_lastIndex);
    }

    private void updateBaseContentSize()
    {
        // Clamp with a minimum above the maximum returns the minimum, so the result is the larger
        // of pool length and view size: 6 cells at 100 give 600 in a 500 view, while 3 cells give
        // 500.
        m_baseContentSize = Mathf.Clamp((m_cellObjects.Count) * m_cellInterval, GetViewSize(),
            m_cellObjects.Count * m_cellInterval);
    }

    void onValueChanged(Vector2 vec2)
    {
        if (0 == m_cellObjects.Count)
            return;

        // The trailing edge of the content has come inside the view and data remains past the last
        // cell, so the first cell moves behind the last one and the content grows by one interval.
        if (GetContentSize() + GetDirectionValue() * GetContentPos() < GetViewSize() && m_MaxDataCount > m_lastIndex + 1)
        {
            GameObject targetObj = ChangeFirstCellToLastCell();
            m_lastIndex++;
            targetObj.name = m_lastIndex.ToString();
            SetContentSize(GetContentSize() + m_cellInterval);
            SendCellIndexChangedEvent(m_lastIndex, targetObj);
        }
        else if (GetContentSize() > m_baseContentSize && (GetContentSize() + GetDirectionValue() * GetContentPos()) > m_baseContentSize)
        {
            // This runs only when a data index exists before the first cell: with 9 cells and last
            // index 12 the first cell shows 4, the moved cell takes 3 and the last index drops to
            // 11.
            if (m_lastIndex - m_cellObjects.Count >= 0)
            {
                GameObject targetObj = ChangeLastCellToFirstCell();
                m_lastIndex--;
                int index = m_lastIndex - (m_cellObjects.Count - 1);
                targetObj.name = index.ToString();
                SetContentSize(GetContentSize() - m_cellInterval);
                SendCellIndexChangedEvent(index, targetObj);
            }
        }
    }

    private GameObject ChangeLastCellToFirstCell()
    {
        GameObject last = m_cellObjects[m_cellObjects.Count - 1];
        last.transform.localPosition = GetFirstPosition();
        m_cellObjects.Remove(last);
        m_cellObjects.Insert(0, last);

        return last;
    }

    private GameObject ChangeFirstCellToLastCell()
    {
        GameObject first = m_cellObjects[0];
        first.transform.localPosition = GetLastPosition();
        m_cellObjects.Remove(first);
        m_cellObjects.Add(first);

        return first;
    }

    private void SendCellIndexChangedEvent(int index, GameObject cellObject)
    {
        // Negative indices belong to cells with no data slot and are not reported.
        if (index < 0)
            return;

        if (null != CellIndexChanged)
            CellIndexChanged(index, cellObject);
    }


    public void SetCellParent(Transform parent)
    {
        m_parent = parent;
    }


    public void ChangeData(int dataCount)
    {
        // Scroll inertia is stopped before any cell is repositioned.
        StopScrollView();

        // Refresh then adds or destroys cells for the new count and realigns them.
        SetMaxDataCount(dataCount);
        Refresh();
    }

    public void Reset()
    {
        StopScrollView();
        // Maps each data index to its cell, counting back from the last cell in the list.
        for (int i = m_lastIndex; i > m_lastIndex - m_cellObjects.Count; --i)
        {
            // With last index 12 and 9 cells, index 12 maps to list slot 8 and index 4 maps to
            // slot 0; the content size and scroll position are left as they are.
            var cell = m_cellObjects[i - m_lastIndex + m_cellObjects.Count - 1];
            SetCellPos(cell.transform, -1 * i * m_cellInterval);
            SendCellIndexChangedEvent(i, cell);
            cell.name = i.ToString();
        }
        updateLastIndexValue();
    }

    public void ResetPosition()
    {
        StopScrollView();
        // Cells are renamed from 0 upward, and the content then returns to the base size at its
        // starting position.
        for (int i = 0; i < m_cellObjects.Count; ++i)
        {
            SetCellPos(m_cellObjects[i].transform, -1 * i * m_cellInterval);
            SendCellIndexChangedEvent(i, m_cellObjects[i]);
            m_cellObjects[i].name = i.ToString();
        }

        m_scrollView.horizontalNormalizedPosition = 0;
        m_scrollView.verticalNormalizedPosition = 0;

        SetContentSize(m_baseContentSize);
        SetContentPos(0);
        updateLastIndexValue();
    }

    public void Refresh()
    {
        StopScrollView();

        GenerateCellObjects();

        updateLastIndexValue();
        updateBaseContentSize();

        // When the data has shrunk below the last cell's index, the pool is moved so that its last
        // cell shows the last data item; otherwise each cell's current index is reported again.
        if (m_lastIndex > m_LastDataIndex)
            MoveAt(m_MaxDataCount - m_cellObjects.Count);
        else
        {
            var startIndex = m_lastIndex - (m_cellObjects.Count - 1);
            for (var i = 0; i < m_cellObjects.Count; ++i)
            {
                SendCellIndexChangedEvent(startIndex + i, m_cellObjects[i]);
            }
        }

    }


    public void MoveAt(int index)
    {
        // Starting indices outside the data range are ignored.
        if (index > m_LastDataIndex || index < 0)
            return;

        StopScrollView();

        // The target is the index of the last cell, capped at the last data index, so the pool
        // covers targetIndex minus Count plus 1 through targetIndex.
        var targetIndex = Mathf.Clamp(index + (m_cellObjects.Count - 1), 0, m_LastDataIndex);
        for (int i = 0; i < m_cellObjects.Count; ++i)
        {
            var cellIndex = targetIndex + (i - m_cellObjects.Count + 1);
            SetCellPos(m_cellObjects[i].transform, GetDirectionValue() * cellIndex * m_cellInterval);
            m_cellObjects[i].name = cellIndex.ToString();
            SendCellIndexChangedEvent(cellIndex, m_cellObjects[i]);
        }

        // With interval 100, 9 cells, 50 items and MoveAt(20), the cells show 20 to 28, the
        // content becomes 2900 and the position becomes 2900 minus the 900 base, which is 2000.
        SetContentSize((targetIndex + 1) * m_cellInterval);
        SetContentPos(GetContentSize() - m_baseContentSize);
        updateLastIndexValue();
    }

    public void StopScrollView()
    {
        m_scrollView.StopMovement();
    }
}
