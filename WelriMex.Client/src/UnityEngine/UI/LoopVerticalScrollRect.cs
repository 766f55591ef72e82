/*
 * Specializes the looping scroll rect for vertical scrolling. It measures items by height and maps
 * the scroll axis to y. In each UpdateItems call it may add or remove one item at the bottom and
 * one at the top, depending on how far the content edges sit from the viewport edges. The
 * inherited threshold field sets how far content may overhang before an item is removed, and it
 * grows as larger items are added.
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Extent along the scroll axis plus spacing. With a grid every item counts as one cell, so
        /// spacing 10 and cell height 100 give 110; without one, the item's preferred layout height
        /// is used.
        /// </summary>
        protected override float GetSize(RectTransform item)
        {
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();
            
            // The vertical axis uses sign -1. A grid with any constraint other than a fixed column
            // count only logs an error.
            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            if(layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // The content bottom is less than 1 unit below the viewport bottom, or above it, so
            // one more item is appended at the end.
            if (viewBounds.min.y < contentBounds.min.y + 1)
            {
                // add: content bottom line touch viewport bottom line
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // Keeps the removal threshold above the largest added item. A 110-high item
                    // with threshold 50 sets it to 121, so after appending, the 110 overhang is
                    // under 121 and that item is not removed on the next update.
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // remove: content bottom line remove viewport bottom line
                float size = DeleteItemAtEnd();
                if (size > 0)
                {
                    // don't recalculate contentBounds
                    changed = true;
                }
            }

            if (viewBounds.max.y > contentBounds.max.y - 1)
            {
                // add: content top line touch viewport top line
                float size = NewItemAtStart();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                // remove: content top line remove viewport top line
                float size = DeleteItemAtStart();
                if (size > 0)
                {
                    // don't recalculate contentBounds
                    changed = true;
                }
            }

            return changed;
        }
    }
}
