/*
 * Shows a tooltip with a skill's name and formatted description beside a skill slot.
 * SetDescription looks the id up in the leader, passive or active skill storage by type and fills
 * the texts. It then places the box and its pointer arrow to the left or right of the slot and
 * shows them. Display hides or shows both objects and keeps IsEnable in step.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSkillDescription : MonoBehaviour
{
    /// <summary>
    /// Values follow declaration order, so kLeader is 1, kPassive 2 and kActive 3, matching the
    /// remainders UIMonsterCardSimpleInformation derives from its index.
    /// </summary>
    public enum SkillType
    {
        kInvalid = 0,
        kLeader,
        kPassive,
        kActive,
        kMonster,
    }

    [SerializeField]
    private RectTransform m_rect;

    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textDescription;

    [SerializeField]
    private RectTransform m_arrowImageRect;

    private bool m_isEnable;

    public bool IsEnable
    {
        get
        {
            return m_isEnable;
        }
    }

    public void SetDescription(int skillId, RectTransform skillSlotRect, SkillType type, int skillLevel, int tabIndex = 1)
    {
        SkillType skillType = type;

        string name = string.Empty;
        string description = string.Empty;

        // An id missing from its storage, or the kInvalid and kMonster types, leaves name and
        // description empty, yet the tooltip is still positioned and shown.
        if (SkillType.kLeader == skillType)
        {
            //설명에 들어갈 문장에서 치환 부분이 있을경우 치환 해줌
            if (true == TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey(skillId))
            {
                SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skillId];
                name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillName);
                description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
                                                skillLeaderData.skillDesc), skillLeaderData.value);
            }
            
        }
        else if (SkillType.kPassive == skillType)
        {
            //설명에 들어갈 문장에서 치환 부분이 있을경우 치환 해줌
            if (true == TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict.ContainsKey(skillId))
            {
                SkillPassiveData skillPassiveData = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[skillId];

                name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillName);
                // Passive descriptions take value as {0} and condition_value as {1}; leader
                // descriptions fill only {0}.
                description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
                                                skillPassiveData.skillDesc), skillPassiveData.value, skillPassiveData.condition_value);
            }
        }
        else if (SkillType.kActive == skillType)
        {
            if (true == TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict.ContainsKey(skillId))
            {
                SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId];

                name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.name);
                // Active descriptions read the entry at skillLevel in levelData: {0} is value, {1}
                // duration and {3} value2, while {2} and {4} get empty strings.
                description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
                                                skillActiveData.desc),
                                                skillActiveData.levelData[skillLevel].value,
                                                 skillActiveData.levelData[skillLevel].duration,
                                                 string.Empty,
                                                 skillActiveData.levelData[skillLevel].value2,
                                                 string.Empty);                
            }
        }

        setItemName(name);
        setItemDescription(description);
        setPosition(skillSlotRect, 0, tabIndex);
        Display(true);
    }

    private void setItemName(string name)
    {
        m_textName.text = name;
    }

    private void setItemDescription(string description)
    {
        m_textDescription.text = description;
    }

    /// <summary>
    /// Tab 1 shifts left by 140 and tab 2 right by 140. The box is clamped to an x between -135 and
    /// 135, but the arrow keeps the unclamped x so it still points at the slot. For example, a slot
    /// at x 50 on tab 2 gives 190, so the box sits at 135 and the arrow at 190.
    /// </summary>
    private void setPosition(RectTransform monsterCardSlotRect, float adjustPosY, int type) //1 : left - 2 : right
    {
        float deltaX = type == 1 ? -140.0f : 140.0f;
        float posX = Mathf.Clamp(monsterCardSlotRect.anchoredPosition.x + deltaX, -135.0f, 135.0f);

        m_rect.anchoredPosition = new Vector2(posX, m_rect.anchoredPosition.y);
        m_arrowImageRect.anchoredPosition = new Vector2(monsterCardSlotRect.anchoredPosition.x + deltaX, m_arrowImageRect.anchoredPosition.y);
    }

    public void Display(bool display)
    {
        m_rect.gameObject.SetActive(display);
        m_arrowImageRect.gameObject.SetActive(display);

        m_isEnable = display;
    }
}
