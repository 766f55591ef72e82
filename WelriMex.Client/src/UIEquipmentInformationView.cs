/*
 * Shows an equipment item in two panels. The top panel shows its current level and current stat
 * values. The bottom panel shows the maximum enhance level and, for each stat, a value range over
 * the levels still to gain. SetEquipmentInfo fills both from the same item, and each panel shows
 * one stat row per ability with a nonzero id, hiding the rest. Close plays a button sound, hides
 * the view and sends the closed event.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using DCClient.Data;

public class UIEquipmentInformationView : UIBase
{
    /// <summary>
    /// Indexed by grade minus one, so grade 1 uses element 0. Grades must run from 1 up to the
    /// list's Count.
    /// </summary>
    [SerializeField]
    private List<Sprite> m_spriteListGrade;

    [SerializeField]
    private Text m_textTopEquipmentName;
    [SerializeField]
    private Text m_textTopEquipmentNameShadow;
    [SerializeField]
    private Image m_imageTopEquipmentIcon;
    [SerializeField]
    private Image m_imageTopEquipmentGradeIcon;
    [SerializeField]
    private List<UIMonsterCardEquipmentStat> m_topStats;

    [SerializeField]
    private Text m_textBottomEquipmentName;
    [SerializeField]
    private Text m_textBottomEquipmentNameShadow;
    [SerializeField]
    private Image m_imageBottomEquipmentIcon;
    [SerializeField]
    private Image m_imageBottomEquipmentGradeIcon;
    [SerializeField]
    private List<UIMonsterCardEquipmentStat> m_bottomStats;

    public override void Close()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        this.gameObject.SetActive(false);
        this.SendClosedEvent();
    }
    public override void Dispose()
    {
    }
    public override UIType GetUIType()
    {
        return UIType.kEquipInfo;
    }
    public override void Initialize()
    {
        m_isInitialized = true;
    }
    /// <summary>
    /// Open only runs checkInitialize; it does not activate the GameObject here.
    /// </summary>
    public override void Open()
    {
        this.checkInitialize();
    }
    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }


    public void SetEquipmentInfo(EquipmentItem equipment)
    {
        this.setCurrentEquipmentInformation(equipment);
        this.setMaxEquipmentInformation(equipment);
    }
    
    private void setCurrentEquipmentInformation(EquipmentItem equipment)
    {
        // For example, level 3 gives "Lv.3 " followed by the localized name. The same text goes to
        // the shadow label so the two stay identical.
        string name = string.Format("Lv.{0} {1}", equipment.Level, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name));
        m_textTopEquipmentName.text = name;
        m_textTopEquipmentNameShadow.text = name;

        Sprite sprite = CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource);
        m_imageTopEquipmentIcon.EnableSprite(sprite, true, 0.7f);
        m_imageTopEquipmentGradeIcon.EnableSprite(m_spriteListGrade[equipment.EquipmentData.grade - 1]);

        // Row i is shown only when ability i exists and its id is nonzero. For example, with 4
        // rows and 2 abilities, rows 2 and 3 are hidden. The dictionary indexer throws if an
        // ability id has no data entry.
        for (int i = 0; i < m_topStats.Count; i++)
        {
            if (i < equipment.AbilityInfos.Count && equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipAbilityData abilityData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId];
                // The stored ability_type integer is cast to the enum only to choose the stat
                // label.
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)abilityData.ability_type;
                m_topStats[i].SetStatTypeString(CommonDCUILogic.GetStatString(abilityType));
                m_topStats[i].SetStatValue(abilityData.value_type, (int)equipment.AbilityInfos[i].stat);
                m_topStats[i].gameObject.SetActive(true);
            }
            else
            {
                m_topStats[i].gameObject.SetActive(false);
            }
        }
    }

    private void setMaxEquipmentInformation(EquipmentItem equipment)
    {
        int maxLevel = equipment.EquipmentData.enhance_level_max;
        // Levels still available. For example, max 10 at level 7 gives 3, and an item already at
        // max gives 0. This is passed to SetMINMaxStatValue with the per-level min and max gains.
        int remainLevel = maxLevel - equipment.Level;
        // Same name format as the top panel, but with the maximum level instead of the current
        // one.
        string name = string.Format("Lv.{0} {1}", maxLevel, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name));
        m_textBottomEquipmentName.text = name;
        m_textBottomEquipmentNameShadow.text = name;

        Sprite sprite = CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource);
        m_imageBottomEquipmentIcon.EnableSprite(sprite, true, 0.7f);
        m_imageBottomEquipmentGradeIcon.EnableSprite(m_spriteListGrade[equipment.EquipmentData.grade - 1]);
        
        for (int i = 0; i < m_bottomStats.Count; i++)
        {
            if (i < equipment.AbilityInfos.Count && equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipAbilityData abilityData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId];
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)abilityData.ability_type;
                m_bottomStats[i].SetStatTypeString(CommonDCUILogic.GetStatString(abilityType));
                m_bottomStats[i].SetMINMaxStatValue(abilityData.value_type, (int)equipment.AbilityInfos[i].stat, remainLevel, abilityData.level_up_value_min, abilityData.level_up_value_max);
                m_bottomStats[i].gameObject.SetActive(true);
            }
            else
            {
                m_bottomStats[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the button sound and opens the shared description popup with a fixed title key and
    /// body key.
    /// </summary>
    public void OnClickRuleButton()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
       
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(
            PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description"),
            PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_equipmentinfodescription"));
    }
}
