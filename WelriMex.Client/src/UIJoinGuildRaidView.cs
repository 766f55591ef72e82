/*
 * Shows the join panel for a guild raid stage. SetStage fills the shared view from the stage data,
 * hides the monster widgets and shows a boss panel with name, attack and remaining health. Damage
 * from an earlier attempt counts only when this stage is the wave right after the guild's cleared
 * wave. Monster pointer handlers map slot indices to the boss and normal monsters. Joining needs
 * guild raid energy before the base class checks run.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinGuildRaidView : UIJoinDungeonView
{
	private BattleGuildRaidStageData m_currentStageData;

	/// <summary>
	/// Supplies the boss's attack and life shown in the boss panel.
	/// </summary>
	private GuildRaidInfo m_guildRaidInfo;

	[SerializeField]
	private List<GameObject> m_monsterUIs;

	[SerializeField]
	private GameObject m_objectBossInformation;

	[SerializeField]
	private Text m_textBossName;

	[SerializeField]
	private Text m_textBossNameShadow;

	[SerializeField]
	private Text m_textBossAttackPower;

	[SerializeField]
	private Text m_textBossAttackPowerShadow;

	[SerializeField]
	private Text m_textBossHealthPoint;

	[SerializeField]
	private Text m_textBossHealthPointShadow;

	public void SetStage(GuildRaidInfo guildRaidInfo, BattleGuildRaidStageData stageData)
	{
		this.m_guildRaidInfo = guildRaidInfo;
		this.m_currentStageData = stageData;
		this.setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(stageData.stage_name));
		this.setRequireStamina(stageData.energy);
		this.setBossMonster(stageData.view_boss);
		this.setNormalMonsterSlots(stageData.view_monList);
		this.setItemIcons(stageData.view_rewardList);
		this.RefreshUserInformation();
		// Called after RefreshUserInformation so the bars use this stage's enemy attack, which is
		// also stored for later refreshes.
		this.setDungeonLevel(stageData.enemy_atk);
		this.displayMonsterUIs(false);
		this.setBossInformation(stageData);
	}

	/// <summary>
	/// Each widget in the list follows the flag, and the boss panel is set to its opposite.
	/// </summary>
	private void displayMonsterUIs(bool display)
	{
		for (int i = 0; i < this.m_monsterUIs.Count; i++)
		{
			this.m_monsterUIs[i].SetActive(display);
		}
		this.m_objectBossInformation.SetActive(!display);
	}

	private void setBossInformation(BattleGuildRaidStageData stageData)
	{
		MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[stageData.view_boss];
		this.m_textBossName.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name));
		this.m_textBossNameShadow.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name));
		this.m_textBossAttackPower.text = this.m_guildRaidInfo.boss.atk.ToString();
		this.m_textBossAttackPowerShadow.text = this.m_guildRaidInfo.boss.atk.ToString();
		// The stage counts as the next wave when the cleared wave is one less than its wave
		// number. For example, clearWave 2 and wave_num 3 means last-wave damage applies.
		bool isNextWave = (long)((ulong)TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.clearWave) == (long)((ulong)(stageData.wave_num - 1));
		// For any other wave, no damage is counted and the boss shows full life.
		float countedDamage = (float)((!isNextWave) ? 0u : TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage);
		int remainingLife = (int)this.m_guildRaidInfo.boss.life - (int)countedDamage;
		// The percentage is truncated, e.g. life 800 with 200 damage gives 600 and 75.
		int lifePercent = (int)((float)remainingLife / this.m_guildRaidInfo.boss.life * 100f);
		// With no counted damage the text is just the life value; otherwise it adds the percentage
		// in brackets.
		this.m_textBossHealthPoint.text = string.Format((remainingLife != this.m_guildRaidInfo.boss.life) ? "{0} ({1}%)" : "{0}", remainingLife, lifePercent);
		this.m_textBossHealthPointShadow.text = string.Format((remainingLife != this.m_guildRaidInfo.boss.life) ? "{0} ({1}%)" : "{0}", remainingLife, lifePercent);
	}

	private void setBossMonsterInformation(string name, int attack, int health)
	{
	}

	public void PointerDownMonster(int index)
	{
		// Index 0 is the boss and index n is normal monster n - 1. Indices past the list open the
		// popup with id 0.
		if (index <= this.m_currentStageData.view_monList.Count)
		{
			int monsterId = (index != 0) ? this.m_currentStageData.view_monList[index - 1] : this.m_currentStageData.view_boss;
			this.m_monsterDescription.SetDescription(monsterId, this.m_imageListMonsterSlotRect[index]);
		}
		else
		{
			this.m_monsterDescription.SetDescription(0, this.m_imageListMonsterSlotRect[index]);
		}
	}

	public void PointerEnterMonster(int index)
	{
		// Retargets the popup only while it is already open, so a press can slide between slots.
		if (this.m_monsterDescription.IsEnable)
		{
			if (index <= this.m_currentStageData.view_monList.Count)
			{
				int monsterId = (index != 0) ? this.m_currentStageData.view_monList[index - 1] : this.m_currentStageData.view_boss;
				this.m_monsterDescription.SetDescription(monsterId, this.m_imageListMonsterSlotRect[index]);
			}
			else
			{
				this.m_monsterDescription.SetDescription(0, this.m_imageListMonsterSlotRect[index]);
			}
		}
	}

	public override bool ProcessJoinDungeon()
	{
		// With zero guild raid energy, the player gets a short message and the deck and inventory
		// checks are skipped.
		if (TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.guildRaidEnergy <= 0u)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughguildraidenergy"));
			return false;
		}
		return base.ProcessJoinDungeon();
	}
}
