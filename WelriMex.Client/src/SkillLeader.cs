/*
 * Builds a leader skill from a skill id by copying its name, description, option, target type,
 * value and two pvp figures from the leader-skill table in LogicDataManager. Each field reads the
 * same id's entry from that table, so the entry must exist before the constructor runs.
 * SkillLeaderHelper.ApplyLeaderSkill later reads option, targetType and value to decide what the
 * skill does.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class SkillLeader : Skill
{   
    /// <summary>
    /// Cast from the stored integer. monsterCardBuff and characterBuff switch on it to choose the
    /// effect, and options they do not list have no effect.
    /// </summary>
    public SkillLeaderOption option;
    public SkillLeaderTargetType targetType;
    /// <summary>
    /// Percent options scale this by 0.01 (20 becomes 0.2). Slot-probability buffs and cool-time
    /// setting use it unscaled.
    /// </summary>
    public int value;
    public int pvp_use_attack;
    public int pvp_use_defence;
    
    public SkillLeader(int _skillId): base()
    {
        m_skillId = _skillId;
        m_skillType = SkillType.kLeader;
        m_skillName = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].skillName;
        m_skillDesc = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].skillDesc;
        option = (SkillLeaderOption)TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].option;
        targetType = (SkillLeaderTargetType)TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].target;
        value = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].value;
        pvp_use_attack = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].pvp_use_attack;
        pvp_use_defence = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_skillId].pvp_use_defence;
    }
}
