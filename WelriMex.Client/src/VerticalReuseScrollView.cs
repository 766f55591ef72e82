/*
 * Supplies the vertical axis to a reusable-cell scroll helper. The constructor passes its setup to
 * the base class. The overrides read and write content size, content position and cell positions
 * on y only, with cells laid out downward.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class VerticalReuseScrollView : AbstractReuseScrollViewHelper
{
    public VerticalReuseScrollView(int dataCount, ScrollRect scrollView, GameObject cellPrefab, int cellInterval, System.Action<int, GameObject> OnCellIndexChanged, Transform parent = null)
    {
        SetScrollRect(scrollView);
        SetMaxDataCount(dataCount);
        SetCellPrefab(cellPrefab);
        SetCellIndexChangedEvent(OnCellIndexChanged);
        SetProperties(cellInterval);

        // The cell parent is set only when one is passed.
        if (null != parent)
        {
            SetCellParent(parent);
        }
    }

    protected override void SetContentSize(float size)
    {
        Vector2 contentSize = ContentRect.sizeDelta;
        contentSize.y = size;

        // A positive size is always applied. A zero or negative size applies only when it still
        // reaches m_baseContentSize, so size 0 with a base of 300 is ignored.
        if (contentSize.y >= m_baseContentSize || size > 0)
        {
            ContentRect.sizeDelta = contentSize;
        }
    }

    protected override void SetContentPos(float pos)
    {
        Vector3 contentLocalPos = ContentRect.localPosition;
        contentLocalPos.y = pos;

        ContentRect.localPosition = contentLocalPos;
    }

    protected override void SetCellPos(Transform cellTransform, float cellPos)
    {
        // x and z reset to zero, so cells line up in one column at the parent's origin.
        Vector3 objectLocalPos = Vector3.zero;
        objectLocalPos.y = cellPos;

        cellTransform.localPosition = objectLocalPos;
    }

    protected override float GetContentSize()
    {
        return ContentRect.sizeDelta.y;
    }

    protected override float GetContentPos()
    {
        return ContentRect.localPosition.y;
    }

    protected override float GetViewSize()
    {
        return ScrollViewRect.sizeDelta.y;
    }

    protected override int GetDirectionValue()
    {
        return -1;
    }

    protected override Vector3 GetFirstPosition()
    {
        Vector3 localPosition = m_cellObjects[0].transform.localPosition;
        // Returns a point one interval above the first cell and needs at least one cell object.
        // With the first cell at y -100 and an interval of 120, this gives 20.
        localPosition.y += m_cellInterval;

        return localPosition;
    }

    protected override Vector3 GetLastPosition()
    {
        Vector3 localPosition = m_cellObjects[m_cellObjects.Count - 1].transform.localPosition;
        localPosition.y -= m_cellInterval;

        return localPosition;
    }
}
