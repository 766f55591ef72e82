// Stand-in for the LoopScrollRect Unity UI extension (base of the client's LoopVerticalScrollRect):
// a scroll view over totalCount cells. Each cell is a copy of cellPrefab (a placeholder unless
// set) under content, filled by the update-cell event. All cells are kept, none is recycled. Cells are
// built while the view is shown (none is visible in a hidden one): a view refilled while hidden builds
// them when it is shown, with the update-cell event it has by then.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LoopScrollRect : ScrollRect
	{
		static readonly List<LoopScrollRect> s_instances = new List<LoopScrollRect>();

		[NonSerialized] public int totalCount;
		[NonSerialized] public int itemTypeStart;
		int itemTypeEnd;
		protected float threshold;
		protected int directionSign;
		protected GridLayoutGroup m_GridLayout;
		readonly List<GameObject> m_cells = new List<GameObject>();
		Action<GameObject, int> m_updateCell;
		GameObject m_cellPrefab;

		protected abstract float GetSize(RectTransform item);
		protected abstract float GetDimension(Vector2 vector);
		protected abstract Vector2 GetVector(float value);
		/// <summary>
		/// Nothing in this stub calls UpdateItems, so scrolling never adds or removes cells,
		/// whereas the library calls it as the view moves to build and drop cells.
		/// </summary>
		protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

		public GameObject cellPrefab
		{
			get
			{
				if (m_cellPrefab == null)
				{
					m_cellPrefab = new GameObject(name + " Cell") { m_placeholder = true, m_asset = true };
				}
				return m_cellPrefab;
			}
			set { m_cellPrefab = value; }
		}

		protected float contentSpacing
		{
			get
			{
				if (m_GridLayout != null)
				{
					return Mathf.Abs(GetDimension(m_GridLayout.spacing));
				}
				var layout = content == null ? null : (HorizontalOrVerticalLayoutGroup)content.gameObject.Peek(typeof(HorizontalOrVerticalLayoutGroup));
				return layout == null ? 0f : layout.spacing;
			}
		}

		int RowSize
		{
			get { return m_GridLayout == null ? 1 : m_GridLayout.constraintCount; }
		}

		protected override void Awake()
		{
			s_instances.Add(this);
		}

		protected override void OnEnable()
		{
			while (itemTypeEnd < totalCount)
			{
				NewItemAtEnd();
			}
		}

		protected override void OnDestroy()
		{
			s_instances.Remove(this);
		}

		public static void FireRefresh()
		{
			foreach (LoopScrollRect scroll in s_instances.ToArray())
			{
				if (scroll != null && scroll.isActiveAndEnabled)
				{
					scroll.RefreshCells();
				}
			}
		}

		public void SetUpdateCellEvent(Action<GameObject, int> updateCell)
		{
			m_updateCell = updateCell;
		}

		GameObject NewCell(int index, bool atStart)
		{
			GameObject cell = Object.Instantiate(cellPrefab, content, false);
			if (atStart)
			{
				cell.transform.SetAsFirstSibling();
				m_cells.Insert(0, cell);
			}
			else
			{
				m_cells.Add(cell);
			}
			m_updateCell?.Invoke(cell, index);
			return cell;
		}

		void RemoveCell(int at)
		{
			Object.DestroyImmediate(m_cells[at]);
			m_cells.RemoveAt(at);
		}

		protected float NewItemAtEnd()
		{
			if (itemTypeEnd >= totalCount)
			{
				return 0f;
			}
			float size = 0f;
			for (int i = 0; i < RowSize && itemTypeEnd < totalCount; i++)
			{
				size = Mathf.Max(size, GetSize((RectTransform)NewCell(itemTypeEnd++, false).transform));
			}
			return size;
		}

		protected float NewItemAtStart()
		{
			if (itemTypeStart <= 0)
			{
				return 0f;
			}
			float size = 0f;
			for (int i = 0; i < RowSize && itemTypeStart > 0; i++)
			{
				size = Mathf.Max(size, GetSize((RectTransform)NewCell(--itemTypeStart, true).transform));
			}
			return size;
		}

		protected float DeleteItemAtEnd()
		{
			float size = 0f;
			for (int i = 0; i < RowSize && itemTypeEnd > itemTypeStart; i++)
			{
				size = Mathf.Max(size, GetSize((RectTransform)m_cells[m_cells.Count - 1].transform));
				RemoveCell(m_cells.Count - 1);
				itemTypeEnd--;
			}
			return size;
		}

		protected float DeleteItemAtStart()
		{
			float size = 0f;
			for (int i = 0; i < RowSize && itemTypeEnd > itemTypeStart; i++)
			{
				size = Mathf.Max(size, GetSize((RectTransform)m_cells[0].transform));
				RemoveCell(0);
				itemTypeStart++;
			}
			return size;
		}

		public void RefillCells(int offset = 0)
		{
			m_GridLayout = content == null ? null : (GridLayoutGroup)content.gameObject.Peek(typeof(GridLayoutGroup));
			while (m_cells.Count > 0)
			{
				RemoveCell(0);
			}
			itemTypeStart = itemTypeEnd = Mathf.Clamp(offset - offset % RowSize, 0, Math.Max(totalCount, 0));
			while (isActiveAndEnabled && itemTypeEnd < totalCount)
			{
				NewItemAtEnd();
			}
			verticalNormalizedPosition = 1f;
		}

		public void RefreshCells()
		{
			while (itemTypeEnd > totalCount && itemTypeEnd > itemTypeStart)
			{
				RemoveCell(m_cells.Count - 1);
				itemTypeEnd--;
			}
			for (int i = 0; i < m_cells.Count; i++)
			{
				m_updateCell?.Invoke(m_cells[i], itemTypeStart + i);
			}
			while (isActiveAndEnabled && itemTypeEnd < totalCount)
			{
				NewItemAtEnd();
			}
		}
	}
}
