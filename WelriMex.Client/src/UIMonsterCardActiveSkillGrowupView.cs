/*
 * Fills an upgrade panel that shows a monster card's active skill at its current level beside the
 * level above it, along with the needed materials and a level-up price. SetActiveSkill is the only
 * public way in. It looks up the skill's data, takes the level entries for the current level and
 * the next one, and hands formatted strings to the private setters. Each setter writes a text and
 * its shadow copy together. Material counts are read from the player's item bag at the time of the
 * call, so changes to the bag show only after another call.
 */
using System.Collections.Generic;
using WelriMex;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;


public class UIMonsterCardActiveSkillGrowupView : MonoBehaviour
{
    #region from Inspector

    [SerializeField]
    private Image m_imageSkillIcon;

    [SerializeField]
    private Text m_textSkillName;

    [SerializeField]
    private Text m_textSkillNameShadow;

    [SerializeField]
    private Text m_textSkillCooltime;
    
    [SerializeField]
    private Text m_textSkillCooltimeShadow;

    [SerializeField]
    private Text m_textSkillDescription;

    [SerializeField]
    private Image m_imageNextSkillIcon;

    [SerializeField]
    private Text m_textNextSkillName;

    [SerializeField]
    private Text m_textNextSkillNameShadow;

    [SerializeField]
    private Text m_textNextSkillCooltime;

    [SerializeField]
    private Text m_textNextSkillCooltimeShadow;

    [SerializeField]
    private Text m_textNextSkillDescription;

    #endregion

    /// <summary>
    /// Set on each SetActiveSkill call; within this class the stored id and level are read only
    /// inside that method.
    /// </summary>
    private int m_skillId;

    private int m_currentSkillLevel;

    /// <summary>
    /// Fixed set of slots placed in the Inspector; the material list decides how many of them are
    /// shown.
    /// </summary>
    [SerializeField]
    private List<UIMaterialItemSlot> m_materialItemSlots;

    [SerializeField]
    private PurchaseButton m_growupButton;

    [SerializeField]
    private Text m_textDescription;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetActiveSkill(int skillId, int skillLevel)
    {
        m_skillId = skillId;
        m_currentSkillLevel = skillLevel;

        // levelData is looked up by level number, so both the current level and the level above it
        // must have entries for the two lookups below to succeed.
        var activeSkillData = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId];

        var activeSkillCurrentLevelData = activeSkillData.levelData[m_currentSkillLevel];
        var activeSkillNextLevelData = activeSkillData.levelData[m_currentSkillLevel + 1];

        // One sprite serves both panels because the icon is read from the skill, not from a level
        // entry.
        var skillIconSprite = AssetBundleDownLoader.Instance.GetAsset<Sprite>(AssetBundleScriptableObject.AssetBundleNames.skillicon.ToString(), activeSkillData.icon);

        setSkillIcon(skillIconSprite);
        // The level prefix is coloured with rich text; e.g. level 3 gives Lv.3 in that colour
        // followed by the localized name, while the next-level name below uses Lv.4.
        setSkillName($"<color=#FFC307FF>Lv.{m_currentSkillLevel}</color> {LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.name)}");

        // The localized cooldown template receives the cooldown as its only argument.
        setSkillCooltime(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_cooltimeturn"), activeSkillCurrentLevelData.cooldown));
        // The arguments fill the template's slots as {0} value, {1} duration and {3} value2, while
        // {2} and {4} get empty strings, so a description that uses those slots shows nothing
        // there.
        setSkillDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.desc), 
                                          activeSkillCurrentLevelData.value, activeSkillCurrentLevelData.duration, string.Empty,
                                          activeSkillCurrentLevelData.value2, string.Empty));

        // Materials and price are both read from the current level's entry, not from the next
        // level's.
        setMaterialItemsSlots(activeSkillCurrentLevelData.materialList);

        setGrowupButton(activeSkillCurrentLevelData.level_up_gold);

        setDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_activeskillupgrade"),
                                     LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.name)));

        // Mirrors the current-level name with the level number raised by one.
        setNextSkillName($"<color=#FFC307FF>Lv.{m_currentSkillLevel + 1}</color> {LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.name)}");
        setNextSkillCoolTime(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_cooltimeturn"), activeSkillNextLevelData.cooldown));
        setNextSkillDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.desc),
                                              activeSkillNextLevelData.value, activeSkillNextLevelData.duration, string.Empty,
                                              activeSkillNextLevelData.value2, string.Empty));
    }

    #region properties

    private void setSkillIcon(Sprite sprite)
    {
        m_imageSkillIcon.EnableSprite(sprite);
        m_imageNextSkillIcon.EnableSprite(sprite);
    }

    private void setSkillName(string name)
    {
        m_textSkillName.text = name;
        m_textSkillNameShadow.text = name;
    }

    private void setSkillCooltime(string cooltime)
    {
        m_textSkillCooltime.text = cooltime;
        m_textSkillCooltimeShadow.text = cooltime;
    }

    private void setSkillDescription(string description)
    {
        m_textSkillDescription.text = description;
    }

    private void setNextSkillName(string name)
    {
        m_textNextSkillName.text = name;
        m_textNextSkillNameShadow.text = name;
    }

    private void setNextSkillCoolTime(string cooltime)
    {
        m_textNextSkillCooltime.text = cooltime;
        m_textNextSkillCooltimeShadow.text = cooltime;
    }

    private void setNextSkillDescription(string description)
    {
        m_textNextSkillDescription.text = description;
    }

    private void setMaterialItemsSlots(List<System.Tuple<int, int>> materialItems)
    {
        for (var i = 0; i < m_materialItemSlots.Count; i++)
        {
            // A slot is shown only when the list has an entry at its index and that entry's item
            // id is non-zero; e.g. four slots with materials (101,5),(0,0) show slot 0 and hide
            // slots 1 to 3.
            if (i < materialItems.Count && materialItems[i].Item1 != 0)
            {
                m_materialItemSlots[i].SetItemId(materialItems[i].Item1);
                // The slot receives the player's owned count first and the required count (Item2)
                // second.
                m_materialItemSlots[i].SetItemCount(UserManager.Instance.ItemBag.GetItemCount(materialItems[i].Item1), materialItems[i].Item2);
                m_materialItemSlots[i].gameObject.SetActive(true);
            }
            else
            {
                m_materialItemSlots[i].gameObject.SetActive(false);
            }
        }
    }

    private void setGrowupButton(int price)
    {   
        m_growupButton.SetPrice(price);
        m_growupButton.SetDescription(LogicDataManager.Instance.StringBagStorage.GetString("button_levelup"));
    }

    private void setDescription(string text)
    {
        m_textDescription.text = text;
    }
    #endregion
}
