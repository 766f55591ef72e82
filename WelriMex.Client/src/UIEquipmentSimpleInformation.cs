/*
 * Shows a summary of one EquipmentItem, namely icon, grade, a coloured level with the localized
 * name, and up to four ability rows, and keeps that item so CurrentEquipmentCompareTo can later
 * put up, down or no arrows beside each row against another item.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipmentSimpleInformation : MonoBehaviour
{
    [SerializeField]
    private Image m_imageItem;
    [SerializeField]
    private Image m_imageGrade;
    [SerializeField]
    private List<Sprite> m_spriteListGrade;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textNameShadow;
    [SerializeField]
    private List<Image> m_imageStatBackground;
    [SerializeField]
    private List<Text> m_textStatName;
    [SerializeField]
    private List<Text> m_textStatValue;
    [SerializeField]
    private List<Text> m_textStatValueShadow;
    [SerializeField]
    private List<Image> m_imageListArrow;

    [SerializeField]
    private Sprite m_spriteUpArrow;
    [SerializeField]
    private Sprite m_spriteDownArrow;

    #region member variables
    // 현재 장비를 기억해 놓는다
    private EquipmentItem m_currentEquipment = null;
    #endregion member variables

    #region member functions

    /// <summary>
    /// Equipment must be non-null, since its data is read at once; e.g. level 5 with the localized
    /// name "Axe" gives "&lt;color=#FFC002FF&gt;Lv.5&lt;/color&gt; Axe" as Unity rich text.
    /// </summary>
    public void SetEquipment(EquipmentItem equipment)
    {
        m_currentEquipment = equipment;

        setItemImage(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
        setItemGrade(equipment.EquipmentData.grade);
        setItemName(string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", equipment.Level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name)));
        setItemAbility(equipment.AbilityInfos);
    }

    #region set item information

    void setItemImage(Sprite sprite)
    {
        m_imageItem.EnableSprite(sprite, true, 0.75f);
    }

    /// <summary>
    /// Grade 1 maps to the first sprite, so grades must run from 1 to the sprite list length.
    /// </summary>
    void setItemGrade(int grade)
    {
        m_imageGrade.EnableSprite(m_spriteListGrade[grade - 1], true, 1f);
    }

    void setItemName(string name)
    {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    /// <summary>
    /// Always fills exactly four rows, so each stat list needs at least four entries; a row is
    /// shown only when an ability exists at that index with a nonzero id, otherwise it is cleared.
    /// </summary>
    void setItemAbility(List<EquipmentAbilityInfo> abilityInfos)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (i < abilityInfos.Count && 0 != abilityInfos[i].abilityId)
            {
                EquipAbilityData equipAbilityData = TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)(abilityInfos[i].abilityId)];
                var abilityType = (EquipmentItem.AbilityType)equipAbilityData.ability_type;

                m_imageStatBackground[i].enabled = true;
                m_textStatName[i].text = CommonDCUILogic.GetStatString(abilityType);
                // Value type 2 is stored in hundredths and shown with up to two decimals, e.g.
                // 1250 becomes "12.5"; other types show the raw stat.
                string formatString = (equipAbilityData.value_type == 2) ? string.Format("{0:0.##}", abilityInfos[i].stat * 0.01f) : string.Format("{0}", abilityInfos[i].stat);
                m_textStatValue[i].text = formatString;
                m_textStatValueShadow[i].text = formatString;
            }
            else
            {
                m_imageStatBackground[i].enabled = false;
                m_textStatName[i].text = string.Empty;
                m_textStatValue[i].text = string.Empty;
                m_textStatValueShadow[i].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Rows beyond the current item's abilities lose their arrow; with no item to compare, a row
    /// gets the up arrow only if its stat is above zero.
    /// </summary>
    public void CurrentEquipmentCompareTo(EquipmentItem equipment)
    {
        if (null == m_currentEquipment || null == m_imageListArrow)
        {
            return;
        }

        for (int i = 0; i < m_imageListArrow.Count; ++i)
        {
            if(i < m_currentEquipment.AbilityInfos.Count)
            {
                if (null == equipment)
                {
                    m_imageListArrow[i].EnableSprite((m_currentEquipment.AbilityInfos[i].stat > 0) ? m_spriteUpArrow : null, false);
                }
                else
                {
                    // Up is the default, kept when the other item has no ability of the same kind.
                    m_imageListArrow[i].EnableSprite(m_spriteUpArrow, false);

                    // Abilities are matched by id divided by 100, so ids 1203 and 1207 both fall
                    // in group 12 and compare with each other; only the first match in the other
                    // item counts.
                    var currentAbilityID = m_currentEquipment.AbilityInfos[i].abilityId / 100;
                    for (int j = 0; j < equipment.AbilityInfos.Count; ++j)
                    {
                        if(equipment.AbilityInfos[j].abilityId / 100 == currentAbilityID)
                        {
                            // 현재 착용한 장비 능력치가 더 높으면
                            if (m_currentEquipment.AbilityInfos[i].stat > equipment.AbilityInfos[j].stat)
                            {
                                m_imageListArrow[i].EnableSprite(m_spriteUpArrow, false);
                            }
                            // 비교할 장비 능력치가 더 높으면
                            else if (m_currentEquipment.AbilityInfos[i].stat < equipment.AbilityInfos[j].stat)
                            {
                                m_imageListArrow[i].EnableSprite(m_spriteDownArrow, false);
                            }
                            // 능력치가 같으면
                            else
                            {
                                m_imageListArrow[i].DisableSprite();
                            }

                            break;
                        }
                    }
                }
            }
            else
            {
                m_imageListArrow[i].DisableSprite();
            }
        }
    }

    #endregion set item information
    #endregion member functions
}
