/*
 * Shows an equipment grade-up screen: the item's name and icon, its current and next grade icons,
 * the craft materials with owned against needed counts, and a priced grade-up button.
 * SetTargetEquipment stores the item and looks up its craft entry by craft_ID for the material
 * list and cost, and GetEquipment hands the stored item back. RefreshGradeupViewMaterial re-reads
 * only the material slots, so owned counts can be updated after the item bag changes without
 * rebuilding the rest.
 */
using PelbeLor.Library;

public class UIMonsterCardItemGradeupView : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textEquipmentName;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textEquipmentNameShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageBeforeEquipmentIcon;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageBeforeEquipmentGradeIcon;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageAfterEquipmentGradeIcon;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UnityEngine.Sprite> m_spriteListGradeIcon;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UIMaterialItemSlot> m_materialItemSlots;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textDescription;

	[UnityEngine.SerializeField]
	private PurchaseButton m_gradeupButton;

	/// <summary>
	/// Set only by SetTargetEquipment and null before its first call.
	/// </summary>
	private DCClient.Data.EquipmentItem m_equipment;

	public UIMonsterCardItemGradeupView() : base()
	{
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public DCClient.Data.EquipmentItem GetEquipment()
	{
		return this.m_equipment;
	}

	public void SetTargetEquipment(DCClient.Data.EquipmentItem equipment)
	{
		this.m_equipment = equipment;
		this.setEquipmentName(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name), equipment.Level);
		this.setEqiupmentIcon(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
		this.setEquipmentGradeIcon(equipment.EquipmentData.grade);
		// craft_ID must be a key of the craft table, or the dictionary indexer throws.
		WelriMex.Logic.CraftData craftData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[equipment.EquipmentData.craft_ID];
		this.setMaterialItems(craftData.materialList);
		this.setGradeupButton(craftData.cost);
		this.setDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_equipmentgradeupdescription"));
	}

	public void RefreshGradeupViewMaterial(DCClient.Data.EquipmentItem equipment)
	{
		// When the grade equals 6 the lookup is skipped and the slots keep what they showed.
		if (equipment.EquipmentData.grade != 6)
		{
			WelriMex.Logic.CraftData craftData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[equipment.EquipmentData.craft_ID];
			this.setMaterialItems(craftData.materialList);
		}
	}

	private void setEquipmentName(string name, int level)
	{
		string text = string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", level, name);
		this.m_textEquipmentName.text = text;
		this.m_textEquipmentNameShadow.text = text;
	}

	private void setEqiupmentIcon(UnityEngine.Sprite sprite)
	{
		this.m_imageBeforeEquipmentIcon.EnableSprite(sprite, true, 0.7f, 1f);
	}

	private void setEquipmentGradeIcon(int grade)
	{
		// With six sprites, grade 3 shows element 2 before and element 3 after; grade 6 shows
		// element 5 for both, since Min(6, 5) is 5.
		UnityEngine.Sprite sprite = this.m_spriteListGradeIcon[grade - 1];
		this.m_imageBeforeEquipmentGradeIcon.EnableSprite(sprite, true, 1f, 1f);
		// The after icon uses the next grade's sprite, or the last sprite at the top grade.
		UnityEngine.Sprite nextSprite = this.m_spriteListGradeIcon[System.Math.Min(grade, this.m_spriteListGradeIcon.Count - 1)];
		this.m_imageAfterEquipmentGradeIcon.EnableSprite(nextSprite, true, 1f, 1f);
	}

	private void setGradeupButton(int price)
	{
		this.m_gradeupButton.SetPrice(price);
		this.m_gradeupButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_gradeup"));
	}

	/// <summary>
	/// Each tuple is an item id and a needed count; a zero id or an index past the list hides the
	/// slot. Owned counts are read from the item bag at call time, which is why
	/// RefreshGradeupViewMaterial calls this again.
	/// </summary>
	private void setMaterialItems(System.Collections.Generic.List<System.Tuple<int, int>> materialItems)
	{
		for (int i = 0; i < this.m_materialItemSlots.Count; i++)
		{
			if (i < materialItems.Count && materialItems[i].Item1 != 0)
			{
				this.m_materialItemSlots[i].SetItemId(materialItems[i].Item1);
				this.m_materialItemSlots[i].SetItemCount(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materialItems[i].Item1), materialItems[i].Item2);
				this.m_materialItemSlots[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_materialItemSlots[i].gameObject.SetActive(false);
			}
		}
	}

	private void setDescription(string text)
	{
		this.m_textDescription.text = text;
	}
}
