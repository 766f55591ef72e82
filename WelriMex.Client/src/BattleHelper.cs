/*
 * Loads passive skill data for monster cards and decides when each passive fires in battle. Attack
 * and damage checks build the conditions currently met from the slot type, the wheel index and the
 * first creature's HP, then compare them with the card's single condition. Depending on the
 * option, a fired passive returns a multiplier, heals, sets the card slot's cool time or raises
 * the total point increase. Slot-machine passives share a static queue and an animating flag, so
 * only one effect plays at a time. Each effect's end callback applies its option, dequeues the
 * entry and starts the next one.
 */
using SkillType = UIMonsterCardSkillDescription.SkillType;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies one row of the passive skill table into fields. The id must exist in
/// SkillPassiveDataDict, and the constructor repeats the lookup for each field.
/// </summary>
public class SkillPassive : Skill
{
	public SkillPassiveCondition condition;

	public SkillPassiveOption option;

	/// <summary>
	/// How this is used depends on option: kDamagePer and kHealPer scale it by 0.01 as a percent,
	/// kSkillTurnReduce uses it as a cool time, and kDamageReduce returns it unscaled.
	/// </summary>
	public int value;

	/// <summary>
	/// Threshold compared with the attack rate for conditions above 300, and with the spinboard
	/// score in CheckPassiveSkillCondition.
	/// </summary>
	public int condition_value;

	/// <summary>
	/// EffectType name parsed by playEffect; an empty or unknown name skips the effect but still
	/// runs its end callback.
	/// </summary>
	public string effect;

	public string effect_desc;

	/// <summary>
	/// 1 attaches the effect to a creature's renderer transform, 2 to the card slot; any other
	/// value leaves the parent null.
	/// </summary>
	public int effect_position;

	public SkillPassive(int _skillId)
	{
		this.m_skillId = _skillId;
		this.m_skillType = SkillType.kPassive;
		this.m_skillName = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].skillName;
		this.m_skillDesc = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].skillDesc;
		this.condition = (SkillPassiveCondition)TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].condition;
		this.condition_value = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].condition_value;
		this.option = (SkillPassiveOption)TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].option;
		this.value = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].value;
		this.effect = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].effect;
		this.effect_desc = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].effect_desc;
		this.effect_position = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[this.m_skillId].effect_position;
	}
}

public class SkillPassiveHelper
{
    /// <summary>
    /// FIFO queue whose head is the passive now animating; the effect end callback removes the
    /// head.
    /// </summary>
    public static List<Tuple<ClientMonsterCard, Action>> m_waitPassiveList = new List<Tuple<ClientMonsterCard, Action>>();
	/// <summary>
	/// True while a slot-machine passive effect plays; calls made during that time only queue.
	/// </summary>
	public static bool m_isAnimating;

	/// <summary>
	/// Returns the strictest HP band reached, because each later check overwrites the earlier one.
	/// For example, hp 40 and maxHp 100 passes the 75% and 50% checks but not the 25% one, giving
	/// kLifeLessThan50. Above 75% the result stays kInvalid.
	/// </summary>
	private static SkillPassiveCondition checkHpPassiveCondition()
	{
		SkillPassiveCondition skillPassiveCondition = SkillPassiveCondition.kInvalid;
		float hp = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].Hp;
		float maxHp = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].MaxHp;
		if (hp <= maxHp * 0.75)
		{
			skillPassiveCondition = SkillPassiveCondition.kLifeLessThan75;
		}
		if (hp <= maxHp * 0.5)
		{
			skillPassiveCondition = SkillPassiveCondition.kLifeLessThan50;
		}
		if (hp <= maxHp * 0.25)
		{
			skillPassiveCondition = SkillPassiveCondition.kLifeLessThan25;
		}
		return skillPassiveCondition;
	}

	/// <summary>
	/// Weapon slots use a block of five condition values per slot type, plus 300 + slotType for
	/// rate conditions. For example, a slotType with int value 2 and wheelIndex 1 gives 6, 7 and
	/// 302. With wheelIndex 0 the first two entries are equal, which is harmless because matching
	/// stops at the first hit. Other slot types return an empty list.
	/// </summary>
	private static List<SkillPassiveCondition> checkPassiveSlot(SlotType slotType, int wheelIndex)
	{
		List<SkillPassiveCondition> list = new List<SkillPassiveCondition>();
		switch (slotType)
		{
		case SlotType.kHammer:
		case SlotType.kSword:
		case SlotType.kBow:
		case SlotType.kWand:
			list.Add((SkillPassiveCondition)((int)slotType * 5 - 5 + 1));
			list.Add((SkillPassiveCondition)((int)slotType * 5 - 5 + wheelIndex + 1));
			list.Add((SkillPassiveCondition)(300 + (int)slotType));
			break;
		case SlotType.kScatterLuck:
			list.Add(SkillPassiveCondition.kLuckCombo);
			list.Add((SkillPassiveCondition)(20 + wheelIndex + 1));
			break;
		case SlotType.kScatterDeath:
			list.Add(SkillPassiveCondition.kScatterCombo);
			list.Add((SkillPassiveCondition)(25 + wheelIndex + 1));
			break;
		}
		return list;
	}

	/// <summary>
	/// Maps the damaging weapon slot to its damaged-by condition; non-weapon types give kInvalid.
	/// </summary>
	private static SkillPassiveCondition checkPassiveDamagedType(int type, bool isStun = false)
	{
		SkillPassiveCondition result = SkillPassiveCondition.kInvalid;
		switch ((SlotType)type)
		{
		case SlotType.kHammer:
			result = SkillPassiveCondition.kDamagedByFist;
			break;
		case SlotType.kSword:
			result = SkillPassiveCondition.kDamagedBySword;
			break;
		case SlotType.kBow:
			result = SkillPassiveCondition.kDamagedByBow;
			break;
		case SlotType.kWand:
			result = SkillPassiveCondition.kDamagedByMagic;
			break;
		}
		return result;
	}

	/// <summary>
	/// Gathers the nonzero slot conditions and the HP band, then returns on the first entry equal
	/// to the card's condition, or 0 if none match.
	/// </summary>
	private static float getAttackPassiveValue(SlotType type, float rate, int wheelIndex, ClientMonsterCard monsterCard)
	{
		List<SkillPassiveCondition> list = new List<SkillPassiveCondition>();
		List<SkillPassiveCondition> list2 = checkPassiveSlot(type, wheelIndex);
		SkillPassiveCondition skillPassiveCondition = checkHpPassiveCondition();
		for (int i = 0; i < list2.Count; i++)
		{
			if (list2[i] != 0)
			{
				list.Add(list2[i]);
			}
		}
		if (skillPassiveCondition != 0)
		{
			list.Add(skillPassiveCondition);
		}
		foreach (SkillPassiveCondition current in list)
		{
			if (monsterCard.skillPassive.condition == current)
			{
				// Conditions up to 300 fire outright, while rate conditions (300 + slotType) also
				// need condition_value <= rate. For example, with condition_value 50, a rate of 60
				// returns value and a rate of 40 returns 0.
				if (monsterCard.skillPassive.condition <= (SkillPassiveCondition)300)
				{
					return (float)monsterCard.skillPassive.value;
				}
				if ((float)monsterCard.skillPassive.condition_value <= rate)
				{
					return (float)monsterCard.skillPassive.value;
				}
				return 0f;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Same matching as getAttackPassiveValue, but without a rate threshold.
	/// </summary>
	private static float getDamagedPassiveValue(int type, ClientMonsterCard monsterCard)
	{
		List<SkillPassiveCondition> list = new List<SkillPassiveCondition>();
		SkillPassiveCondition skillPassiveCondition = checkPassiveDamagedType(type, false);
		SkillPassiveCondition skillPassiveCondition2 = checkHpPassiveCondition();
		if (skillPassiveCondition != 0)
		{
			list.Add(skillPassiveCondition);
		}
		if (skillPassiveCondition2 != 0)
		{
			list.Add(skillPassiveCondition2);
		}
		foreach (SkillPassiveCondition current in list)
		{
			if (monsterCard.skillPassive.condition == current)
			{
				return (float)monsterCard.skillPassive.value;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Returns -1 when there is no multiplier to apply: no passive, or any option except
	/// kDamageReduce. For kDamageReduce it returns the raw value, which is 0 when the condition did
	/// not match. kSkillTurnReduce sets the slot cool time as a side effect.
	/// </summary>
	public static float ApplyDamagedPassive(int type, ClientMonsterCard monsterCard)
	{
		if (monsterCard.skillPassive == null)
		{
			return -1f;
		}
		float damagedPassiveValue = getDamagedPassiveValue(type, monsterCard);
		UIInGame uIInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		if (damagedPassiveValue != 0f)
		{
			MonsterCardSlot monsterSlotForMonsterCard = uIInGame.GetMonsterCardView().GetMonsterSlotForMonsterCard(monsterCard);
			// Switching off and on re-enables the indicator, so its enable logic runs again even
			// if it was already active.
			monsterSlotForMonsterCard.GetCardPassiveObject().SetActive(false);
			monsterSlotForMonsterCard.GetCardPassiveObject().SetActive(true);
		}
		SkillPassiveOption option = monsterCard.skillPassive.option;
		if (option != SkillPassiveOption.kSkillTurnReduce)
		{
			if (option == SkillPassiveOption.kDamageReduce)
			{
				return damagedPassiveValue;
			}
		}
		else if (damagedPassiveValue != 0f)
		{
			MonsterCardSlot monsterSlotForMonsterCard2 = uIInGame.GetMonsterCardView().GetMonsterSlotForMonsterCard(monsterCard);
			monsterSlotForMonsterCard2.SetCoolTime((int)damagedPassiveValue);
		}
		return -1f;
	}

	/// <summary>
	/// kDamagePer returns value as a fraction (value 20 gives 0.2, or 0 when unmatched). kHealPer
	/// heals creature 0 by OriHealth × value% (500 × 10% = 50). kSkillTurnReduce sets the cool
	/// time. Every path except kDamagePer returns -1.
	/// </summary>
	public static float ApplyAttackPassive(SlotType type, float rate, int wheelIndex, ClientMonsterCard monsterCard)
	{
		if (monsterCard.skillPassive == null)
		{
			return -1f;
		}
		UIInGame uIInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		float attackPassiveValue = getAttackPassiveValue(type, rate, wheelIndex, monsterCard);
		if (attackPassiveValue != 0f)
		{
			MonsterCardSlot monsterSlotForMonsterCard = uIInGame.GetMonsterCardView().GetMonsterSlotForMonsterCard(monsterCard);
			monsterSlotForMonsterCard.GetCardPassiveObject().SetActive(false);
			monsterSlotForMonsterCard.GetCardPassiveObject().SetActive(true);
		}
		SkillPassiveOption option = monsterCard.skillPassive.option;
		if (option != SkillPassiveOption.kDamagePer)
		{
			if (option != SkillPassiveOption.kHealPer)
			{
				if (option == SkillPassiveOption.kSkillTurnReduce && attackPassiveValue != 0f)
				{
					MonsterCardSlot monsterSlotForMonsterCard2 = uIInGame.GetMonsterCardView().GetMonsterSlotForMonsterCard(monsterCard);
					monsterSlotForMonsterCard2.SetCoolTime((int)attackPassiveValue);
				}
			}
			else if (attackPassiveValue != 0f)
			{
				float amount = monsterCard.OriHealth * attackPassiveValue * 0.01f;
				TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].HealHp(amount);
			}
		}
		else
		{
			return attackPassiveValue * 0.01f;
		}
		return -1f;
	}

	/// <summary>
	/// Either endAction runs at once (empty or undefined name) or it is handed to effectBase.Play.
	/// Enum.IsDefined is case-sensitive, so the ignoreCase flag on Parse only sees exact-case
	/// names. Returns null when nothing was spawned.
	/// </summary>
	private static EffectBase playEffect(string effect, Action endAction, Transform parent = null)
	{
		if (string.IsNullOrEmpty(effect))
		{
			if (endAction != null)
			{
				endAction();
			}
			return null;
		}
		if (Enum.IsDefined(typeof(EffectType), effect))
		{
			EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), effect, true);
			EffectBase effectBase = TMonoSingleton<EffectManager>.Instance.Spawn(effectType);
			effectBase.Play(effectType.ToString(), Vector3.zero, parent, endAction, parent != null);
			return effectBase;
		}
		if (endAction != null)
		{
			endAction();
		}
		return null;
	}

    /// <summary>
    /// Queues the card, then starts the head animation unless one is already running. A call made
    /// while animating only waits; its taskDone runs after its own turn. addList is false only for
    /// the internal call that starts the next queued entry, so that entry is not queued twice.
    /// </summary>
    public static void ApplySlotMachinePassive(ClientMonsterCard monsterCard, Action taskDone = null, bool addList = true)
	{
        if (addList)
        {
            m_waitPassiveList.Add(new Tuple<ClientMonsterCard, Action>(monsterCard, taskDone));
        }
        if (m_isAnimating)
        {
            return;
        }
        m_isAnimating = true;
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        MonsterCardSlot slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(monsterCard);
        
		slot.GetCardPassiveObject().SetActive(false);
		slot.GetCardPassiveObject().SetActive(true);
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_passive_activate), null, 1f, -1f, false, 0f);
		Transform byEffectPosition = null;
		// In PvP the effect anchors to the creature whose InstanceId equals the card's UniqueId;
		// otherwise it anchors to creature 0.
		if (monsterCard.skillPassive.effect_position == 1)
		{
			if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
			{
				byEffectPosition = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures().Find((Creature creature) => creature.InstanceId == monsterCard.UniqueId).GetRenderer().GetTransform();
			}
			else
			{
				byEffectPosition = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].GetRenderer().GetTransform();
			}
		}
		else if (monsterCard.skillPassive.effect_position == 2)
		{
			byEffectPosition = slot.transform;
		}
        gameui.EnablePlayerPassiveSkillDesc(true);
        gameui.SetPlayerPassiveSkillDesc(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.skillPassive.effect_desc));

        // The option is applied only after the effect finishes, or at once when there is no
        // effect.
        playEffect(monsterCard.skillPassive.effect, delegate 
        {
            SkillPassiveOption option = monsterCard.skillPassive.option;
            if (option != SkillPassiveOption.kDamagePer)
            {
                if (option != SkillPassiveOption.kHealPer)
                {
                    if (option == SkillPassiveOption.kSkillTurnReduce)
                    {
                        // The cool time is set to the raw value, and the indicator is hidden only
                        // for this option.
                        slot.SetCoolTime(monsterCard.skillPassive.value);
                        slot.GetCardPassiveObject().SetActive(false);
                    }
                }
                else
                {
                    // This path uses Health, not OriHealth as ApplyAttackPassive does; for
                    // example, Health 300 with value 10 heals 30.
                    float amount = (float)monsterCard.Health * (float)monsterCard.skillPassive.value * 0.01f;
                    if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
                    {
                        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures().Find((Creature creature) => creature.InstanceId == monsterCard.UniqueId).HealHp(amount);
                    }
                    else
                    {
                        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].HealHp(amount);
                    }
                }
            }
            else
            {
                // Adds value% to the accumulated increase (value 15 adds 0.15). The red slider
                // then shows total point × the accumulated increase, not just this passive's
                // share.
                float increaseValue = (float)monsterCard.skillPassive.value * 0.01f;
                TMonoSingleton<RendererManager>.Instance.AddTotalPointIncreaseValue(increaseValue);
                if (TMonoSingleton<DungeonManager>.Instance.playType != PlayType.kPvP)
                {
                    gameui.UpdateTotalText();
                    bool isBoss = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss();
                    if (isBoss)
                    {
                        gameui.GetCreatureInfoView().GetBossView().MoveRedSlider((float)gameui.GetTotalPoint() * TMonoSingleton<RendererManager>.Instance.TotalPointIncreaseValue);
                    }
                    else
                    {
                        gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider((float)gameui.GetTotalPoint() * TMonoSingleton<RendererManager>.Instance.TotalPointIncreaseValue);
                    }
                }
                else
                {
                    // In PvP the slot's point is recomputed from its pre-passive point times this
                    // passive's increase alone.
                    slot.SetSlotMachinePoint(slot.GetBeforeSlotMachinePoint() * increaseValue, string.Empty);
                    gameui.GetCreatureInfoView().GetPvPEnemyView().MoveRedSlider((float)gameui.GetTotalPoint() * TMonoSingleton<RendererManager>.Instance.TotalPointIncreaseValue);
                }
            }
			// The flag is cleared before the recursive call below, otherwise that call would only
			// return.
			m_isAnimating = false;
            if (m_waitPassiveList.Count > 0)
            {
                // The finished entry is always the head, so removing index 0 dequeues it before
                // taskDone runs.
                m_waitPassiveList.RemoveAt(0);
            }
            gameui.EnablePlayerPassiveSkillDesc(false);
            if (taskDone != null)
            {
                taskDone();
            }
            if (m_waitPassiveList.Count > 0)
            {
                ApplySlotMachinePassive(m_waitPassiveList[0].Item1, m_waitPassiveList[0].Item2, false);
            }

        }, byEffectPosition);
    }

	/// <summary>
	/// Rate conditions pick one slot type's score. kSlotRate, and any other condition, leave
	/// kInvalid and compare against the sum of all scores. For example, scores 30 and 25 against
	/// condition_value 50 sum to 55 and pass. A specific slot type with no score entry fails, and a
	/// card with no passive returns false.
	/// </summary>
	public static bool CheckPassiveSkillCondition(ClientMonsterCard monsterCard)
	{
		if (monsterCard.skillPassive != null)
		{
			SlotType slotType = SlotType.kInvalid;
			switch (monsterCard.skillPassive.condition)
			{
			case SkillPassiveCondition.kHammerRate:
				slotType = SlotType.kHammer;
				break;
			case SkillPassiveCondition.kSwordRate:
				slotType = SlotType.kSword;
				break;
			case SkillPassiveCondition.kBowRate:
				slotType = SlotType.kBow;
				break;
			case SkillPassiveCondition.kWandRate:
				slotType = SlotType.kWand;
				break;
			case SkillPassiveCondition.kSlotRate:
				slotType = SlotType.kInvalid;
				break;
			}
			float score = 0f;
			if (slotType == SlotType.kInvalid)
			{
				foreach (float current in TMonoSingleton<RendererManager>.Instance.CurrentSpinboardScore.Values)
				{
					score += current;
				}
				return score >= (float)monsterCard.skillPassive.condition_value;
			}
			return TMonoSingleton<RendererManager>.Instance.CurrentSpinboardScore.TryGetValue(slotType, out score) && score >= (float)monsterCard.skillPassive.condition_value;
		}
		return false;
	}
}
