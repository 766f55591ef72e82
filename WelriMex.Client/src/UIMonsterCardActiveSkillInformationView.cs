/*
 * Fills an information panel for a monster card's active skill, showing its current level on one
 * side and its top level on the other. SetSkillInformation reads the skill's data once and formats
 * cooldown and description strings from the current-level entry and the top-level entry. It passes
 * these to private setters that write each text together with its shadow copy. The icon and name
 * are the same on both sides.
 */
using WelriMex;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardActiveSkillInformationView : MonoBehaviour
{
    #region from Inspector

    [SerializeField]
    private Image m_imageSkillIcon;

    [SerializeField]
    private Text m_textSkillLevel;

    [SerializeField]
    private Text m_textSkillLevelShadow;

    [SerializeField]
    private Text m_textSkillName;

    [SerializeField]
    private Text m_textSkillNameShadow;

    [SerializeField]
    private Text m_textSkillCoolTime;

    [SerializeField]
    private Text m_textSkillCoolTimeShadow;

    [SerializeField]
    private Text m_textSkillDescription;

    [SerializeField]
    private Image m_imageNextSkillIcon;

    [SerializeField]
    private Text m_textNextSkillLevel;

    [SerializeField]
    private Text m_textNextSkillLevelShadow;

    [SerializeField]
    private Text m_textNextSkillName;

    [SerializeField]
    private Text m_textNextSkillNameShadow;

    [SerializeField]
    private Text m_textNextSkillCoolTime;

    [SerializeField]
    private Text m_textNextSkillCoolTimeShadow;

    [SerializeField]
    private Text m_textNextSkillDescription;

    #endregion

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetSkillInformation(int skillId, int skillLevel)
    {
        var skillActiveData = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId];

        // levelData is looked up by level number, so the given skillLevel must have an entry.
        var skillLevelData = skillActiveData.levelData[skillLevel];
        // The top level is taken to be levelData.Count, so an entry must exist under the key equal
        // to the entry count; with levels keyed 1 to 5, this reads level 5.
        var skillMaxLevelData = skillActiveData.levelData[skillActiveData.levelData.Count];

        var skillIconSprite = AssetBundleDownLoader.Instance.GetAsset<Sprite>(AssetBundleScriptableObject.AssetBundleNames.skillicon.ToString(), skillActiveData.icon);

        setSkillInformationIcon(skillIconSprite);
        // Formatting with only {0} returns the localized name unchanged.
        setSkillName(string.Format("{0}", LogicDataManager.Instance.StringBagStorage.GetString(skillActiveData.name)));

        setCurrentSkillLevel(skillLevel);
        setCurrentSkillCoolTime(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillLevelData.cooldown));
        // Same argument layout as the upgrade view: {0} value, {1} duration, {3} value2, with {2}
        // and {4} filled by empty strings.
        setCurrentSkillDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString(skillActiveData.desc),
                                                 skillLevelData.value, skillLevelData.duration, string.Empty, skillLevelData.value2, string.Empty));

        // Shows the entry count as the level number, which matches the entry read for the
        // top-level panel.
        setNextSkillLevel(skillActiveData.levelData.Count);
        setNextSkillCoolTime(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillMaxLevelData.cooldown));
        setNextSkillDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString(skillActiveData.desc),
                                              skillMaxLevelData.value, skillMaxLevelData.duration, string.Empty, skillMaxLevelData.value2, string.Empty));
    }

    #region properties

    private void setCurrentSkillLevel(int level)
    {
        // The Lv. prefix is built here from the number, unlike the name texts, which the caller
        // formats.
        m_textSkillLevel.text = string.Format("Lv.{0}", level);
        m_textSkillLevelShadow.text = string.Format("Lv.{0}", level);
    }

    private void setCurrentSkillCoolTime(string cooltime)
    {
        m_textSkillCoolTime.text = cooltime;
        m_textSkillCoolTimeShadow.text = cooltime;
    }

    private void setCurrentSkillDescription(string description)
    {
        m_textSkillDescription.text = description;
    }

    private void setNextSkillLevel(int level)
    {
        m_textNextSkillLevel.text = string.Format("Lv.{0}", level);
        m_textNextSkillLevelShadow.text = string.Format("Lv.{0}", level);
    }

    private void setNextSkillCoolTime(string cooltime)
    {
        m_textNextSkillCoolTime.text = cooltime;
        m_textNextSkillCoolTimeShadow.text = cooltime;
    }

    private void setNextSkillDescription(string description)
    {
        m_textNextSkillDescription.text = description;
    }

    private void setSkillInformationIcon(Sprite sprite)
    {
        m_imageSkillIcon.EnableSprite(sprite);
        m_imageNextSkillIcon.EnableSprite(sprite);
    }

    /// <summary>
    /// Writes the same name into the current-level and top-level panels alike.
    /// </summary>
    private void setSkillName(string name)
    {
        m_textSkillName.text = name;
        m_textSkillNameShadow.text = name;

        m_textNextSkillName.text = name;
        m_textNextSkillNameShadow.text = name;
    }

    #endregion
}
