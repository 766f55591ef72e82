/*
 * Displays one equipment slot from an EquipmentItem and its index, drawing background, icon, grade
 * and level, or clearing them all for a null item, and forwards clicks to a registered callback
 * with the stored item and index.
 */
using DCClient.Data;
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIEquipmentItemSlot : MonoBehaviour
{
    [SerializeField]
    private Image m_imageSlotBackground;
    [SerializeField]
    private Sprite m_spriteEmptySlot;
    [SerializeField]
    private Sprite m_spriteDefaultSlot;
    [SerializeField]
    private Image m_imageEquipment;
    [SerializeField]
    private Image m_imageGrade;
    [SerializeField]
    private List<Sprite> m_spriteListGrade;
    [SerializeField]
    private Image m_imageLevelBackground;
    [SerializeField]
    private Text m_textLevel;
    [SerializeField]
    private Text m_textLevelShadow;
    [SerializeField]
    private Image m_imageSelect;

    #region member variables
    private int m_index;
    private EquipmentItem m_currentEquipment = null;
    private Action<EquipmentItem, int> m_onSelected;
    #endregion member variables

    #region member functions

    /// <summary>
    /// Renames the GameObject after a cell index, e.g. 4 gives "UIEquipmentItemSlot 4".
    /// </summary>
    void ScrollCellIndex(int idx)
    {
        gameObject.name = string.Format("UIEquipmentItemSlot {0}", idx);
    }

    public EquipmentItem GetCurrentEquipment()
    {
        return m_currentEquipment;
    }

    /// <summary>
    /// Index and item are stored before drawing, so OnSelected later reports them even when the
    /// item is null and the slot shows empty.
    /// </summary>
    public void SetEquipment(EquipmentItem equipment, int index)
    {
        m_index = index;
        m_currentEquipment = equipment;

        if (null == equipment)
        {
            setEmptySlot();
        }
        else
        {
            setSlotBackground(false);
            setEquipmentIcon(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
            setGrade(equipment.EquipmentData.grade);
            setLevel(equipment.Level);
        }
    }
    private void setEmptySlot()
    {
        setSlotBackground(true);
        setEquipmentIcon(null);
        disableGradeIcon();
        disableLevelUI();
    }

    void setSlotBackground(bool isEmptySlot)
    {
        m_imageSlotBackground.EnableSprite(isEmptySlot ? m_spriteEmptySlot : m_spriteDefaultSlot, false);
    }
    void setEquipmentIcon(Sprite sprite)
    {
        m_imageEquipment.EnableSprite(sprite, true, 0.7f);
    }

    /// <summary>
    /// Grades count from 1: grade 1 uses m_spriteListGrade[0], so the grade must lie between 1 and
    /// the list length.
    /// </summary>
    void setGrade(int grade)
    {
        m_imageGrade.EnableSprite(m_spriteListGrade[grade - 1], true, 0.8f);
    }

    void disableGradeIcon()
    {
        m_imageGrade.DisableSprite();
    }

    /// <summary>
    /// The same "Lv.N" string, e.g. "Lv.7", goes to the text and its shadow so both match;
    /// disableLevelUI clears both together.
    /// </summary>
    void setLevel(int level)
    {
        m_imageLevelBackground.enabled = true;
        string levelString = string.Format("Lv.{0}", level);
        m_textLevel.text = levelString;
        m_textLevelShadow.text = levelString;
    }
    void disableLevelUI()
    {
        m_imageLevelBackground.enabled = false;
        m_textLevel.text = string.Empty;
        m_textLevelShadow.text = string.Empty;
    }

    public void SetSelectedEvent(Action<EquipmentItem, int> onSelected)
    {
        m_onSelected = onSelected;
    }

    public void DisplaySelectBorder(bool display)
    {
        m_imageSelect.enabled = display;
    }

    /// <summary>
    /// Marks availability by tinting the background white when enabled and red otherwise, leaving
    /// the sprite unchanged.
    /// </summary>
    public void EnableSlot(bool enable)
    {
        m_imageSlotBackground.color = enable ? Color.white : Color.red;
    }

    /// <summary>
    /// Does nothing until SetSelectedEvent has supplied a callback.
    /// </summary>
    public void OnSelected()
    {
        if (null != m_onSelected)
        {
            m_onSelected(m_currentEquipment, m_index);
        }
    }
    #endregion member fucntions
}
