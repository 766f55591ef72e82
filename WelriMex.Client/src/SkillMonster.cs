/*
 * Builds a monster skill for one skill id at one level by copying descriptions, target and option
 * casts, effect names, battle icon data and that level's value entry from the monster-skill table
 * in LogicDataManager. Every field reads the same id's entry.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class SkillMonster : Skill
{   
    public SkillMonsterTargetType targetType;
    public SkillMonsterTarget target;
    public SkillMonsterOption option;
    public string base_effect;
    public string target_effect;
    public string target_board_effect;
    /// <summary>
    /// The per-level entry chosen by level. It is set once in the constructor and is not refreshed
    /// if level changes later.
    /// </summary>
    public SkillMonsterLevelData valueData;
    public int level;
    public string skillMonsterDesc;
    public string battleIcon;
    public BuffPositionType battleIconPosition;

    public SkillMonster(int _skillId, int _level): base()
    {
        m_skillId = _skillId;
        m_skillType = SkillType.kMonster;
        // Assigned before the table reads below because levelData is looked up with it.
        level = _level;
        m_skillDesc = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].desc;
        targetType = (SkillMonsterTargetType)TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].target_type;
        target = (SkillMonsterTarget)TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].target;
        option = (SkillMonsterOption)TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].option;
        skillMonsterDesc = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].active_desc;
        base_effect = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].base_effect;
        target_effect = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].target_effect;
        target_board_effect = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].target_board_effect;
        // level must be a valid key or index into this skill's levelData, or construction fails
        // here.
        valueData = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].levelData[level];
        battleIcon = TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].battle_icon;
        // Stored as an integer and cast to BuffPositionType, like the target and option fields
        // above.
        battleIconPosition = (BuffPositionType)TMonoSingleton<LogicDataManager>.Instance.SkillMonsterDataStorage.SkillMonsterDataDict[m_skillId].battle_icon_position;
    }
}
