/*
 * Builds an active skill from its data table entry, found by skill id, and copies its display
 * text, targeting and effect settings into fields. The per-level values in valueData are read
 * separately by updateData. The constructor and LevelUp both call it after they set level, so
 * valueData matches the level they leave behind.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using WelriMex.Logic;

public class SkillActive : Skill
{
	public SkillActiveTargetType targetType;
	public SkillActiveTarget target;
	public SkillActiveOption option;
	/// <summary>
	/// Only updateData refreshes this, so it follows level only through the constructor and
	/// LevelUp.
	/// </summary>
	public SkillActiveLevelData valueData;
	public int level;
	public string icon;
	public string baseEffect;
	public string targetEffect;
	public string target_board_effect;
	public string skillActiveDesc;
	public string battleIcon;
	public BuffPositionType battleIconPosition;
	public int pvp_use_attack;
	public int pvp_use_defence;

	public SkillActive(int _skillId, int _level)
	{
		m_skillId = _skillId;
		m_skillType = SkillType.kActive;
		level = _level;
		icon = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].icon;
		m_skillName = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].name;
		m_skillDesc = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].desc;
		skillActiveDesc = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].active_desc;
		// Raw table numbers are cast to enums here, and the cast does not check that the number
		// names a defined member.
		targetType = (SkillActiveTargetType)LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].target_type;
		target = (SkillActiveTarget)LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].target;
		option = (SkillActiveOption)LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].option;
		baseEffect = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].base_effect;
		targetEffect = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].target_effect;
		target_board_effect = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].target_board_effect;
		battleIcon = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].battle_icon;
		battleIconPosition = (BuffPositionType)LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].battle_icon_position;
		pvp_use_attack = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].pvp_use_attack;
		pvp_use_defence = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].pvp_use_defence;
		// Runs last so that valueData is read for the level set above.
		updateData();
	}

	public void LevelUp()
	{
		// No upper bound is checked, so the new level needs its own entry in levelData.
		level++;
		updateData();
	}

	private void updateData()
	{
		// level is used directly as the index, so level 2 reads levelData[2].
		valueData = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_skillId].levelData[level];
	}
}
