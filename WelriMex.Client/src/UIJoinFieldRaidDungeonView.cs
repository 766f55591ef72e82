/*
 * Shows the join panel for a field raid. SetStageData must run first, storing the raid data, its
 * stage entry 1 and the raid info. SetStage then fills the shared view and the boss name, attack
 * and remaining health. Monster pointer handlers map slot indices to the stage's boss and normal
 * monsters for the description popup. Joining first requires enough stamina, then the base class
 * checks.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinFieldRaidDungeonView : UIJoinDungeonView
{
	private BattleFieldRaidData m_currentRaidData;

	private FieldRaidStageData m_currentStageData;

	private BattleFieldRaidInfo m_currentfieldRaidInfo;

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

	/// <summary>
	/// The stage is always entry 1 of the raid's stage list.
	/// </summary>
	public void SetStageData(BattleFieldRaidData currentStageData, BattleFieldRaidInfo currentfieldRaidInfo)
	{
		this.m_currentRaidData = currentStageData;
		this.m_currentStageData = this.m_currentRaidData.stageList[1];
		this.m_currentfieldRaidInfo = currentfieldRaidInfo;
	}

	/// <summary>
	/// Does nothing until SetStageData has supplied both the raid data and the raid info.
	/// </summary>
	public void Refresh()
	{
		if (this.m_currentRaidData != null && this.m_currentfieldRaidInfo != null)
		{
			this.SetStage(this.m_currentRaidData);
		}
	}

	public void SetStage(BattleFieldRaidData raidData)
	{
		this.m_currentRaidData = raidData;
		this.setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_currentStageData.stage_name));
		this.setRequireStamina(this.m_currentStageData.energy);
		this.setBossMonster(this.m_currentStageData.view_boss);
		this.setNormalMonsterSlots(this.m_currentStageData.view_monList);
		this.setItemIcons(this.m_currentStageData.view_rewardList);
		// RefreshUserInformation redraws the bars with the previously stored attack value. The
		// setDungeonLevel call after it replaces that with this stage's enemy attack and stores
		// it.
		this.RefreshUserInformation();
		this.setDungeonLevel(this.m_currentStageData.enemy_atk);
		this.setBossInformation(this.m_currentStageData, raidData);
	}

	public override void PointerDownMonster(int index)
	{
		if (index <= this.m_currentStageData.view_monList.Count)
		{
			// Index 0 is the boss, and index n is normal monster n - 1. With three normal
			// monsters, index 3 shows the third and index 4 falls to id 0.
			int monsterId = (index != 0) ? this.m_currentStageData.view_monList[index - 1] : this.m_currentStageData.view_boss;
			this.m_monsterDescription.SetDescription(monsterId, this.m_imageListMonsterSlotRect[index]);
		}
		else
		{
			this.m_monsterDescription.SetDescription(0, this.m_imageListMonsterSlotRect[index]);
		}
	}

	public override void PointerEnterMonster(int index)
	{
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
		// Stamina is checked before the base deck and inventory checks. If it fails, the player
		// gets a popup whose button 1 opens tab 4 of the currency shop.
		if (!TMonoSingleton<UserManager>.Instance.IsEnoughStamina(this.m_currentStageData.energy))
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += delegate(int index)
			{
				if (index == 1)
				{
					UIShopCurrency uIShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
					uIShopCurrency.OnTab(4);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughstamina"), true, popupViewDelegate, null, false);
			return false;
		}
		return base.ProcessJoinDungeon();
	}

	private void setBossInformation(FieldRaidStageData stageData, BattleFieldRaidData raidData)
	{
		MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[stageData.view_boss];
		// Only the main text colours the level prefix; the shadow copy gets the same words without
		// markup.
		this.m_textBossName.text = string.Format("<color=#FFBA00>Lv.{0}</color> {1}", raidData.level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name));
		this.m_textBossNameShadow.text = string.Format("Lv.{0} {1}", raidData.level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name));
		this.m_textBossAttackPower.text = this.m_currentfieldRaidInfo.boss.atk.ToString();
		this.m_textBossAttackPowerShadow.text = this.m_currentfieldRaidInfo.boss.atk.ToString();
		// Remaining health is the boss's life minus the damage stored on the user's current battle
		// field info.
		int remainingLife = (int)this.m_currentfieldRaidInfo.boss.life - (int)TMonoSingleton<UserManager>.Instance.CurrentBattleFieldInfo.damage;
		// The percentage is truncated, e.g. life 1000 with 250 damage gives 750 and 75.
		int lifePercent = (int)((float)remainingLife / this.m_currentfieldRaidInfo.boss.life * 100f);
		// A boss at full health shows only the number, e.g. "1000". Once damaged it shows "750
		// (75%)".
		this.m_textBossHealthPoint.text = string.Format((remainingLife != this.m_currentfieldRaidInfo.boss.life) ? "{0} ({1}%)" : "{0}", remainingLife, lifePercent);
		this.m_textBossHealthPointShadow.text = string.Format((remainingLife != this.m_currentfieldRaidInfo.boss.life) ? "{0} ({1}%)" : "{0}", remainingLife, lifePercent);
	}
}
