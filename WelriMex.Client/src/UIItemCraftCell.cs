/*
 * Draws one row of the recipe list, with the result item's icon, its name and how many times the
 * player can craft it, and reports clicks to the owning list. SetData stores the row's index,
 * craft id and recipe. OnClickCellButton passes those values back through the callback set by
 * SetSelectedSlotEvent.
 */
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIItemCraftCell : MonoBehaviour
{
	[SerializeField] Image	m_imageBackground;
	[SerializeField] Image	m_imageResultIcon;
	[SerializeField] Text	m_textName;
	[SerializeField] Text	m_textNameShadow;
	[SerializeField] Text	m_textCraftingPossibleTheNumber;
	[SerializeField] Image	m_imageEnableBorder;
	
	Action<int /*Index*/, int /*CraftItemId*/, CraftData> m_selectedSlot;

	int m_index;
	int m_craftId;

	CraftData m_currentCraftData;

	public void SetData(int index, int craftId, CraftData craftData)
	{
		m_index = index;
		m_craftId = craftId;
		m_currentCraftData = craftData;

		// When the result item data is missing, the row shows a placeholder name and a blank count
		// instead of throwing.
		if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(craftData.result_value))
		{
			var resultItemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[craftData.result_value];

			setResultItemIcon(CommonDCUILogic.GetItemResourcePath(resultItemData.resource));
			setResultItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(resultItemData.name));
			setCraftingPossibleCountText(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_craftingpossiblethenumber"), getCraftingPossibleCount(craftData.materialList)));
		}
		else
		{
			setResultItemIcon(null);
			setResultItemName("Not found item data.");
			setCraftingPossibleCountText(string.Empty);
		}

	}

    private void setResultItemIcon(Sprite sprite)
    {
        m_imageResultIcon.EnableSprite(sprite, true);
    }

    private void setResultItemName(string name)
	{
		m_textName.text = name;
		m_textNameShadow.text = name;
	}

	private void setCraftingPossibleCountText(string text)
	{
		m_textCraftingPossibleTheNumber.text = text;
	}

	/// <summary>
	/// Takes the minimum of owned / needed over nonzero material ids, stopping at 0 as soon as one
	/// material is short. For example, 5 owned of 2 needed gives 2 and 9 of 3 gives 3, so the
	/// result is 2. With no counted material the result stays int.MaxValue.
	/// </summary>
	private int getCraftingPossibleCount(List<Tuple<int, int>> materials)
	{
		var craftingPossibleCount = int.MaxValue;
		for (var i = 0; i < materials.Count; ++i)
		{
			if (materials[i].Item1 == 0)	continue;

			var haveItemCount = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materials[i].Item1);
			var craftingPossibleCountByMaterial = haveItemCount / materials[i].Item2;
			if (craftingPossibleCountByMaterial < 1)
			{
				craftingPossibleCount = 0;
				break;
			}
			else
			{
				if (craftingPossibleCount > craftingPossibleCountByMaterial)
				{
					craftingPossibleCount = craftingPossibleCountByMaterial;
				}
			}
		}

		return craftingPossibleCount;
	}

	public void SetSelectedSlotEvent(Action<int, int, CraftData> selectedSlot)
	{
		m_selectedSlot = selectedSlot;
	}
	
	public void DisplayEnableBorder(bool display)
	{
		m_imageEnableBorder.enabled = display;
	}
	
	/// <summary>
	/// Without a callback the click does nothing.
	/// </summary>
	public void OnClickCellButton()
	{
		if (m_selectedSlot != null)
		{
			m_selectedSlot.Invoke(m_index, m_craftId, m_currentCraftData);
		}
	}
}
