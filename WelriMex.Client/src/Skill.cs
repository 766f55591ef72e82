/*
 * Abstract base holding a skill's id, type, name and description; subclasses such as SkillPassive
 * fill them in their constructors.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using WelriMex.Logic;

public abstract class Skill
{
	public int m_skillId;

	protected SkillType m_skillType;

	protected string m_skillName;

	protected string m_skillDesc;

	public int GetSkillId()
	{
		return this.m_skillId;
	}

	public string GetSkillNameKey()
	{
		return this.m_skillName;
	}

	public string GetSkillDescKey()
	{
		return this.m_skillDesc;
	}
}
