/*
 * Shows one guild passive skill: its localized name, a "Lv.N" label on text and shadow, an icon
 * loaded from the "skillicon" asset bundle, and the localized effect description for the given
 * skill level.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIGuildPassiveSkill : MonoBehaviour
{

	[SerializeField]UnityEngine.UI.Image m_imageSkillIcon;
	[SerializeField]UnityEngine.UI.Text m_textSkillName;
	[SerializeField]UnityEngine.UI.Text m_textSkillNameShadow;
	[SerializeField]UnityEngine.UI.Text m_textSkillLevel;
	[SerializeField]UnityEngine.UI.Text m_textSkillLevelShadow;
	[SerializeField]UnityEngine.UI.Text m_textSkillDescription;





	public void SetSkill(GuildSkillData data, int guildLevel, int skillLevel)
	{
		// skillLevel must be a key of guildSkillLevelDataDict. For example, 3 shows "Lv.3" and the
		// effect_desc of level 3.
		GuildSkillLevelData skillLevelData = data.guildSkillLevelDataDict[skillLevel];
		setSkillName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.skill_name));
		setSkillLevel(skillLevel);
		setSkillIcon(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", data.icon));
		setSkillDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLevelData.effect_desc));
	}

	void setSkillName(string name)
	{
		m_textSkillName.text = name;
		m_textSkillNameShadow.text = name;
	}

	void setSkillLevel(int level)
	{
		string levelString = string.Format("Lv.{0}", level);
		m_textSkillLevel.text = levelString;
		m_textSkillLevelShadow.text = levelString;
	}

	void setSkillIcon(Sprite sprite)
	{
		m_imageSkillIcon.EnableSprite(sprite);
	}

	void setSkillDescription(string description)
	{
		m_textSkillDescription.text = description;
	}
}
