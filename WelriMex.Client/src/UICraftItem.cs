/*
 * Shows one crafting recipe for a chosen result item and lets the player pick a quantity from 1 to
 * 10 before crafting. Display finds the recipe whose result matches the given id, and SetData
 * fills in the icon, name, description, material slots and price. Every later quantity change goes
 * through updateCount, which redraws materials, count, price and arrow sprites from m_count and
 * the stored recipe. The arrow buttons share one coroutine started by name: pointer-down starts it
 * and click stops it. Crafting checks gold before materials and, on success, refreshes materials
 * through UIManager and closes the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

using WelriMex.Logic;

public class UICraftItem : UIBase
{
	public enum CraftType
	{
		kInvalid = 0,
		kEquipment,
		kSkill,
	}

	[SerializeField] Image			m_imageResultItemIcon;		
	[SerializeField] Text			m_textResultItemName;		
	[SerializeField] Text			m_textResultItemNameShadow;	
	[SerializeField] Text			m_textCount;
	[SerializeField] Text			m_textCountShadow;
	[SerializeField] List<UIMaterialItemSlot>	m_materialSlots;
	[SerializeField] Text			m_textDescription;			
	[SerializeField] PurchaseButton			m_craftButton;				
	
	private CraftData m_currentCraftData;
	private ItemData m_resultItemData;
	private int m_craftId;
	/// <summary>
	/// The chosen craft quantity. The arrow guards and GetNumberOfCraftingCount keep it between 1
	/// and 10, and Close resets it to 1.
	/// </summary>
	private int m_count = 1;
	
	[SerializeField] GameObject		m_objectDownButton;		
	[SerializeField] Image			m_imageDownButton;			
	[SerializeField] Sprite			m_spriteEnableDownButton;	
	[SerializeField] Sprite			m_spriteDisableDownButton;	
	[SerializeField] GameObject		m_objectUpButton;			
	[SerializeField] Image			m_imageUpButton;			
	[SerializeField] Sprite			m_spriteEnableUpButton;	
	[SerializeField] Sprite			m_spriteDisableUpButton;	
	
	
	Stack<CraftData> m_stackCraftData;
	
	
	// Operations
	
	public override void Close()
	{
		// Resetting here makes the next display start at a quantity of one, because SetData reads
		// m_count and does not reset it.
		m_count = 1;
		this.gameObject.SetActive(false);
		SendClosedEvent();
	}

	public override void Dispose()
	{

	}

	public override UIType GetUIType() 
	{ 
		return UIType.kCraftItem; 
	}
	
	public override void Initialize()
	{
		m_isInitialized = true;

	}
	
	public override void Open()
	{
		
	}

    public override void Display(int materialId)
    {
        base.Display(materialId);
        
		// Every recipe is scanned. If several produce materialId, each one is applied in turn and
		// the last one enumerated stays shown. With no match nothing is set, and the panel keeps
		// its previous content.
		foreach (KeyValuePair<int,CraftData> entry in TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict)
		{
			if ( entry.Value.result_value == materialId )
			{
				m_craftId = entry.Key;
				m_currentCraftData = entry.Value;
				
                SetData(m_currentCraftData);
			}
		}

        

    }

	/// <summary>
	/// Material amounts and price are scaled by the current m_count; for example, a cost of 50 with
	/// m_count 3 shows 150. The result item must exist in ItemDataDict, or the indexer throws.
	/// </summary>
	public void SetData(CraftData craftData , int count = 1)
	{
		m_resultItemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[craftData.result_value];
		setResultItemIcon(CommonDCUILogic.GetItemResourcePath(m_resultItemData.resource));
		setResultItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_resultItemData.name));
		setCountText(m_count);
		setMaterials(craftData.materialList, m_count);
		setDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_resultItemData.desc));
		setPrice(craftData.cost * m_count);	
		setArrowButtons();
	}


    private void setResultItemIcon(Sprite sprite)
    {
        m_imageResultItemIcon.EnableSprite(sprite, true);
    }

    private void setResultItemName(string name)
    {
        m_textResultItemName.text = name;
        m_textResultItemNameShadow.text = name;
    }

    private void setCountText(int count)
    {
        m_textCount.text = count.ToString();
        m_textCountShadow.text = count.ToString();
    }

    private void setMaterials(List<Tuple<int, int>> materials, int count)
    {
        for (int i = 0; i < m_materialSlots.Count; i++)
        {
            // A slot is shown only for an existing list entry with a nonzero item id, because id 0
            // marks an empty entry. Slots past the end of the list are hidden.
            if (i < materials.Count && materials[i].Item1 != 0)
            {
                m_materialSlots[i].SetItemId(materials[i].Item1);

                // Passes the owned count and the total needed. For example, 4 per craft at
                // quantity 3 shows 12 required.
                m_materialSlots[i].SetItemCount(TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materials[i].Item1) ,  materials[i].Item2 * count);
                m_materialSlots[i].gameObject.SetActive(true);
            }
            else
            {
                m_materialSlots[i].gameObject.SetActive(false);
            }
        }
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    private void setPrice(int price)
    {
        m_craftButton.SetPrice(price);
        m_craftButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_craft"));
    }
	
	private void setArrowButtons()
	{
		// Down is drawn enabled above 1 and up below 10, matching the limits that the pointer-down
		// handlers and the coroutine enforce.
		m_imageDownButton.EnableSprite((m_count > 1) ? m_spriteEnableDownButton : m_spriteDisableDownButton, false);
		m_imageUpButton.EnableSprite((m_count < 10) ? m_spriteEnableUpButton : m_spriteDisableUpButton, false);
	}

	private void updateCount()
	{
		// Skipped until a recipe has been chosen, since every redraw needs its material list and
		// cost.
		if (m_currentCraftData != null)
		{
			setMaterials(m_currentCraftData.materialList, m_count);
			setCountText(m_count);
			setPrice(m_currentCraftData.cost * m_count);
			setArrowButtons();
		}
	}


	public void OnClickMaxButton()
	{
		m_count = GetNumberOfCraftingCount();
		updateCount();
	}

	/// <summary>
	/// Finds the largest affordable quantity. Each nonzero material gives owned / needed per craft
	/// using integer division, and the smallest result wins. For example, 10 owned of 3 needed
	/// gives 3 and 9 of 2 gives 4, so the result is 3. The result is capped at 10. It becomes 1
	/// when no material entry counted (it is still int.MaxValue) or when some material allows 0.
	/// </summary>
	private int GetNumberOfCraftingCount()
	{
		var count = int.MaxValue;

		for (int i = 0; i < m_currentCraftData.materialList.Count ; i++)
		{
			if (i < m_currentCraftData.materialList.Count  && m_currentCraftData.materialList[i].Item1 != 0)
			{
				var canCraftCount = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_currentCraftData.materialList[i].Item1) / m_currentCraftData.materialList[i].Item2 ;
				if (canCraftCount < count)
				{
					count = canCraftCount;
				}
			}
		}

		if (count >= 10)
		{
			count = 10;
		}

		return (count == int.MaxValue || count == 0) ? 1 : count;			
	}


	/// <summary>
	/// A click ends the repeat started by OnPointDownDownButton, which has already applied the
	/// first step. StopCoroutine with a name only stops coroutines that were started with that same
	/// name string.
	/// </summary>
	public void OnClickDownButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.StopCoroutine("autoCounting");
	}
	
	public void OnClickUpButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.StopCoroutine("autoCounting");
	}

	/// <summary>
	/// At the lower limit nothing starts. Otherwise any running repeat is stopped first, so only
	/// one run changes the count at a time.
	/// </summary>
	public void OnPointDownDownButton()
	{
		if(m_count <= 1)
			return;
			
		this.StopCoroutine("autoCounting");
		this.StartCoroutine("autoCounting", false);
	}
	
	public void OnPointDownUpButton()
	{
		if(m_count >= 10)
			return;
			
		this.StopCoroutine("autoCounting");
		this.StartCoroutine("autoCounting", true);
	}
	
	/// <summary>
	/// Applies one step at once, waits half a second, then steps every 0.1 s while the count stays
	/// strictly between 1 and 10. Going up from 1, this gives 2, then 3 through 10, and the loop
	/// ends on reaching 10; a click usually stops it earlier.
	/// </summary>
	IEnumerator autoCounting(bool isUp)
	{
		m_count += isUp ? 1 : -1;
		updateCount();
		yield return new WaitForSeconds(0.5f);
		while (m_count > 1 && m_count < 10)
		{
			m_count += isUp ? 1 : -1;
			updateCount();
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public void OnClickPopupCraftButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Looks up the recipe again by m_craftId, so that id must still be present in
		// CraftDataDict.
		var selectedCraftData = TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[m_craftId];

		var consumeGold = selectedCraftData.cost * m_count;
		var haveEnoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(consumeGold);
		var haveEnoughItems = TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(selectedCraftData.materialList, m_count);

		// Gold is checked first, so a player short of both gold and materials sees only the gold
		// alert.
		if ( haveEnoughGold == false )
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			// Button index 1 of the alert opens the currency panel and switches it to tab 3.
			popupViewDelegate.ButtonClicked += (index) => {
				if (index == 1)
				{
					var shopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					shopCurrency.OnTab(3);
				}
			};
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
		}
		else if (haveEnoughItems == false)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
		}
		else
		{
			// A null or empty error string means success. Materials are then refreshed through
			// UIManager and this panel closes, which also resets the count to 1.
			TMonoSingleton<UserManager>.Instance.CraftItem(m_craftId , m_count , (error) => {
				if (string.IsNullOrEmpty(error))
				{
					TMonoSingleton<UIManager>.Instance.MaterialRefresh();
					Close();
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup("Item crafting failed...\n(타입: " + error + ")");
				}
			});
		}
	}
}
