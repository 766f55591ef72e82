/*
 * The equipment version of the card face. SetEquipment restarts the start animation and sets the
 * icon, grade icon and name from the equipment data. It then writes the item's abilities into a
 * fixed set of stat text rows. A description panel holding those rows can be toggled on and off.
 */
using System.Collections.Generic;
using DCClient.Data;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIShopMonsterCardGachaCardUIForEquipment : MonoBehaviour
{
	[SerializeField]
	private GameObject m_objectFrontUI;

	[SerializeField]
	private Image m_imageEquipment;

	[SerializeField]
	private Image m_imageEquipmentGradeIcon;

	[SerializeField]
	private List<Sprite> m_spriteListGradeIcon;

	[SerializeField]
	private Text m_textEquipmentName;

	[SerializeField]
	private Text m_textEquipmentNameShadow;

	[SerializeField]
	private Animator m_animator;

	[SerializeField]
	private string m_startAnimationStateName;

	[SerializeField]
	private string m_openAnimationStateName;

	[SerializeField]
	private GameObject m_objectEquipmentDescription;

	[SerializeField]
	private List<Text> m_textListStatName;

	[SerializeField]
	private List<Text> m_textListStatNameShadow;

	[SerializeField]
	private List<Text> m_textListStatValue;

	[SerializeField]
	private List<Text> m_textListStatValueShadow;

	public void SetEquipment(global::WelriMex.Logic.EquipmentInfo equipmentInfo, global::WelriMex.Logic.EquipmentData equipmentData)
	{
		this.m_objectFrontUI.SetActive(false);
		this.m_animator.Play(this.m_startAnimationStateName, 0, 0f);
		this.setEquipmentIcon(CommonDCUILogic.GetItemResourcePath(equipmentData.resource));
		this.setEquipmentGradeIcon(equipmentData.grade);
		this.setEquipmentName(LogicDataManager.Instance.StringBagStorage.GetString(equipmentData.name));
		this.setDescription(equipmentInfo.ability);
	}

	private void setEquipmentIcon(Sprite sprite)
	{
		this.m_imageEquipment.EnableSprite(sprite, true, 1f, 1f);
	}

	private void setEquipmentGradeIcon(int grade)
	{
		// Grade maps to index grade minus one, so grade 1 uses the first sprite.
		this.m_imageEquipmentGradeIcon.EnableSprite(this.m_spriteListGradeIcon[grade - 1], true, 1f, 1f);
	}

	private void setEquipmentName(string name)
	{
		this.m_textEquipmentName.text = name;
		this.m_textEquipmentNameShadow.text = name;
	}

	public void Open()
	{
		this.m_animator.Play(this.m_openAnimationStateName, 0, 0f);
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	private void setDescription(List<global::WelriMex.Logic.EquipmentAbilityInfo> abilityList)
	{
		// The row count comes from m_textListStatName, so the other three text lists must be at
		// least as long.
		for (int i = 0; i < this.m_textListStatName.Count; i++)
		{
			// Abilities beyond the number of rows are not shown. A row with no ability, or with
			// abilityId 0, is blanked.
			if (i < abilityList.Count && abilityList[i].abilityId != 0u)
			{
				global::WelriMex.Logic.EquipAbilityData data = LogicDataManager.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)abilityList[i].abilityId];
				EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)data.ability_type;
				string statString = CommonDCUILogic.GetStatString(abilityType);
				// When value_type is 2, the stat is read as hundredths and printed with up to two
				// decimals: 1250 shows "12.5" and 1200 shows "12". Any other value_type prints the
				// raw integer.
				string statCommentString = (data.value_type != 2) ? string.Format("{0}", abilityList[i].stat) : string.Format("{0:0.##}", (float)abilityList[i].stat * 0.01f);
				this.m_textListStatName[i].text = statString;
				this.m_textListStatNameShadow[i].text = statString;
				this.m_textListStatValue[i].text = statCommentString;
				this.m_textListStatValueShadow[i].text = statCommentString;
			}
			else
			{
				this.m_textListStatName[i].text = string.Empty;
				this.m_textListStatNameShadow[i].text = string.Empty;
				this.m_textListStatValue[i].text = string.Empty;
				this.m_textListStatValueShadow[i].text = string.Empty;
			}
		}
	}

	public void OnOffDescription()
	{
		// The toggle flips the panel from its own current state, so no separate flag is kept.
		this.DisplayDescription(!this.m_objectEquipmentDescription.activeSelf);
	}

	public void DisplayDescription(bool display)
	{
		this.m_objectEquipmentDescription.SetActive(display);
	}
}
