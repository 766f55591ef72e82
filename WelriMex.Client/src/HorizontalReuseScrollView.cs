/*
 * Horizontal-axis version of the reusable-cell scroll helper. The constructor passes the scroll
 * rect, data count, cell prefab, index-changed callback and cell spacing to the base class
 * setters. The overrides map content size, content position and cell placement onto the x axis of
 * the content and viewport rects.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorizontalReuseScrollView : AbstractReuseScrollViewHelper {
    public HorizontalReuseScrollView(int dataCount, ScrollRect scrollView, GameObject cellPrefab, int cellInterval, System.Action<int, GameObject> OnCellIndexChanged) {
        SetScrollRect(scrollView);
        SetMaxDataCount(dataCount);
        SetCellPrefab(cellPrefab);
        SetCellIndexChangedEvent(OnCellIndexChanged);
        SetProperties(cellInterval);
    }

    protected override void SetContentSize(float size) {
        Vector2 tempV2 = ContentRect.sizeDelta;
        tempV2.x = size;
        // Applies the width when it is positive or at least m_baseContentSize; a zero or negative
        // width is ignored unless it still reaches that base size.
        if (tempV2.x >= m_baseContentSize || size > 0.0f) {
            ContentRect.sizeDelta = tempV2;
        }
    }
    protected override void SetContentPos(float pos) {
        Vector3 tempV3 = ContentRect.localPosition;
        tempV3.x = pos;
        ContentRect.localPosition = tempV3;
    }

    protected override void SetCellPos(Transform cellTransform, float cellPos) {
        cellTransform.localPosition = Vector3.right * cellPos;
    }
    protected override float GetContentSize() {
        return ContentRect.sizeDelta.x;
    }

    protected override float GetContentPos() {
        return ContentRect.localPosition.x;
    }

    protected override float GetViewSize() {
        return ScrollViewRect.sizeDelta.x;
    }

    protected override int GetDirectionValue() {
        return 1;
    }
    /// <summary>
    /// First and last positions lie one interval beyond the current end cells, e.g. cells at x 0
    /// and 300 with interval 100 give -100 and 400. Both methods read m_cellObjects, so at least
    /// one cell object must exist.
    /// </summary>
    protected override Vector3 GetFirstPosition() {
        Vector3 firstPos = m_cellObjects[0].transform.localPosition;
        firstPos.x -= m_cellInterval;
        return firstPos;
    }
    protected override Vector3 GetLastPosition() {
        Vector3 lastPos = m_cellObjects[m_cellObjects.Count - 1].transform.localPosition;
        lastPos.x += m_cellInterval;
        return lastPos;
    }
}
