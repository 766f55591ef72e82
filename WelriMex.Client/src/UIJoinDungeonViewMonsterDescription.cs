/*
 * Shows a popup with a monster's name and description above the touched monster slot.
 * SetDescription fills the texts, places the panel and shows it. IsEnable tells the view whether
 * the popup is open.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinDungeonViewMonsterDescription : MonoBehaviour
{
	[SerializeField]
	private RectTransform m_rect;

	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private RectTransform m_arrowImageRect;

	private bool m_isEnable;

	public bool IsEnable
	{
		get
		{
			return this.m_isEnable;
		}
	}

	public void SetDescription(int monsterId, RectTransform monsterSlotRect)
	{
		// Unknown ids, including the 0 used for empty slots, give blank texts but still open the
		// popup.
		if (TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict.ContainsKey(monsterId))
		{
			MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[monsterId];
			this.setItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name));
			this.setItemDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.desc));
		}
		else
		{
			this.setItemName(string.Empty);
			this.setItemDescription(string.Empty);
		}
		this.setPosition(monsterSlotRect, 0f);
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

	private void setPosition(RectTransform monsterCardSlotRect, float adjustPosY)
	{
		// The panel is clamped to -135..135. The arrow takes the slot's x unclamped, so it keeps
		// pointing at the slot when the panel stops at the edge.
		float x = Mathf.Clamp(monsterCardSlotRect.anchoredPosition.x, -135f, 135f);
		this.m_rect.anchoredPosition = new Vector2(x, this.m_rect.anchoredPosition.y);
		this.m_arrowImageRect.anchoredPosition = new Vector2(monsterCardSlotRect.anchoredPosition.x, this.m_arrowImageRect.anchoredPosition.y);
	}

	public void Display(bool display)
	{
		this.m_rect.gameObject.SetActive(display);
		this.m_arrowImageRect.gameObject.SetActive(display);
		this.m_isEnable = display;
	}
}
