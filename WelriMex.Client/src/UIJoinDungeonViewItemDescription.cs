/*
 * Shows a popup with the name and description of a drop item, placed over the icon the player
 * touched. SetDescription fills the texts, positions the popup and shows it. Display, which sets
 * m_isEnable, is what the owning view checks before it moves or closes the popup.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinDungeonViewItemDescription : MonoBehaviour
{
	[SerializeField]
	private RectTransform m_rect;

	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private RectTransform m_arrowImageRect;

	/// <summary>
	/// The panel's x is clamped to this range so it stays inside its parent.
	/// </summary>
	[SerializeField]
	private float m_minimunX = -135f;

	[SerializeField]
	private float m_maximunX = 135f;

	/// <summary>
	/// The arrow has a wider range than the panel, so it can keep pointing at an icon near the edge
	/// while the panel stops at its own limit.
	/// </summary>
	[SerializeField]
	private float m_minimunXForArrow = -250f;

	[SerializeField]
	private float m_maximunXForArrow = 250f;

	private bool m_isEnable;

	public bool IsEnable
	{
		get
		{
			return this.m_isEnable;
		}
	}

	/// <summary>
	/// An id missing from the item data, such as the 0 used for empty slots, still opens the popup
	/// with blank texts.
	/// </summary>
	public void SetDescription(int itemId, RectTransform itemSlotRect, float adjustPosX = 0, float adjustPosY = 0)
	{
		if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(itemId))
		{
			ItemData itemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[itemId];
			this.setItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(itemData.name));
			this.setItemDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(itemData.desc));
		}
		else
		{
			this.setItemName(string.Empty);
			this.setItemDescription(string.Empty);
		}
		this.setPosition(itemSlotRect, adjustPosY, adjustPosX);
		this.Display(true);
	}

	private void setItemName(string name)
	{
		this.m_textName.text = name;
	}

	private void setItemDescription(string description)
	{
		this.m_textDescription.text = description;
	}

	private void setPosition(RectTransform monsterCardSlotRect, float adjustPosY, float adjustPosX)
	{
		// Both positions come from the slot's x plus the offset. For example, slot x 200 with no
		// offset puts the panel at 135 and the arrow at 200.
		float x = Mathf.Clamp(monsterCardSlotRect.anchoredPosition.x + adjustPosX, this.m_minimunX, this.m_maximunX);
		float x2 = Mathf.Clamp(monsterCardSlotRect.anchoredPosition.x + adjustPosX, this.m_minimunXForArrow, this.m_maximunXForArrow);
		// A zero Y offset keeps the current heights. Any other value places the panel at offset +
		// 255 and the arrow at offset + 248.
		if (adjustPosY != 0f)
		{
			this.m_rect.anchoredPosition = new Vector2(x, adjustPosY + 255f);
			this.m_arrowImageRect.anchoredPosition = new Vector2(x2, adjustPosY + 248f);
		}
		else
		{
			this.m_rect.anchoredPosition = new Vector2(x, this.m_rect.anchoredPosition.y);
			this.m_arrowImageRect.anchoredPosition = new Vector2(x2, this.m_arrowImageRect.anchoredPosition.y);
		}
	}

	public void Display(bool display)
	{
		this.m_rect.gameObject.SetActive(display);
		this.m_arrowImageRect.gameObject.SetActive(display);
		this.m_isEnable = display;
	}
}
