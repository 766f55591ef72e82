/*
 * Draws one skill icon of a fixed type chosen in the inspector. For skill id 0 it shows an empty
 * placeholder labelled with the type name; otherwise it shows the skill's sprite, looked up
 * through that type's skill data. In PvP offence and defence inventories it also shows an X image
 * when the skill's PvP field for that side equals 2. SetSkillId is the entry point and resets the
 * X image before each update.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSimpleInformationSkillIcon : MonoBehaviour
{
    /// <summary>
    /// Decides which skill storage, icon lookup and label this icon uses. SetSkillId takes only an
    /// id, so the id must belong to this type's storage.
    /// </summary>
    [SerializeField]
    private SkillType m_skillType;
    [SerializeField]
    private GameObject m_emptySkillObject;
    [SerializeField]
    private GameObject m_skillObject;
    [SerializeField]
    private Image m_imageSkillIcon;
	[SerializeField]
	private Image m_imageXIcon;
	[SerializeField]
	private Text m_textSkillType;

    public void SetSkillId(int skillId, UIMonsterCardDeck.InventoryType inventoryType = UIMonsterCardDeck.InventoryType.Default)
    {
		// Clearing first keeps an X from a previous skill from staying on a placeholder or on a
		// non-PvP inventory view.
		enableImageXIcon(false);

        if (skillId == 0)
        {
            m_emptySkillObject.SetActive(true);
            m_skillObject.SetActive(false);
            
            m_textSkillType.text = getSkillTypeString(m_skillType);
        }
        else
        {
            m_emptySkillObject.SetActive(false);
            m_skillObject.SetActive(true);
            
            m_imageSkillIcon.EnableSprite(getSkillIconSprite(m_skillType, skillId));
			setXIcon(m_skillType, skillId, inventoryType);
        }
    }

    /// <summary>
    /// kInvalid and kMonster fall through the switch and give an empty label.
    /// </summary>
    private string getSkillTypeString(SkillType type)
    {
        string Description = string.Empty;
        
        switch (type)
        {
            case SkillType.kActive: { Description = "Active\nSkill"; } break;
            case SkillType.kPassive: { Description = "Passive\nSkill"; } break;
            case SkillType.kLeader: { Description = "Leader\nSkill"; } break;
        }

        return Description;
    }
    
    /// <summary>
    /// Each type reads the icon name from its own storage and loads the sprite from the skillicon
    /// asset bundle; any other type returns null.
    /// </summary>
    private Sprite getSkillIconSprite(SkillType type, int skillId)
    {
        Sprite sprite = null;
        
        switch (type)
        {
            case SkillType.kActive:
            {
                sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage
                                                               .SkillActiveDataDict[skillId].icon);
            } break;
            case SkillType.kPassive:
            {
                sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage
                                                               .SkillPassiveDataDict[skillId].icon);
            } break;
            case SkillType.kLeader:
            {
                sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage
                                                               .SkillLeaderDataDict[skillId].icon);
            } break;
        }
        
        return sprite;
    }

    #region pvp스킬
    /// <summary>
    /// Only the two PvP inventory types are checked: offence reads pvp_use_attack and defence reads
    /// pvp_use_defence, and the X shows when that value is 2. For every other inventory type, used
    /// stays false and the X stays hidden.
    /// </summary>
    private void setXIcon(SkillType type, int skillId, UIMonsterCardDeck.InventoryType inventoryType)
    {
		bool used = false;

		if (inventoryType == UIMonsterCardDeck.InventoryType.PvP_Offence)
		{
			switch (type)
	        {
	            case SkillType.kActive:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].pvp_use_attack == 2 ? true : false);
	            } break;
	            case SkillType.kPassive:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[skillId].pvp_use_attack == 2 ? true : false);
	            } break;
	            case SkillType.kLeader:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skillId].pvp_use_attack == 2 ? true : false);
	            } break;
	        }
        }
		else if (inventoryType == UIMonsterCardDeck.InventoryType.PvP_Defence)
		{
			switch (type)
	        {
	            case SkillType.kActive:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].pvp_use_defence == 2 ? true : false);
	            } break;
	            case SkillType.kPassive:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[skillId].pvp_use_defence == 2 ? true : false);
	            } break;
	            case SkillType.kLeader:
	            {
	                used = (TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skillId].pvp_use_defence == 2 ? true : false);
	            } break;
	        }
        }
		enableImageXIcon(used);

    }
	/// <summary>
	/// The X image is optional on the prefab, so a missing reference is skipped.
	/// </summary>
	private void enableImageXIcon(bool enable)
	{
		if(null != m_imageXIcon)
		{
			m_imageXIcon.enabled = enable;
		}
	}
    #endregion
}
