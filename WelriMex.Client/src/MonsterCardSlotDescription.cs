/*
 * Fills and places a tooltip with a monster card's active skill name and description.
 * SetMonsterCardSlot reads the card from the slot and formats the localized description with the
 * skill's level data. It also adds up to two absolute numbers worked out from the current battle
 * state, then places the panel and its arrow from the slot parent's position and shows them.
 * Display switches both objects and records the result in IsEnable.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class MonsterCardSlotDescription : MonoBehaviour
{
	#region Inspector
	[SerializeField]
	private RectTransform m_rect;

	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private RectTransform m_arrowImageRect;
	#endregion

	/// <summary>
	/// Mirrors the last value passed to Display.
	/// </summary>
	private bool m_isEnable;

	public bool IsEnable
	{
		get { return m_isEnable; }
	}

	public void SetMonsterCardSlot(MonsterCardSlot monsterCardSlot)
	{
		ClientMonsterCard monsterCard = monsterCardSlot.GetMonsterCard();

		int skillId = monsterCard.skillActive.GetSkillId();
		string unit = string.Empty;
		float value = getMonsterCardActiveSkillAppliedValue(monsterCard, out unit);
		float value2 = getMonsterCardActiveSkillAppliedValue2(monsterCard, out unit);

		string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.skillActive.GetSkillNameKey());
		// Format arguments: {0} level value, {1} duration, {2} the first derived suffix, {3}
		// value2, {4} the second derived suffix. A derived number appears only when it is at least
		// 1, truncated by the int cast; for example, 37.8 gives "(=37" followed by the unit.
		string description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.skillActive.GetSkillDescKey()),
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].value,
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].duration,
			(value >= 1f ? string.Format("(={0}{1})", (int)value, unit) : string.Empty),
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].value2,
			(value2 >= 1f ? string.Format("(={0}{1})", (int)value2, unit) : string.Empty));
		setActiveSkillName(name);
		setActiveSkillDescription(description);
		// The panel is raised by 25 when the slot is in an idle, touchable state, and by 0
		// otherwise.
		setPosition(monsterCardSlot.transform.parent.GetComponent<RectTransform>(), monsterCardSlot.IsTouchable ? 25 : 0);

		Display(true);
	}

	/// <summary>
	/// 옵션(duration 제외) value가 퍼센트 계산일 경우 리턴
	/// </summary>
	/// <param name="skillActive"></param>
	/// <returns></returns>
	private float getMonsterCardActiveSkillAppliedValue(ClientMonsterCard monsterCard, out string unit)
	{
		float value = 0f;
		unit = string.Empty;
		Creature pvpCreature = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures().Find(cre => cre.InstanceId == monsterCard.UniqueId);

		switch (monsterCard.skillActive.option)
		{
			case SkillActiveOption.kCurrentDamagePer:
				float attackFactor = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					attackFactor = monsterCard.AttackFactor;
				}
				else
				{
					attackFactor = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].AttackFactor;
				}
				value = attackFactor * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMonsterCardDamagePer:
				float attack = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					attack = pvpCreature.Attack;
				}
				else
				{
					attack = monsterCard.Attack;
				}
				value = attack * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMaxHpPerHeal:
				float maxHp = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures())
					{
						maxHp += creature.MaxHp;
					}
				}
				else
				{
					maxHp = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].MaxHp;
				}
				value = maxHp * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMonsterCardHpPerHeal:
				float hp = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					hp = pvpCreature.MaxHp;
				}
				else
				{
					hp = monsterCard.Health;
				}
				value = hp * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kAttackEnermyFromMonsterCardOffencePower:
			case SkillActiveOption.kAttackEnermyAndLifeSteal:
				float defalutAttack = 0;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					defalutAttack = pvpCreature.Attack;
				}
				else
				{
					defalutAttack = monsterCard.Attack;
				}
				value = defalutAttack * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kDamageReductionRatePerDuration:
				SkillActiveTarget slotTarget = monsterCard.skillActive.target;
				// This is computed only for targets within the match-slot range and only while the
				// user is in kEnablePlay; otherwise the value stays 0.
				if(slotTarget >= SkillActiveTarget.kMatchSlotSimbol && slotTarget <= SkillActiveTarget.kMatchSlotAll)
				{
					SlotMachinePlayer smPlayer = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
					if (smPlayer.GetState() == PlayerState.kEnablePlay)
					{
						// Maps the target to a SlotType by its offset from kMatchSlotSimbol plus
						// one, so that target itself gives SlotType 1 and the next one gives 2.
						SlotType matchSlotType = (SlotType)(monsterCard.skillActive.target - SkillActiveTarget.kMatchSlotSimbol + 1);

						// 룰렛 결과 체크
						SlotMachineSpinResult result = smPlayer.SlotMachine.GetResult();
						int matchCount = 0;
						for (int i = 0; i < result.wheels.Count; i++)
						{
							for (int j = 0; j < result.wheels[i].slots.Count; j++)
							{
								if (result.wheels[i].slots[j] == matchSlotType)
								{
									matchCount++;
								}
							}
						}
						// Counts every matching slot on every wheel of the spin result. Example: 3
						// matches with a value of 5 give 15, reported with unit "%".
						value = matchCount * monsterCard.skillActive.valueData.value;
						unit = "%";
					}
				}
				break;
		}
		return value;
	}

	/// <summary>
	/// Only the life-steal option has a second number, Attack times value2 percent; every other
	/// option returns 0.
	/// </summary>
	private float getMonsterCardActiveSkillAppliedValue2(ClientMonsterCard monsterCard, out string unit)
	{
		float value = 0f;
		unit = string.Empty;

		SkillActiveOption skillActiveOption = monsterCard.skillActive.option;
		switch (skillActiveOption)
		{
			case SkillActiveOption.kAttackEnermyAndLifeSteal:
				value = monsterCard.Attack * (monsterCard.skillActive.valueData.value2 * 0.01f);
				break;
		}
		return value;
	}

	private void setActiveSkillName(string name)
	{
		m_textName.text = name;
	}

	private void setActiveSkillDescription(string description)
	{
		m_textDescription.text = description;
	}

	/// <summary>
	/// The panel's x is clamped to between -185 and 185, while the arrow keeps the slot's own x so
	/// it still points at the slot. Example: a slot at x 250 puts the panel at 185 and the arrow at
	/// 250, 7 units below the panel.
	/// </summary>
	private void setPosition(RectTransform monsterCardSlotRect, float adjustPosY)
	{
		float posX = Mathf.Clamp(monsterCardSlotRect.anchoredPosition.x, -185f, 185f);
		m_rect.anchoredPosition = new Vector2(posX, adjustPosY);
		m_arrowImageRect.anchoredPosition = new Vector2(monsterCardSlotRect.anchoredPosition.x, -7f + adjustPosY);
	}

	public void Display(bool display)
	{
		m_rect.gameObject.SetActive(display);
		m_arrowImageRect.gameObject.SetActive(display);
		m_isEnable = display;
	}
}
