/*
 * Carries out a monster's table-driven skill against enemy monsters, the player's monster cards,
 * the slot board, slot odds, respins or the player's HP, then reports completion through one
 * callback. ApplyMonsterSkill loads the skill into the static m_skillMonster, stores the caller's
 * callback in m_afterAction, and dispatches on targetType to one apply method. Each apply method
 * picks its targets, applies buffs or damage (some at once, some inside deferred actions), shows
 * the skill description and plays the base effect. The base effect's completion starts the
 * per-target effects, and the last of those invokes m_afterAction. Paths that find no target, or
 * no effect to play, call m_afterAction directly.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PelbeLor.Library;
using WelriMex.Logic;

/// <summary>
/// 보스 몬스터 스킬.
/// 몬스터가 엔티티 상태일 때 낙하 중일 때 적이 스킬을 사용합니다. 먼저 animation 처리 후 DB 스킬을 사용합니다.
/// 
/// 처리 순서
/// 1. 케릭터 좌상단에 몬스터 스킬 설명 표시.
/// 2. 몬스터 바닥에 스퀘어 이펙트 출력.
/// 3. 몬스터 이펙트 출력. 예) 차지
/// 4. 타겟에 몬스터 이펙트 발동. 
/// </summary>
public class SkillMonsterHelper
{
    /// <summary>
    /// 몬스터 스킬 모두 발동 되면 호출되는 callback.
    /// </summary>
    private static System.Action m_afterAction;

    /// <summary>
    /// 활성화된 몬스터 스킬.
    /// </summary>
    private static SkillMonster m_skillMonster;

    /// <summary>
    /// 주어진 몬스터의 스킬을 발동 시킵니다.
    /// </summary>
    /// <param name="monster"></param>
    public static void ApplyMonsterSkill(Monster monster, System.Action endAction)
    {
        // 스킬이 없을 경우, 반환.
        if (monster.GetPattern().skill_id == 0)
        {
            // With no skill the callback runs at once and m_afterAction is not assigned, so the
            // field still holds whatever callback an earlier call stored.
            endAction();
            return;
        }

        // The callback is stored statically because the apply methods and the effect callbacks
        // they schedule read the field when they finish. A second call made before the first skill
        // completes replaces it, and any callback still pending would then run the newer caller's
        // action.
        m_afterAction = endAction;

        // DB 정보 로드.
        m_skillMonster = new SkillMonster(monster.GetPattern().skill_id, monster.GetPattern().level);
        // The switch only routes the skill to a handler. kNone and every unlisted target type run
        // the callback straight away, with no description and no effect.
        switch (m_skillMonster.targetType)
        {
            // All three monster target types share one handler. Inside it, target decides which
            // living enemies are affected and option decides what happens to them.
            case SkillMonsterTargetType.kMonsterHp:
            case SkillMonsterTargetType.kMonsterStat:
            case SkillMonsterTargetType.kMonsterType:
                {
                    monsterApply(monster);
                }
                break;

            // The four card target types go to the same handler. There, target and option, not
            // targetType, choose the cards and the buff.
            case SkillMonsterTargetType.kPlayerCardStat:
            case SkillMonsterTargetType.kPlayerCardSkill:
            case SkillMonsterTargetType.kPlayerCardBuff:
            case SkillMonsterTargetType.kPlayerCardEquipment:
                {
                    monsterCardApply(monster);
                }
                break;

            // This is a slot-odds skill: it adds a dungeon buff that changes the chance of one
            // slot type.
            case SkillMonsterTargetType.kSlotProb:
                {
                    slotProbApply(monster);
                }
                break;

            // This is a respin skill: it adds a Respin dungeon buff and plays only the base
            // effect.
            case SkillMonsterTargetType.kRespinUse:
                {
                    respinApply(monster);
                }
                break;

            // This is a player HP skill: it damages the first user creature or gives the caster a
            // reflect buff.
            case SkillMonsterTargetType.kPlayerHp:
                {
                    playerHpApply(monster);
                }
                break;

            // This is a board skill: it locks or pins cells of the current slot result.
            case SkillMonsterTargetType.kBoardSlotType:
                {
                    boardSlotApply(monster);
                }
                break;

            case SkillMonsterTargetType.kNone:
                {
                    m_afterAction();
                }
                break;

            default:
                {
                    m_afterAction();
                }
                break;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    private static void monsterApply(Monster monster)
    {
        // The list stays empty when target matches none of the cases below, and that leads to the
        // early callback further down.
        List<Monster> targetMonsterList = new List<Monster>();
        switch (m_skillMonster.target)
        {
            // GetCreatures is walked in group order, and the break keeps only the first creature
            // that is not dead.
            case SkillMonsterTarget.kFrontMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if (false == creature.IsDie())
                        {
                            targetMonsterList.Add(creature as Monster);
                            break;
                        }
                    }
                }
                break;

            // Type is compared with the slot type cast to int. Each of the four type filters skips
            // dead creatures and collects every living match, not just the first.
            case SkillMonsterTarget.kAllHammerMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if ((false == creature.IsDie()) && (creature.Type == (int)SlotType.kHammer))
                        {
                            targetMonsterList.Add(creature as Monster);
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kAllSwordMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if ((false == creature.IsDie()) && (creature.Type == (int)SlotType.kSword))
                        {
                            targetMonsterList.Add(creature as Monster);
                        }
                    }
                }
                break;


            case SkillMonsterTarget.kAllBowMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if ((false == creature.IsDie()) && (creature.Type == (int)SlotType.kBow))
                        {
                            targetMonsterList.Add(creature as Monster);
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kAllWandMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if ((false == creature.IsDie()) && (creature.Type == (int)SlotType.kWand))
                        {
                            targetMonsterList.Add(creature as Monster);
                        }
                    }
                }
                break;

            // Every living enemy is collected, whatever its type.
            case SkillMonsterTarget.kAllMonster:
                {
                    foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                    {
                        if (false == creature.IsDie())
                        {
                            targetMonsterList.Add(creature as Monster);
                        }
                    }
                }
                break;

            // Only the casting monster is targeted, and its death state is not checked here.
            case SkillMonsterTarget.kUseMonster:
                {
                    targetMonsterList.Add(monster);
                }
                break;
        }

        // With no target there is no description, no buff and no effect; the flow continues at
        // once.
        if (targetMonsterList.Count == 0)
        {
            m_afterAction();
            return;
        }

        // The table duration is raised by one before it becomes the buff length. For example, a
        // duration of 2 gives buffs and icons lasting 3 turns.
        int turn = m_skillMonster.valueData.duration + 1;

        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        switch (m_skillMonster.option)
        {
            // Each target heals by a percentage of its own MaxHp. For example, MaxHp 1000 and
            // value 20 give 1000 * 0.2 = 200. Each HealHp return value is added to the total.
            case SkillMonsterOption.kMonsterMaxHpPer: //몬스터 HP 회복 몬스터MaxHp_x_%	% 수치	몬스터	HP 회복	피해 없음	감소시키는 쿨타임 Kiosk백분율
                {
                    float totalhealHP = 0f;
                    foreach (Monster target in targetMonsterList)
                    {
                        float healHP = target.MaxHp * (m_skillMonster.valueData.value * 0.01f);
                        totalhealHP += target.HealHp(healHP);
                    }
                    // The HP bar is touched only if the summed HealHp results are positive. The
                    // boss view or the normal monster view is chosen from the current dungeon's
                    // IsBoss.
                    if (totalhealHP > 0f)
                    {
                        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
                        {
                            // The total is passed as a negative amount to the slider of the boss
                            // HP bar.
                            gameui.GetCreatureInfoView().GetBossView().SetImmediateSlider(-totalhealHP);

                        }
                        else
                        {
                            // The same negative total is passed to the regular monster HP bar.
                            gameui.GetCreatureInfoView().GetMonsterView().SetImmediateSlider(-totalhealHP);
                        }
                    }
                }
                break;

            // The reduction is a percentage of the unbuffed OriAttack, not of the current attack.
            // For example, OriAttack 500 and value 30 give 150, which is passed as a positive
            // value with the flag set to true.
            case SkillMonsterOption.kAttackPerDuration: // 공격력 축소	몬스터공격력Bx%	% 수치	몬스터	타입, 전체	축소 수치	감소하는 레벨	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        float reduceAttack = m_skillMonster.valueData.value * target.OriAttack * 0.01f;
                        target.AddBuff(turn, Monster.MonsterBuffType.Attack, reduceAttack, true);
                    }
                    // One icon is added for the whole skill, not one per target, using the same
                    // turn count as the buffs.
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true);
                }
                break;

            case SkillMonsterOption.kDefencePerDuration: // 방어력 축소	몬스터방어력Bx%	% 수치	몬스터	타입, 전체	축소 수치	감소하는 레벨	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        // The defence cut is taken from OriDefence in the same way. For example,
                        // 400 at value 25 gives 100.
                        float reduceDefence = m_skillMonster.valueData.value * target.OriDefence * 0.01f;
                        target.AddBuff(turn, Monster.MonsterBuffType.Defence, reduceDefence, true);
                    }
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true);
                }
                break;

            // A type-change buff carries the new slot type's int as its value and passes false for
            // the last flag, unlike the stat buffs, which pass true.
            case SkillMonsterOption.kChangeTypeToHammer: // 속성 변경 (망치)	타입(1) 	일수 변경	몬스터	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        // Each target is given a Type buff holding the hammer slot type for the
                        // given number of turns.
                        target.AddBuff(turn, Monster.MonsterBuffType.Type, (int)SlotType.kHammer, false); 
                    }
                    // The icon for a type change is also added with the flag false.
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, false);
                }
                break;

            case SkillMonsterOption.kChangeTypeToSword: // 속성 변경(검)	타입(2) 	일수 변경	몬스터	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        target.AddBuff(turn, Monster.MonsterBuffType.Type, (int)SlotType.kSword, false); 
                    }
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, false);
                }
                break;

            case SkillMonsterOption.kChangeTypeToBow: // 속성 변경(활)	타입(3) 	일수 변경	몬스터	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        target.AddBuff(turn, Monster.MonsterBuffType.Type, (int)SlotType.kBow, false); 
                    }
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, false);
                }
                break;

            case SkillMonsterOption.kChangeTypeToWand: // 속성 변경(지팡이)	타입(4) 	일수 변경	몬스터	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        target.AddBuff(turn, Monster.MonsterBuffType.Type, (int)SlotType.kWand, false); 
                    }
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, false);
                }
                break;

            // The reduction is stored as a fraction of one. For example, value 30 becomes 0.3.
            case SkillMonsterOption.kReduceDamagePerHp: // 피해 감소	몬스터HPA*X%-시스템 이펙트플러스	% 수치	몬스터	피해 감소	감소 수치	감소하는 레벨	피해 없음	예	감소시키는 쿨타임 라운드
                {
                    foreach (Monster target in targetMonsterList)
                    {
                        target.AddBuff(turn, Monster.MonsterBuffType.DamageReduce, m_skillMonster.valueData.value * 0.01f, true); 
                    }
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true);
                }
                break;
        }



        // This runs only when the base effect finishes, so the buffs above are already in place
        // before any target effect is shown. It plays one target_effect per target, and only the
        // last call carries m_afterAction.
        System.Action showEffect = new Action(() =>
        {
            int index = 0;
            if (targetMonsterList.Count == 0)
            {
                m_afterAction();
            }
            else
            {
                foreach (Monster target in targetMonsterList)
                {
                    index++;
                    // index reaches the list count only on the last iteration, so the continuation
                    // is passed exactly once.
                    if (index == targetMonsterList.Count)
                    {
                        // The effect is parented to the casting monster's renderer transform at
                        // zero offset. If target_effect is empty or not an EffectType name,
                        // playEffect runs m_afterAction immediately.
                        playEffect(m_skillMonster.target_effect, m_afterAction, Vector3.zero, monster.GetRenderer().GetTransform());
                    }
                    else
                    {
                        // Earlier targets get no end action, so their effects finishing does not
                        // advance the flow.
                        playEffect(m_skillMonster.target_effect, null, Vector3.zero, monster.GetRenderer().GetTransform());
                    }
                }
            }
        });

        //1. 이후 action에서 발동할 스킬 설명 set
        showDesc();

        // 스킬 시전 effec
        playEffect(m_skillMonster.base_effect, showEffect, Vector3.zero);
    }

    /// <summary>
    /// 
    /// </summary>
    private static void boardSlotApply(Monster monster)
    {
        // These are slot renderers for the cells picked from the current spin result. The options
        // below pin or lock them.
        List<SlotRenderer> targetSlotList = new List<SlotRenderer>();
        // The user is cast to SlotMachinePlayer. The spin result's wheel and slot indices are
        // reused to address the renderer's wheels and slots.
        SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        // This is the local position used for the single row or column effect. The column and line
        // targets below move it by multiples of the cell step.
        Vector3 basePosition = new Vector3(-237.0f, 150.68f, 0.0f);
        // This is the horizontal step per wheel. Only the column targets change it; every other
        // target leaves it at 121.
        float slotXPosition = 121.0f;
        // This is the vertical step per row. Only the line targets change it; every other target
        // leaves it at -110.
        float slotYPosition = -110f;

        switch (m_skillMonster.target)
        {
            case SkillMonsterTarget.kBoardHammer:
                {
                    // The outer loop walks wheels (columns) and the inner loop walks slots (rows)
                    // of each wheel's result.
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            // A cell is picked when its result symbol matches the target type. The
                            // same wheelIndex and slotIndex then fetch the matching renderer.
                            if (wheelSpinResult.slots[slotIndex] == SlotType.kHammer)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardSword:
                {
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelSpinResult.slots[slotIndex] == SlotType.kSword)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardBow:
                {
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelSpinResult.slots[slotIndex] == SlotType.kBow)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardWand:
                {
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelSpinResult.slots[slotIndex] == SlotType.kWand)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            // The first column has offset 0, so its effect sits at basePosition.x = -237.
            case SkillMonsterTarget.kBoardFirstColumn:
                {
                    slotXPosition = 0.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            // The loop still visits every cell, but only wheel 0 is kept.
                            if (wheelIndex == 0)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardSecondColumn:
                {
                    // The second column keeps the step unchanged: 121 * 1 = 121, placing the
                    // effect at x = -116.
                    slotXPosition *= 1.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelIndex == 1)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardThirdColumn:
                {
                    // The third column uses 121 * 2 = 242, so the effect sits at x = -237 + 242 =
                    // 5.
                    slotXPosition *= 2.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelIndex == 2)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardFourthColumn:
                {
                    // The fourth column uses 121 * 3 = 363.
                    slotXPosition *= 3.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelIndex == 3)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);

                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardLastColumn:
                {
                    // The last column uses 121 * 4 = 484 and keeps wheel index 4, so this target
                    // always means the fifth wheel.
                    slotXPosition *= 4.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (wheelIndex == 4)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);

                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardFirstLine:
                {
                    // The first line has offset 0, so its effect sits at basePosition.y = 150.68.
                    slotYPosition *= 0.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            // Only row 0 of each wheel is kept.
                            if (slotIndex == 0)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardSecondLine:
                {
                    // The second line keeps the step unchanged: -110, placing the effect at y =
                    // 40.68.
                    slotYPosition *= 1.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (slotIndex == 1)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardThirdLine:
                {
                    // The third line uses -110 * 2 = -220, placing the effect at y = 150.68 - 220
                    // = -69.32.
                    slotYPosition *= 2.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (slotIndex == 2)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kBoardLastLine:
                {
                    // The last line uses -110 * 3 = -330 and keeps row index 3, so it always means
                    // the fourth row.
                    slotYPosition *= 3.0f;
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            if (slotIndex == 3)
                            {
                                SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                                targetSlotList.Add(slotRenderer);
                            }
                        }
                    }
                }
                break;

            // Every cell on the board is collected first, then a random subset of value cells is
            // kept.
            case SkillMonsterTarget.kBoardRandom:
                {
                    for (int wheelIndex = 0; wheelIndex < player.SlotMachine.GetResult().wheels.Count; ++wheelIndex)
                    {
                        WheelSpinResult wheelSpinResult = player.SlotMachine.GetResult().wheels[wheelIndex];
                        for (int slotIndex = 0; slotIndex < wheelSpinResult.slots.Count; ++slotIndex)
                        {
                            SlotRenderer slotRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(wheelIndex).GetSlot(slotIndex);
                            targetSlotList.Add(slotRenderer);

                        }
                    }
                    
                    int rValue = m_skillMonster.valueData.value;
                    // The list is shuffled before trimming so that the kept prefix is random. For
                    // example, with 5 wheels of 4 rows (20 cells) and value 3, entries 3 to 19 are
                    // removed and 3 remain. A value at or above the count keeps every cell.
                    targetSlotList.Shuffle();
                    if (targetSlotList.Count > rValue)
                        targetSlotList.RemoveRange(rValue, targetSlotList.Count - rValue);
                }
                break;
        }

        // 찾은 슬롯이 없으면 함수 종료
        if (targetSlotList.Count == 0)
        {
            // When no cell matches, for example no hammer symbol on the board, the flow continues
            // with no buff, no description and no effect.
            m_afterAction();
            return;
        }

        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // at stays null and isApplyBuff stays false when option matches no case. That sends the
        // flow straight to the callback below.
        Action at = null;
        bool isApplyBuff = false;
        // As elsewhere, the table duration plus one is the buff length. For example, duration 1
        // gives 2 turns.
        int turn = m_skillMonster.valueData.duration + 1;

        switch (m_skillMonster.option)
        {
            case SkillMonsterOption.kFixSlot: // 슬롯 고정	완료	턴동안 슬롯방 랜덤 3가지 슬롯 고정
                {
                    // AddBuff reports whether the slot machine accepted the buff. Only an accepted
                    // buff leads to the description, the icon and the animation.
                    isApplyBuff = player.SlotMachine.AddBuff(SlotMachineBuffType.kSlotFix, turn, targetSlotList);
                    // This deferred action runs after the base effect. It spawns a "SlotFix"
                    // effect under each picked cell's event object, and the last one carries
                    // m_afterAction.
                    at = new Action(() =>
                    {
                        int index = 0;
                        foreach (SlotRenderer slotRenderer in targetSlotList)
                        {
                            EffectBase effec = null;
                            index++;
                            if (index == targetSlotList.Count)
                            {
                                // The name must be an EffectType member spelled exactly, or
                                // playEffect returns null and calls m_afterAction at once.
                                effec = playEffect("SlotFix", m_afterAction, Vector3.zero, slotRenderer.GetEventObject().transform, true);
                            }
                            else
                            {
                                effec = playEffect("SlotFix", null, Vector3.zero, slotRenderer.GetEventObject().transform, true);
                            }

                            // Each cell receives its own effect instance, or null when none was
                            // spawned.
                            slotRenderer.FixSlot(effec);
                        }
                    });
                }
                break;
            case SkillMonsterOption.kFixSlotColumn: // 슬롯 고정	완료	턴동안 슬롯 세로줄고정
                {
                    isApplyBuff = player.SlotMachine.AddBuff(SlotMachineBuffType.kSlotFix, turn, targetSlotList);
                    at = new Action(() =>
                    {
                        // A single column effect is placed at basePosition shifted by the column's
                        // X step. For example, the third column gives (5, 150.68, 0).
                        Vector3 newPosition = new Vector3(basePosition.x + slotXPosition, basePosition.y, basePosition.z);

                        EffectBase effec = null;
                        // The effect is parented to the slot machine prefab with setParent, and it
                        // is the only effect that carries m_afterAction.
                        effec = playEffect("SlotFix_Y", m_afterAction, newPosition, player.SlotMachine.GetSlotMachineRenderer().GetPrefabObject().transform, true);
                        // The column effect is registered on the slot machine itself. For that
                        // reason each cell below is given null instead of an effect.
                        player.SlotMachine.SetEffect(effec);
                        foreach (SlotRenderer slotRenderer in targetSlotList)
                        {
                            slotRenderer.FixSlot(null);
                        }
                    });
                }
                break;
            case SkillMonsterOption.kFixSlotLine: // 슬롯 고정	완료	턴동안 슬롯 가로줄 고정
                {
                    isApplyBuff = player.SlotMachine.AddBuff(SlotMachineBuffType.kSlotFix, turn, targetSlotList);
                    at = new Action(() =>
                    {
                        // A single row effect is placed at basePosition shifted by the line's Y
                        // step. For example, the third line gives (-237, -69.32, 0).
                        Vector3 newPosition = new Vector3(basePosition.x, basePosition.y + slotYPosition, basePosition.z);

                        EffectBase effec = null;
                        effec = playEffect("SlotFix_X", m_afterAction, newPosition, player.SlotMachine.GetSlotMachineRenderer().GetPrefabObject().transform, true);
                        player.SlotMachine.SetEffect(effec);
                        foreach (SlotRenderer slotRenderer in targetSlotList)
                        {
                            slotRenderer.FixSlot(null);
                        }
                    });
                }
                break;
            case SkillMonsterOption.kLockSlot: // 슬롯 잠금	완료	턴동안 슬롯방 랜덤 3가지 슬롯 잠금
                {
                    // The kLockSlot option uses the kSlotLock buff with the same turn count and
                    // cells.
                    isApplyBuff = player.SlotMachine.AddBuff(SlotMachineBuffType.kSlotLock, turn, targetSlotList);

                    at = new Action(() =>
                    {
                        int index = 0;
                        foreach (SlotRenderer slotRenderer in targetSlotList)
                        {
                            EffectBase effec = null;
                            index++;
                            if (index == targetSlotList.Count)
                            {
                                // The effect name comes from the skill's target_effect rather than
                                // a fixed name. The last cell's effect carries m_afterAction.
                                effec = playEffect(m_skillMonster.target_effect, m_afterAction, Vector3.zero, slotRenderer.GetEventObject().transform, true);
                            }
                            else
                            {
                                effec = playEffect(m_skillMonster.target_effect, null, Vector3.zero, slotRenderer.GetEventObject().transform, true);
                            }
                            // LockSlot receives the per-cell effect, or null when target_effect is
                            // empty or not an EffectType name.
                            slotRenderer.LockSlot(effec);
                        }
                    });
                }
                break;
        }

        // Order on success is: description, then buff icon (flag false), then base effect, whose
        // end runs at.
        if (isApplyBuff)
        {
            // 1. 이후 action에서 발동할 스킬 설명 set
            showDesc();
            gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, false);

            // 스킬 시전 effect.
            playEffect(m_skillMonster.base_effect, at, Vector3.zero);
        }
        else
        {
            // A rejected buff or an unmatched option skips every visual and continues the flow
            // directly.
            m_afterAction();
        }
    }

    /// <summary>
    /// 적의 몬스터 카드에 작용하는 스킬 101~105
    /// </summary>
    private static void monsterCardApply(Monster monster)
    {
        // This is filled per option and run only after the last card's target effect ends. It
        // stays null for an unmatched option.
        Action effectTiming = null;
        // The in-game UI is needed here for the card slot lookups and the buff icons used below.
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // The list stays empty for an unmatched target, which triggers the early callback below.
        List<ClientMonsterCard> targetCards = new List<ClientMonsterCard>();
        switch (m_skillMonster.target)
        {
            case SkillMonsterTarget.kAllHammerCard: //망치 카드 공격력 축소	망치 몬스터 카드 A*X%	몬스터 속성별	몬스터 카드	타입	축소 수치	감소하는 레벨	해금하지 않은 몬스터 포함하지 않음	턴 수	감소시키는 쿨타임 라운드
                {
                    // These are cards of the hammer type in the current deck, looked up with the
                    // same true flag as the other three type lookups.
                    targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer, true);  
                }
                break;

            case SkillMonsterTarget.kAllSwordCard: //검 카드 공격력 축소	검 몬스터 카드 A*X%	몬스터 속성별	몬스터 카드	타입	축소 수치	감소하는 레벨	해금하지 않은 몬스터 포함하지 않음	턴 수	감소시키는 쿨타임 라운드
                {
                    targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword, true);  
                }
                break;

            case SkillMonsterTarget.kAllBowCard: //활 카드 공격력 축소	활 몬스터 카드 A*X%	몬스터 속성별	몬스터 카드	타입	축소 수치	감소하는 레벨	해금하지 않은 몬스터 포함하지 않음	턴 수	감소시키는 쿨타임 라운드
                {
                    targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow, true);  
                }
                break;

            case SkillMonsterTarget.kAllWandCard: //지팡이 카드 공격력 축소	지팡이 몬스터 카드 A*X%	몬스터 속성별	몬스터 카드	타입	축소 수치	감소하는 레벨	해금하지 않은 몬스터 포함하지 않음	턴 수	감소시키는 쿨타임 라운드
                {
                    targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand, true);  
                }
                break;

            case SkillMonsterTarget.kAllMonsterCard: //전체 카드 공격력	모든 몬스터 카드 A*X%	전체	몬스터 카드	타입	축소 수치	감소하는 레벨	해금한 유저 몬스터 포함	턴 수	감소시키는 쿨타임 라운드
                {
                    // The deck cards come first. The friend's card is appended only when one is
                    // set.
                    targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards(); 
                    if(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
                    {
                        targetCards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
                    }
                }
                break;

            case SkillMonsterTarget.kRandomOneCard://랜덤 1장 고정 사이클 공격력	B개의 랜덤 몬스터 카드 A*X%	몬스터 지정 수(우두머리,중급은 2개 강제지정)	몬스터 카드	타입	축소 수치	감소하는 레벨	해금한 유저 몬스터 포함	턴 수	감소시키는 쿨타임 라운드
                {
                    // The pool for the random targets is the current deck plus the friend's card,
                    // if any.
                    List<ClientMonsterCard> allCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
                    if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
                    {
                        allCards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
                    }
                    // With one card or none, the whole pool is the target. An empty pool then
                    // leads to the early callback.
                    if(allCards.Count <= 1)
                    {
                        targetCards = allCards;
                    }
                    else
                    {
                        // A single index is drawn between 0 and the pool's last index, and that
                        // card is the only target.
                        int idx = RandomUtility.GenerateRange(0, allCards.Count-1);
                        targetCards.Add(allCards[idx]);
                    }
                }
                break;

            case SkillMonsterTarget.kRandomTwoCard:
                {
                    List<ClientMonsterCard> allCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
                    if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
                    {
                        allCards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
                    }
                    // A pool of two or fewer cards is taken whole.
                    if (allCards.Count <= 2)
                    {
                        targetCards = allCards;
                    }
                    else
                    {
                        // Two distinct cards are drawn by removing each pick from the pool. For
                        // example, with 5 cards the first pick is from 5 and the second from the
                        // remaining 4.
                        for(int i=0; i<2; ++i)
                        {
                            int idx = RandomUtility.GenerateRange(0, allCards.Count - 1);
                            targetCards.Add(allCards[idx]);
                            allCards.RemoveAt(idx);
                        }
                    }
                }
                break;

            case SkillMonsterTarget.kRandomThreeCard:
                {
                    List<ClientMonsterCard> allCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
                    if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
                    {
                        allCards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
                    }
                    if (allCards.Count <= 3)
                    {
                        targetCards = allCards;
                    }
                    else
                    {
                        // Three distinct cards are drawn the same way. For example, 6 cards shrink
                        // to 5 and then 4 between picks.
                        for (int i = 0; i < 3; ++i)
                        {
                            int idx = RandomUtility.GenerateRange(0, allCards.Count - 1);
                            targetCards.Add(allCards[idx]);
                            allCards.RemoveAt(idx);
                        }
                    }
                }
                break;
        }
        // With no card to hit, the flow continues without a description or any effect.
        if(targetCards.Count == 0)
        {
            m_afterAction();
            return;
        }

        // The table duration plus one gives the buff length, for example duration 2 gives 3 turns.
        int turn = m_skillMonster.valueData.duration + 1;
        // This tags the effect attached to each card with the kind of debuff. It stays Invalid
        // when option matches no case.
        ClientMonsterCard.MonsterCardBuffType cardEffectType = ClientMonsterCard.MonsterCardBuffType.Invalid;
        switch (m_skillMonster.option)
        {
            // Unlike the monster skills, card debuffs are applied inside effectTiming, so stats
            // change only when the last target effect finishes.
            case SkillMonsterOption.kReduceAttackPerDuration:
                {
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.Attack;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            // The reduction uses the card's current Attack and is passed negated
                            // with the flag false. For example, Attack 400 and value 25 give -100.
                            float reduceAttack = card.Attack * m_skillMonster.valueData.value * 0.01f;
                            card.AddBuff(turn, ClientMonsterCard.MonsterCardBuffType.Attack, -reduceAttack, false);
                        }
                        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition);
                    });
                }
                break;

            case SkillMonsterOption.kReduceDefencePerDuration: 
                {
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.Defence;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            // The defence cut is computed the same way. For example, Defence 300
                            // and value 10 give -30.
                            float reduceDefence = card.Defence * m_skillMonster.valueData.value * 0.01f;
                            card.AddBuff(turn, ClientMonsterCard.MonsterCardBuffType.Defence, -reduceDefence, false);
                        }
                        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition );
                    });
                }
                break;

            // This option adds no buff or icon, so turn is not used here.
            case SkillMonsterOption.kIncreaseSkillTurn: //스킬 쿨타임 감소	감소 값만큼 지연됨	감소 값(정수)	몬스터 카드	타입	감소 값(정수)	증가하는 라운드	피해 없음	감소시키는 쿨타임 라운드
                {
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.SkillTurn;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            MonsterCardSlot mslot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card); //해당 카드 슬롯 찾아서
                            // The cooldown is changed by the negated table value through the
                            // card's UI slot, found via GetMonsterSlotForMonsterCard.
                            mslot.SetCoolTime(-m_skillMonster.valueData.value); //스킬 쿨타임 감소
                        }
                    });
                }
                break;

            case SkillMonsterOption.kCannotUseCard:
                {
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.CanNotUseCard;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            // The buff value 0 is passed because a can-not-use buff needs only the
                            // turn count.
                            card.AddBuff(turn, ClientMonsterCard.MonsterCardBuffType.CanNotUseCard, 0f, false);
                        }
                        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition);
                    });
                }
                break;

            // This clears buffs from the targeted cards and from the dungeon, then empties the
            // player's buff icons. No new icon is added.
            case SkillMonsterOption.kBuffRemove: // 버프 제거  	제거됨	카드 1장 제외하고 상쇄, 팀 버프 제거	피해 없음	감소시키는 쿨타임 라운드
                {
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.RemoveBuff;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            card.RemoveBuff(true);
                        }
                        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().RemoveBuff(true);
                        gameui.GetBuffMenuView().ClearPlayerBuff();
                    });
                }
                break;
            case SkillMonsterOption.kEquipmentStatRemove: //카드 장비 스탯 제거	스탯 제거됨	지정 카드 장비 완전 제거	피해 없음	감소시키는 쿨타임 라운드
                {
                    // The card's equipment is disabled for the turn count through a buff with
                    // value 0.
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.CanNotUseEquipment;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            card.AddBuff(turn, ClientMonsterCard.MonsterCardBuffType.CanNotUseEquipment, 0f, false);
                        }
                        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition );
                    });
                }
                break;
            case SkillMonsterOption.kCannotUseActiveSkill://능력 스킬 사용 불가	턴 동안 능력 스킬 금지	턴 수	피해 없음	감소시키는 쿨타임 라운드
                {
                    // The card's active skill is blocked for the turn count through a buff with
                    // value 0.
                    cardEffectType = ClientMonsterCard.MonsterCardBuffType.CanNotUseSkill;
                    effectTiming = new Action(delegate ()
                    {
                        foreach (ClientMonsterCard card in targetCards)
                        {
                            card.AddBuff(turn, ClientMonsterCard.MonsterCardBuffType.CanNotUseSkill, 0f, false);
                        }
                        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition );
                    });
                }
                break;
        }


        // This runs after the base effect. It plays target_effect on each card's cardEffectParent
        // and hands the combined continuation to the last one only.
        Action showEffect = new Action(delegate ()
        {
            if (targetCards.Count == 0) //피격 몬스터 없으면 바로 리턴
            {
                if (effectTiming != null)
                {
                    effectTiming();
                }
                m_afterAction();
                return;
            }

            int index = 0;
            foreach (ClientMonsterCard card in targetCards)
            {
                index++; 
                EffectBase effec;
                // index is below the count for every card except the last, so only the last effect
                // runs effectTiming and then m_afterAction.
                if (index < targetCards.Count)
                {
                    effec = playEffect(m_skillMonster.target_effect, null, Vector3.zero, gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card).cardEffectParent, true);
                }
                else
                {
                    // If the effect cannot be spawned, playEffect calls this delegate at once, so
                    // the debuff and the continuation still happen.
                    effec = playEffect(m_skillMonster.target_effect, delegate ()
                    {
                        if (effectTiming != null)
                        {
                            //5. 타겟 몬스터 스킬 이펙트 timing에 발동.
                            effectTiming();
                        }
                        m_afterAction();
                    }, Vector3.zero, gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card).cardEffectParent, true);
                }

                // AddEffect is skipped when the table gives no effect name. When the name is not
                // an EffectType, effec can still be null here.
                if(false == string.IsNullOrEmpty(m_skillMonster.target_effect))
                {
                    card.AddEffect(cardEffectType, effec);
                }
            }
        });

        //1. 이후 action에서 발동할 스킬 설명 set
        showDesc();

        // 스킬 시전 effec.
        playEffect(m_skillMonster.base_effect, showEffect, Vector3.zero);
    }

    /// <summary>
    /// 적 HP 빼앗기 스킬 301~303
    /// </summary>
    private static void playerHpApply(Monster monster)
    {
        // The target is always the first creature of the user's group.
        Creature user = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0];
        float reduceHP = 0f;

        // The default is the plain continuation. An unmatched option therefore shows the
        // description and base effect, then continues.
        System.Action showEffect = m_afterAction;
        switch (m_skillMonster.option)
        {
            case SkillMonsterOption.kPlayerMaxHpPerReduce:

                // Damage is a percentage of the user's MaxHp, taken when the skill starts, not
                // when the effect ends. For example, MaxHp 2000 and value 10 give 200.
                reduceHP = user.MaxHp * m_skillMonster.valueData.value * 0.01f;
                showEffect = new Action(delegate ()
                {
                    // The damage is delivered as an attack process from the caster to the user,
                    // carrying the precomputed amount.
                    TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(
                      monster, user, true, true, EffectType.None, 100f, reduceHP
                    ));

                    // The continuation fires 0.1 seconds later through an UpdateTimer. It does not
                    // wait for the attack process to finish.
                    UpdateTimer setNextDungeonTimer = new UpdateTimer();
                    setNextDungeonTimer.Start(0.1f, m_afterAction);
                });
                break;
            case SkillMonsterOption.kPlayerHpPerReduce:
                // This variant uses the user's current Hp instead of MaxHp. For example, Hp 800
                // and value 25 give 200.
                reduceHP = user.Hp * m_skillMonster.valueData.value * 0.01f;
                showEffect = new Action(delegate ()
                {
                    TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(
                      monster, user, true, true, EffectType.None, 100f, reduceHP
                    ));

                    UpdateTimer setNextDungeonTimer = new UpdateTimer();
                    setNextDungeonTimer.Start(0.1f, m_afterAction);
                });
                break;
            case SkillMonsterOption.kPlayerHpPerReflect:
                // The reflect amount is stored as a fraction of one. For example, value 15 gives
                // 0.15.
                reduceHP = m_skillMonster.valueData.value * 0.01f;

                UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
                int turn = m_skillMonster.valueData.duration + 1;
                showEffect = new Action(delegate ()
                {
                    // The Reflect buff is placed on the casting monster, not on the user, and
                    // lasts duration plus one turns.
                    monster.AddBuff(turn, Monster.MonsterBuffType.Reflect, reduceHP, true);  
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                    // The target effect plays on the caster's transform, and m_afterAction runs
                    // when it ends.
                    playEffect(m_skillMonster.target_effect, m_afterAction, Vector3.zero, monster.GetRenderer().GetTransform().transform);
                });
                break;
        }

        //1. 이후 action에서 발동할 스킬 설명 set
        showDesc();

        // 스킬 시전 effec
        playEffect(m_skillMonster.base_effect, showEffect, Vector3.zero);
    }

    /// <summary>
    /// slot에 영향을 주는 스킬 201~204, 401
    /// </summary>
    private static void respinApply(Monster monster)
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        int turn = m_skillMonster.valueData.duration + 1;
        // The duration-based value is replaced here, so the icon and the Respin buff always last 3
        // turns whatever the table duration is.
        turn = 3;
        gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition);
       
        // The dungeon gets a Respin buff keyed to the death scatter slot type, with value 0 and
        // flag false.
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.Respin, turn, SlotType.kScatterDeath, 0, false); //숫자는 상관없다.
        showDesc();
        // No target effect is played: the continuation runs when the base effect ends, or at once
        // if it cannot spawn.
        playEffect(m_skillMonster.base_effect, m_afterAction, Vector3.zero);
    }
    /// <summary>
    /// slot에 영향을 주는 스킬 201~204, 401
    /// </summary>
    private static void slotProbApply(Monster monster)
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        int turn = m_skillMonster.valueData.duration + 1;
        // The table value is negated before it reaches the buff. For example, value 20 becomes a
        // rate of -20 for the chosen slot type.
        int rate = -m_skillMonster.valueData.value;
        // target selects which slot type's odds change. An unmatched target adds no buff or icon,
        // but the description and base effect still play.
        switch (m_skillMonster.target)
        {
            case SkillMonsterTarget.kHammerProb:
                {
                    // The dungeon gets a SlotProb buff for hammer slots with the negated rate for
                    // the given number of turns.
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kHammer, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kSwordProb:
                {
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kSword, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kBowProb:
                {
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kBow, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kWandProb:
                {
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kWand, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kWildProb:
                {
                    // Wild slots use the same buff type and rate as the weapon types.
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kWild, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kLuckyProb:
                {
                    // The lucky scatter's odds are changed the same way.
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kScatterLuck, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;

            case SkillMonsterTarget.kDeathProb:
                {
                    // The death scatter's odds are changed the same way.
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, turn, SlotType.kScatterDeath, rate, true);
                    gameui.GetBuffMenuView().AddBuffIcon(turn, m_skillMonster.valueData.value, m_skillMonster.valueData.value2, m_skillMonster.GetSkillDescKey(), m_skillMonster.battleIcon, m_skillMonster.battleIconPosition, true, 0.0f, string.Empty, 0.0f, string.Empty);
                }
                break;
        }


        //1. 이후 action에서 발동할 스킬 설명 set
        showDesc();

        // The buff is already in place when the base effect starts, and the continuation runs when
        // that effect ends.
        playEffect(m_skillMonster.base_effect, m_afterAction, Vector3.zero);
    }

    //////////////////////////////////////////// 적 스킬 ////////////////////////////////////////////////
    /// <summary>
    /// 적 스킬 설명 출력.
    /// </summary>
    private static void showDesc()
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // skillMonsterDesc is a string key resolved through the string bag. The text is set before
        // it is enabled.
        gameui.SetEnemySkillDesc(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_skillMonster.skillMonsterDesc));
        // Nothing in this class hides the text again; it is only shown here.
        gameui.EnableEnemySkillDesc(true);
    }

    /// <summary>
    /// Get or Spawn SkillEffectObject.
    /// </summary>
    private static EffectBase playEffect(string effect, Action endAction, Vector3 movePosition, Transform parent = null, bool setParent = false)
    {
        // An empty name skips the visual. The end action runs synchronously and null is returned,
        // so callers always continue.
        if (string.IsNullOrEmpty(effect))
        {
            if (endAction != null)
            {
                endAction();
            }
            return null;
        }

        // Enum.IsDefined needs the exact, case-sensitive member name, so the ignoreCase parse
        // below only runs on names that already match exactly.
        if (Enum.IsDefined(typeof(EffectType), effect))
        {
            EffectType type = (EffectType)Enum.Parse(typeof(EffectType), effect, true);
            // An effect instance of the parsed type is spawned from the effect manager.
            EffectBase effectBase = TMonoSingleton<EffectManager>.Instance.Spawn((EffectType)type);
            // The end action is handed to Play together with the offset, the parent and setParent.
            // Calling it when the effect ends is left to Play.
            effectBase.Play(type.ToString(), movePosition, parent, endAction, setParent);
            return effectBase;
        }
        else
        {
            // A name that is not an EffectType is treated like an empty one. The chain continues
            // at once without any visual.
            if (endAction != null)
            {
                endAction();
            }
        }
        return null;
    }
}
