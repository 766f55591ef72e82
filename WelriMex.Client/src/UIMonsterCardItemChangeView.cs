/*
 * Shows the equipment about to be changed: a name with a coloured level prefix, its icon and grade
 * icon, and a change button priced from the global equipment_change_cost value. SetTargetEquipment
 * fills the name, icons and button in one call.
 */
using PelbeLor.Library;

public class UIMonsterCardItemChangeView : UnityEngine.MonoBehaviour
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
	private System.Collections.Generic.List<UnityEngine.Sprite> m_spriteListGradeIcon;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textDescription1;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textDescription2;

	[UnityEngine.SerializeField]
	private PurchaseButton m_changeButton;

	public UIMonsterCardItemChangeView() : base()
	{
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public void SetTargetEquipment(DCClient.Data.EquipmentItem equipment)
	{
		// The name is the level inside a colour tag, a space, then the localized name; level 3
		// gives Lv.3 before the name.
		string equipmentName = string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", equipment.Level, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name));
		this.setEquipmentName(equipmentName);
		this.setEqiupmentIcon(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
		this.setEquipmentGrade(equipment.EquipmentData.grade);
		// The price comes from global data and is the same for every item.
		this.setPrice(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.equipment_change_cost);
	}

	private void setEquipmentName(string name)
	{
		this.m_textEquipmentName.text = name;
		this.m_textEquipmentNameShadow.text = name;
	}

	private void setEqiupmentIcon(UnityEngine.Sprite sprite)
	{
		this.m_imageBeforeEquipmentIcon.EnableSprite(sprite, true, 0.7f, 1f);
	}

	private void setEquipmentGrade(int grade)
	{
		// Grade is 1-based and the sprite list 0-based: grade 1 uses element 0, so grade must run
		// from 1 to the list's Count.
		this.m_imageBeforeEquipmentGradeIcon.EnableSprite(this.m_spriteListGradeIcon[grade - 1], true, 1f, 1f);
	}

	private void setPrice(int price)
	{
		this.m_changeButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_changeequipment"));
		this.m_changeButton.SetPrice(price);
	}
}
