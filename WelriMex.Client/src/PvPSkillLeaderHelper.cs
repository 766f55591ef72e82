/*
 * Applies a leader skill's effect to one side of the current PvP dungeon. ApplyLeaderSkill picks
 * the user's or the enemy's creature group, then switches on the skill's target type to do one of
 * three things: filter those creatures and hand them to monsterBuff, add a slot-probability buff
 * to the dungeon, or hand the first creature to characterBuff. The chosen side is kept in the
 * static m_isEnemy, and the grade finders and monsterBuff read it again. ApplyLeaderSkill must
 * therefore set it before any of them run. Filtering uses static predicates that test a card's
 * symbol, grade or equipped item's grade against fixed values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;


public class PvPSkillLeaderHelper
{
    /// <summary>
    /// Side chosen by the most recent ApplyLeaderSkill call: false for the user, true for the
    /// enemy. It is static, so it is shared by every caller and keeps its value between calls.
    /// </summary>
    static private bool m_isEnemy = false;


    /// <summary>
    /// Symbol filters: each tests the card's data symbol against one value from 1 to 4, so a
    /// creature matches at most one of them. The combined cases below can therefore append several
    /// FindAll results without adding a creature twice.
    /// </summary>
    static Predicate<Creature> creaturePredi1 = (creature) => { return creature.GetInfo().monsterCard.Data.symbol == 1; };
    static Predicate<Creature> creaturePredi2 = (creature) => { return creature.GetInfo().monsterCard.Data.symbol == 2; };
    static Predicate<Creature> creaturePredi3 = (creature) => { return creature.GetInfo().monsterCard.Data.symbol == 3; };
    static Predicate<Creature> creaturePredi4 = (creature) => { return creature.GetInfo().monsterCard.Data.symbol == 4; };

    /// <summary>
    /// Grade filters for values 1 to 6, used by findMonsterCardGradeAt.
    /// </summary>
    static Predicate<Creature> creaturePredi21 = (creature) => { return creature.GetInfo().monsterCard.Grade == 1; };
    static Predicate<Creature> creaturePredi22 = (creature) => { return creature.GetInfo().monsterCard.Grade == 2; };
    static Predicate<Creature> creaturePredi23 = (creature) => { return creature.GetInfo().monsterCard.Grade == 3; };
    static Predicate<Creature> creaturePredi24 = (creature) => { return creature.GetInfo().monsterCard.Grade == 4; };
    static Predicate<Creature> creaturePredi25 = (creature) => { return creature.GetInfo().monsterCard.Grade == 5; };
    static Predicate<Creature> creaturePredi26 = (creature) => { return creature.GetInfo().monsterCard.Grade == 6; };

    /// <summary>
    /// Equipment-grade filters for 1 to 6. The null check makes a creature with no equipment match
    /// none of them instead of throwing.
    /// </summary>
    static Predicate<Creature> creaturePredi31 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 1; };
    static Predicate<Creature> creaturePredi32 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 2; };
    static Predicate<Creature> creaturePredi33 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 3; };
    static Predicate<Creature> creaturePredi34 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 4; };
    static Predicate<Creature> creaturePredi35 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 5; };
    static Predicate<Creature> creaturePredi36 = (creature) => { return creature.GetInfo().monsterCard.Equipment != null && creature.GetInfo().monsterCard.Equipment.EquipmentData.grade == 6; };

    /// <summary>
    /// Applies one leader skill to the side picked by isEnemy. A null skill returns at once and
    /// leaves m_isEnemy unchanged. leaderMonster is read only by the three lower-than-leader cases,
    /// which dereference it, so it must be non-null for them. The character case indexes
    /// creatures[0], which throws when the side has no creatures. A target type with no case does
    /// nothing.
    /// </summary>
    public static void ApplyLeaderSkill(SkillLeader skillLeader, ClientMonsterCard leaderMonster = null, bool isEnemy = false)
    {
        if (skillLeader == null)
            return;

        // Must be set before the switch, because findMonsterCardGradeAt,
        // findMonsterCardEquippedItemGradeAt and monsterBuff take their side from this field, not
        // from a parameter.
        m_isEnemy = isEnemy;

        List<Creature> targetCreatures = new List<Creature>();
        List<Creature> creatures = new List<Creature>();

        if (!m_isEnemy)
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
        }
        else
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
        }

        switch (skillLeader.targetType)
        {
            //monster card symbol
            case SkillLeaderTargetType.kAllFistType:
                // The four single-symbol cases keep only creatures whose symbol is 1, 2, 3 or 4
                // respectively. An empty result still reaches monsterBuff, which then buffs no
                // creature.
                targetCreatures = creatures.FindAll(creaturePredi1);
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kAllSwordType:
                targetCreatures = creatures.FindAll(creaturePredi2);
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kAllBowType:
                targetCreatures = creatures.FindAll(creaturePredi3);
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kAllMagicType:
                targetCreatures = creatures.FindAll(creaturePredi4);
                monsterBuff(skillLeader, targetCreatures);
                break;
            //all monster card symbol
            case SkillLeaderTargetType.kAllType:
                // Passes the whole side unfiltered.
                monsterBuff(skillLeader, creatures);
                break;
            //slot value
            case SkillLeaderTargetType.kHammerProb:
                // Slot cases buff the dungeon itself, not a creature, using the raw skill value.
                // They neither filter creatures nor depend on isEnemy, so either side's skill
                // lands on the same current dungeon.
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kHammer, skillLeader.value);
                break;
            case SkillLeaderTargetType.kSwordProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kSword, skillLeader.value);
                break;
            case SkillLeaderTargetType.kBowProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kBow, skillLeader.value);
                break;
            case SkillLeaderTargetType.kWandProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kWand, skillLeader.value);
                break;
            case SkillLeaderTargetType.kWildProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kWild, skillLeader.value);
                break;
            //scatter value
            case SkillLeaderTargetType.kLuckyProb:
                // Scatter cases use the same dungeon-level slot-probability buff as the slot cases
                // above, with the two scatter slot types.
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kScatterLuck, skillLeader.value);
                break;
            case SkillLeaderTargetType.kDeathProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kScatterDeath, skillLeader.value);
                break;
            //monster card symbol combined
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword:
                // Combined cases concatenate the matches of two or three symbol filters into
                // targetCreatures. The result is grouped by symbol rather than kept in the side's
                // original order.
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Bow:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Bow:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Bow_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword_Bow:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Bow_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi1));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Bow_Wand:
                targetCreatures.AddRange(creatures.FindAll(creaturePredi2));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi3));
                targetCreatures.AddRange(creatures.FindAll(creaturePredi4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            //character buff
            case SkillLeaderTargetType.kCharacterDeath_1: //auto revive
                // Takes the selected side's first creature and casts it to Character; if that
                // creature is not a Character the cast yields null.
                characterBuff(skillLeader, 1, creatures[0] as Character);
                break;
            //monster card grade
            case SkillLeaderTargetType.kMonsterCardGrade_1:
                // Grade cases delegate to findMonsterCardGradeAt, which re-reads the same side's
                // creature list through m_isEnemy. The equipment-grade cases below work the same
                // way.
                targetCreatures.AddRange(findMonsterCardGradeAt(1));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_2:
                targetCreatures.AddRange(findMonsterCardGradeAt(2));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_3:
                targetCreatures.AddRange(findMonsterCardGradeAt(3));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_4:
                targetCreatures.AddRange(findMonsterCardGradeAt(4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_5:
                targetCreatures.AddRange(findMonsterCardGradeAt(5));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_6:
                targetCreatures.AddRange(findMonsterCardGradeAt(6));
                monsterBuff(skillLeader, targetCreatures);
                break;
            //monster card equipment grade
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_1:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(1));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_2:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(2));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_3:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(3));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_4:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(4));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_5:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(5));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_6:
                targetCreatures.AddRange(findMonsterCardEquippedItemGradeAt(6));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardAttackPowerLowerThanLeader:
                // Lower-than-leader cases use a strict comparison against the leader card, so a
                // creature whose stat equals the leader's is not buffed. For example, a leader
                // Attack of 120 picks creatures with Attack 119 but not 120.
                targetCreatures.AddRange(creatures.FindAll((card) => { return card.Attack < leaderMonster.Attack; }));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardDefencePowerLowerThanLeader:
                targetCreatures.AddRange(creatures.FindAll((card) => { return card.Defence < leaderMonster.Defence; }));
                monsterBuff(skillLeader, targetCreatures);
                break;
            case SkillLeaderTargetType.kMonsterCardHealthPointLowerThanLeader:
                // Compares each creature's current Hp, not its maximum, with the leader card's
                // Health, so a damaged creature can qualify where a full one would not.
                targetCreatures.AddRange(creatures.FindAll((card) => { return card.Hp < leaderMonster.Health; }));
                monsterBuff(skillLeader, targetCreatures);
                break;
        }
    }

    /// <summary>
    /// Returns the chosen side's creatures whose card grade equals grade. A grade outside 1 to 6
    /// matches no case and returns an empty list. The side comes from m_isEnemy, so the result
    /// follows whatever ApplyLeaderSkill last set.
    /// </summary>
    static List<Creature> findMonsterCardGradeAt(int grade)
    {
        List<Creature> creatures = new List<Creature>();

        if (!m_isEnemy)
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
        }
        else
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
        }

        // Stays empty when no case matches; otherwise FindAll replaces it with a new list.
        List<Creature> retCreatures = new List<Creature>();

        switch (grade)
        {
            case 1:
                retCreatures = creatures.FindAll(creaturePredi21);
                break;
            case 2:
                retCreatures = creatures.FindAll(creaturePredi22);
                break;
            case 3:
                retCreatures = creatures.FindAll(creaturePredi23);
                break;
            case 4:
                retCreatures = creatures.FindAll(creaturePredi24);
                break;
            case 5:
                retCreatures = creatures.FindAll(creaturePredi25);
                break;
            case 6:
                retCreatures = creatures.FindAll(creaturePredi26);
                break;
        }

        return retCreatures;
    }
    /// <summary>
    /// Works like findMonsterCardGradeAt but matches the grade of the card's equipped item.
    /// Creatures with no equipment are never returned, and grades outside 1 to 6 give an empty
    /// list.
    /// </summary>
    static List<Creature> findMonsterCardEquippedItemGradeAt(int grade)
    {
        List<Creature> creatures = new List<Creature>();

        if (!m_isEnemy)
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
        }
        else
        {
            creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
        }

        List<Creature> retCreatures = new List<Creature>();

        switch (grade)
        {
            case 1:
                retCreatures = creatures.FindAll(creaturePredi31);
                break;
            case 2:
                retCreatures = creatures.FindAll(creaturePredi32);
                break;
            case 3:
                retCreatures = creatures.FindAll(creaturePredi33);
                break;
            case 4:
                retCreatures = creatures.FindAll(creaturePredi34);
                break;
            case 5:
                retCreatures = creatures.FindAll(creaturePredi35);
                break;
            case 6:
                retCreatures = creatures.FindAll(creaturePredi36);
                break;
        }

        return retCreatures;
    }

    /// <summary>
    /// Applies the skill's option to every creature in targetCreatures. Each stat option adds a
    /// buff worth a percentage of that creature's own stat at call time, so the buff amount differs
    /// per creature. An option with no case does nothing.
    /// </summary>
    static void monsterBuff(SkillLeader skillLeader, List<Creature> targetCreatures)
    {
        // Converts the percent value to a fraction. A value of 20 gives 0.2, so a creature with
        // Attack 150 gets an attack buff of 30.
        float f = skillLeader.value * 0.01f;

        switch (skillLeader.option)
        {
            case SkillLeaderOption.kAttackPer:
                foreach (Creature creature in targetCreatures)
                {
                    float v = creature.Attack * f;
                    creature.AddBuff(-1, Creature.MonsterBuffType.Attack, v);
                }
                break;
            case SkillLeaderOption.kDefencePer:
                foreach (Creature creature in targetCreatures)
                {
                    float v = creature.Defence * f;
                    creature.AddBuff(-1, Creature.MonsterBuffType.Defence, v);
                }
                break;
            case SkillLeaderOption.kHpPer:
                foreach (Creature creature in targetCreatures)
                {
                    // Scales from MaxHp rather than current Hp, so the buff size does not depend
                    // on damage already taken.
                    float v = creature.MaxHp * f;
                    creature.AddBuff(-1, Creature.MonsterBuffType.Health, v);
                }
                break;
            case SkillLeaderOption.kReduceSkillTurnAtStart:
                // This option uses the raw value, not the fraction f, as the cool time set on each
                // creature's card slot.
                UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
                // Uses the PvP view for the enemy and the non-PvP view for the user.
                MonsterCardView view = m_isEnemy ? ui.GetPvPMonsterCardView() : ui.GetMonsterCardView();

                foreach (Creature creature in targetCreatures)
                {
                    // Looks up the slot by the creature's card and uses the result without a null
                    // check, so every target's card must have a slot in the chosen view.
                    MonsterCardSlot v = view.GetMonsterSlotForMonsterCard(creature.GetInfo().monsterCard);
                    v.SetCoolTime(skillLeader.value);
                }
                // Runs once after the loop, even when the target list is empty. It always acts on
                // the non-PvP view, whichever side was buffed.
                ui.GetMonsterCardView().DisableMonsterCard();
                break;
        }

    }

    /// <summary>
    /// Applies a character-only option. For kHealOfMaxHealthPointPercent it sets the auto-revive
    /// heal fraction, where a value of 30 gives 0.3. It does this countOfEffect times with the same
    /// argument, and ApplyLeaderSkill passes 1. character must be non-null for this option; other
    /// options never touch it.
    /// </summary>
    static void characterBuff(SkillLeader skillLeader, int countOfEffect, Character character)
    {
        switch (skillLeader.option)
        {
            case SkillLeaderOption.kHealOfMaxHealthPointPercent:
                for (int i = 0; i < countOfEffect; ++i)
                {
                    character.SetAutoReviveHealthPointPercent(skillLeader.value * 0.01f);
                }
                break;
        }
    }

}
