/*
 * Applies a monster card's active skill during a slot-machine dungeon battle. ApplyActiveSkill
 * picks a handler by the skill's target type, and each handler applies its numbers: buffs, heals,
 * enemy damage, symbol rewrites, respins, an extra spin or symbol odds. It then runs a callback
 * chain. Most chains go through startMonsterAnimation, then the base effect via playEffect, then
 * an optional target effect, and end by invoking the static m_afterSkillAction. That action is
 * either the caller's callback or endMonsterAction, which closes the card animation and resumes
 * play through playAfterSkill. Every call overwrites the three static fields, so a second
 * ApplyActiveSkill before the first chain ends replaces the first chain's ending, card and dummy
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

/// <summary>
/// Holds no instance state; every member is static and works on the static fields and the game's
/// singleton managers.
/// </summary>
public class SkillActiveHelper
{
    /// <summary>
    /// Callback that ends the current skill's chain. It is reassigned at the start of each
    /// ApplyActiveSkill. The damage options in monsterApply append to it with +=, so it can be a
    /// multicast delegate whose parts run in the order they were added. Lambdas that pass it on
    /// read this field when they run, not when they are built.
    /// </summary>
    private static System.Action m_afterSkillAction;
    /// <summary>
    /// Card whose skill is being applied. startMonsterAnimation uses its UniqueId to find the
    /// animation dummy and its skillActiveDesc for the description text. monsterApply uses its
    /// Attack for damage and life steal, and kReduceSkillTurn uses it to skip the caster.
    /// </summary>
    private static ClientMonsterCard m_monsterCard;
    /// <summary>
    /// Index into player.AnimationDummyCreatureList of the dummy found for m_monsterCard.
    /// startMonsterAnimation writes it, and its timers and endMonsterAction read it later, so it
    /// must be set before the chain ends.
    /// </summary>
    private static int m_creatureIndex;

    /// <summary>
    /// Entry point. With no active skill it returns at once, and neither endAction nor the default
    /// ending is invoked. Otherwise it stores the ending and the card in the static fields and
    /// dispatches on targetType. A target type with no case skips animation and effects and ends
    /// the chain immediately.
    /// </summary>
    public static void ApplyActiveSkill(ClientMonsterCard monsterCard, System.Action endAction = null)
    {
        if(monsterCard.skillActive == null)
        {
            return;
        }

        // A null endAction selects the default ending, endMonsterAction, which closes the card
        // call animation and resumes play. A caller-supplied action replaces that ending entirely,
        // so the default cleanup does not run.
        if (endAction == null)
        {
            m_afterSkillAction = () => endMonsterAction();
        }
        else
        {
            m_afterSkillAction = endAction;
        }
        

        // Must be stored before dispatch, because monsterApply and startMonsterAnimation read
        // m_monsterCard rather than taking the card as an argument.
        m_monsterCard = monsterCard;

        // Each handler changes game state, some at once and some deferred, and finishes by
        // invoking m_afterSkillAction from the end of its callback chain.
        switch(monsterCard.skillActive.targetType)
        {
            case SkillActiveTargetType.kMonsterCard:
                monsterCardApply(monsterCard.skillActive);
                break;

            case SkillActiveTargetType.kMonster:
                monsterApply(monsterCard.skillActive);
                break;

            case SkillActiveTargetType.kBoard:
                boardApply(monsterCard.skillActive);
                break;

            case SkillActiveTargetType.kTotalDamage:
                totalDamageApply(monsterCard);
                break;

            case SkillActiveTargetType.kPlayerHp:
                playerHpApply(monsterCard);
                break;

            case SkillActiveTargetType.kSelfCharacter:
                playerApply(monsterCard);
                break;

            case SkillActiveTargetType.kRespinCount:
                respinCountApply(monsterCard);
                break;

            case SkillActiveTargetType.kSlotProb:
                slotProbApply(monsterCard);
                break;

            case SkillActiveTargetType.kTurn:
                turnApply(monsterCard);
                break;

            default:
                m_afterSkillAction.Invoke();
                break;

        }
    }

    /// <summary>
    /// Buffs or adjusts the player's own deck cards. The target picks the card list and the option
    /// picks what is done to each card. Stats change immediately, before any animation plays; the
    /// animation and effects only decide when m_afterSkillAction runs.
    /// </summary>
    private static void monsterCardApply(SkillActive skillActive)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        // The first creature of the user's group serves as the player character, and the summed
        // card buffs are added to its factors.
        var character = player.GetCreatureGroup().GetCreatures()[0];

        // Stays empty for targets with no case here. The options then loop over nothing, though
        // some still add their buff icon, and the end action skips the target effect.
        List<ClientMonsterCard> cards = new List<ClientMonsterCard>();

        switch (skillActive.target)
        {
            case SkillActiveTarget.kAllHammerCard:
                // Weapon targets take only the current deck's cards of that slot type.
                cards = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer);
                break;

            case SkillActiveTarget.kAllSwordCard:
                cards = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword);
                break;

            case SkillActiveTarget.kAllBowCard:
                cards = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow);
                break;

            case SkillActiveTarget.kAllWandCard:
                cards = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand);
                break;

            case SkillActiveTarget.kAllMonsterCard:
                // kAllMonsterCard takes the whole current deck plus the friend card when one is
                // set.
                cards = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();

                if(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
                {
                    cards.Add(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
                }
                break;
        }

        switch(skillActive.option)
        {
            case SkillActiveOption.kDamagePerDuration:
                foreach(var card in cards)
                {
                    // A card with a zero AttackFactor gets a slider amount of zero, so it receives
                    // the buff but no immediate point change below.
                    float sliderAmount = card.AttackFactor != 0 ? card.AttackRate : 0;
                    // Percent of the card's base attack; for example, MonsterCardAttack 400 with
                    // value 25 gives a buff of 100.
                    float buffAttackAmount = (card.MonsterCardAttack * skillActive.valueData.value) * 0.01f;

                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Attack, buffAttackAmount, true);
                    bool isBoss = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss();

                    // Only cards already contributing points this turn are recomputed.
                    // changeSliderValue is the attack without active buffs, times the slider
                    // amount, times the boss or normal target rate, minus the card's current
                    // AttackFactor. That difference is added to the character's AttackFactor, the
                    // total text and the card slot.
                    if (sliderAmount != 0)
                    {
                        float changeTotalValue = ((card.Attack - card.ActiveAttackBuff) * sliderAmount);
                        float changeSliderValue = ((changeTotalValue * (isBoss ? card.BossMonsterTargetAttackRate : card.NormalMonsterTargetAttackRate)) - card.AttackFactor);
                        // Added after changeTotalValue was computed, so that computation
                        // subtracted only the active buffs accumulated before this cast.
                        card.ActiveAttackBuff += buffAttackAmount;

                        gameui.DrawTotalText(changeSliderValue);

                        character.AttackFactor += changeSliderValue;
                        MonsterCardSlot slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);
                        slot.SetSlotMachinePoint(changeSliderValue);

                        // Moves the red slider on the boss or monster view to the new total point
                        // scaled by TotalPointIncreaseValue.
                        if (isBoss)
                        {
                            gameui.GetCreatureInfoView().GetBossView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                        }
                        else
                        {
                            gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                        }
                    }
                    
                }

                // One icon is added per cast, not one per card.
                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, true);

                break;

            case SkillActiveOption.kDefencePerDuration:

                foreach (var card in cards)
                {
                    // The defence buff is a truncated percent of the card's base defence. For
                    // example, 137 with value 20 gives 27.4, stored as 27. Each card's amount is
                    // also added to the character's DefenseFactor.
                    float buffDefenceAmount = (int)((card.MonsterCardDefence * skillActive.valueData.value) * 0.01f);

                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Defence, buffDefenceAmount, true);
                    character.DefenseFactor += buffDefenceAmount;
                }

                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, true);
                break;

            case SkillActiveOption.kReduceSkillTurn:
                foreach (var card in cards)
                {
                    // Skips the casting card, so its own cooldown is not changed by its skill.
                    // Every other targeted card's slot gets SetCoolTime with value.
                    if (card.UniqueId != m_monsterCard.UniqueId)
                    {
                        MonsterCardSlot slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);
                        slot.SetCoolTime(skillActive.valueData.value);
                    }
                }
                break;

            case SkillActiveOption.kDodgePerDuration:
                foreach (var card in cards)
                {
                    // Dodge adds the flat value once per card, so the character's Dodge grows by
                    // value times the number of targeted cards.
                    float buffDodgeAmount = skillActive.valueData.value;
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Dodge, buffDodgeAmount, true);
                    character.Dodge += buffDodgeAmount;
                }

                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, true);
                break;

            case SkillActiveOption.kLifeRegenPerDuration:
                foreach (var card in cards)
                {
                    // The character heals value percent of MaxHp once per targeted card. For
                    // example, value 5 with MaxHp 1000 and 6 cards heals 50 six times.
                    float buffLifeRegenAmount = skillActive.valueData.value;
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.LifeRegen, buffLifeRegenAmount, true);
                    character.HealHp((buffLifeRegenAmount * 0.01f) * character.MaxHp);
                }

                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, true);
                break;
        }

        // Runs after the base effect. With no targeted cards it ends the chain directly; otherwise
        // it plays the target effect on the player character and hands the ending to that effect.
        var endAction = new Action(() =>
            {
                if(cards.Count == 0)
                {
                    m_afterSkillAction.Invoke();
                }
                else
                {
                    playEffect(skillActive.targetEffect, m_afterSkillAction, PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].GetRenderer().GetTransform());
                }
            });

        // The card animation comes first. Its completion plays the base effect, and the base
        // effect's completion runs endAction.
        startMonsterAnimation(
                        new System.Action(() =>
                            {
                                playEffect(skillActive.baseEffect, endAction);
                            }
                        )
                    );
    }

    /// <summary>
    /// Acts on enemy creatures: it picks living enemies by position or symbol type, then applies
    /// the option. Buffs, turn and pattern changes apply at once. The two damage options compute
    /// damage now but defer dealing it to the end of the chain by appending to m_afterSkillAction.
    /// </summary>
    private static void monsterApply(SkillActive skillActive)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        // Only living enemies are added. For target types with no case it stays empty, and the
        // chain ends without target effects.
        List<Monster> monsters = new List<Monster>();


        List<Creature> monster_list = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        switch (skillActive.target)
        {
            case SkillActiveTarget.kFrontEnemyAttackCount:

                // Front means the first living enemy in group order; the loop stops at the first
                // match.
                foreach(var monster in monster_list)
                {
                    if (monster.IsDie() == false)
                    {
                        monsters.Add(monster as Monster);
                        break;
                    }
                }

                break;

            case SkillActiveTarget.kBackEnemyAttackCount:

                // Back scans from the end: i runs from Count down to 1 and indexes i-1, so the
                // last living enemy is taken. An empty group skips the loop.
                for(int i = monster_list.Count; i > 0; i--)
                {
                    if(monster_list[i-1].IsDie() == false)
                    {
                        monsters.Add(monster_list[i - 1] as Monster);
                        break;
                    }
                }

                break;

            case SkillActiveTarget.kAllEnemyAttackCount:

                foreach (var monster in monster_list)
                {
                    if (monster.IsDie() == false)
                    {
                        monsters.Add(monster as Monster);
                    }
                }

                break;

            case SkillActiveTarget.kAllHammerEnemy:

                foreach (var monster in monster_list)
                {
                    // Compares the creature's Type with the SlotType cast to int.
                    if (monster.IsDie() == false && monster.Type == (int)SlotType.kHammer)
                    {
                        monsters.Add(monster as Monster);
                    }
                }

                break;

            case SkillActiveTarget.kAllSwordEnemy:

                foreach (var monster in monster_list)
                {
                    if (monster.IsDie() == false && monster.Type == (int)SlotType.kSword)
                    {
                        monsters.Add(monster as Monster);
                    }
                }

                break;

            case SkillActiveTarget.kAllBowEnemy:

                foreach (var monster in monster_list)
                {
                    if (monster.IsDie() == false && monster.Type == (int)SlotType.kBow)
                    {
                        monsters.Add(monster as Monster);
                    }
                }
                break;

            case SkillActiveTarget.kAllWandEnemy:

                foreach (var monster in monster_list)
                {
                    if (monster.IsDie() == false && monster.Type == (int)SlotType.kWand)
                    {
                        monsters.Add(monster as Monster);
                    }
                }
                break;

            // kAllEnemy and kMonsterHp select the same set: every living enemy.
            case SkillActiveTarget.kAllEnemy:
            case SkillActiveTarget.kMonsterHp:

                foreach (var monster in monster_list)
                {
                    if (monster.IsDie() == false)
                    {
                        monsters.Add(monster as Monster);
                    }
                }

                break;
        }

        switch(skillActive.option)
        {

            case SkillActiveOption.kAttackTurn:
                foreach(var monster in monsters)
                {
                    // Adds value to each target's remaining attack turns.
                    monster.RemainAttackTurn += skillActive.valueData.value;
                }
                break;

            case SkillActiveOption.kDamageReducePerDuration:
                foreach(var monster in monsters)
                {
                    // The reduction is a percent of the original attack; for example, OriAttack 80
                    // with value 25 gives 20. It is recorded as a negative buff and also
                    // subtracted from AttackFactor at once.
                    var attackReduceValue = monster.OriAttack * skillActive.valueData.value * 0.01f;
                    monster.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Attack, -attackReduceValue, false);
                    monster.AttackFactor -= attackReduceValue;

                }

                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, false);
                break;

            case SkillActiveOption.kDefenceReducePerDuration:
                foreach (var monster in monsters)
                {
                    // The defence reduction is recorded only as a negative buff on the monster; no
                    // factor is changed here.
                    var defenceReduceValue = monster.OriDefence * skillActive.valueData.value * 0.01f;
                    monster.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Defence, -defenceReduceValue, false);

                }

                gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, false);

                break;

            case SkillActiveOption.kPatternReset:
                foreach (var monster in monsters)
                {
                    monster.ResetPattern();
                }
                break;

            case SkillActiveOption.kAttackEnermyFromMonsterCardOffencePower:
                // The total damage budget is a percent of the casting card's Attack; for example,
                // Attack 200 with value 150 gives 300. The budget is spent front to back across
                // the targets, and enemies past the point where it runs out are dropped.
                var offencePower = m_monsterCard.Attack * (skillActive.valueData.value * 0.01f);

                var remainOffencePower = offencePower;
                var monsterTargetCount = 0;

                List<float> damageList = new List<float>();
                for(int i = 0; i< monsters.Count; i++)
                {
                    // Stops once the budget is used up. A target that took zero damage does not
                    // reduce it, so later targets are still tried.
                    if(remainOffencePower <= 0)
                    {
                        break;
                    }

                    monsterTargetCount++;


                    // Damage is the defence-adjusted budget less the monster's DamageReduction
                    // share, clamped to 0..Hp. If DecreaseDefence returned 250 with
                    // DamageReduction 0.2 and Hp 120, damage is min(200, 120) = 120, leaving 180
                    // of a 300 budget for the next target.
                    var damage = Mathf.Clamp(monsters[i].DecreaseDefence(remainOffencePower) - (monsters[i].DecreaseDefence(remainOffencePower) * monsters[i].DamageReduction), 0, monsters[i].Hp);
                    remainOffencePower -= damage;

                    // A fractional hit below 1 is raised to 1 only after the budget was reduced,
                    // so the listed damage can exceed what was subtracted.
                    if (damage > 0 && damage < 1)
                    {
                        damage = 1;
                    }
                    damageList.Add(damage);
                }

                // Trims monsters to the targets actually reached, keeping it index-aligned with
                // damageList for the deferred loop and for the target effects in endAction.
                monsters.RemoveRange(monsterTargetCount, monsters.Count - monsterTargetCount);

                // Appended rather than assigned, so the chain's existing ending (endMonsterAction
                // or the caller's action) runs first and this damage step after it. Each target
                // loses its listed damage, shows a hit, switches to dying below 1 Hp or to idle
                // otherwise, and adds to the dungeon's damage totals.
                m_afterSkillAction += () =>
                {
                    for (int i = 0; i < monsters.Count; i++)
                    {
                        monsters[i].DecreaseHp(damageList[i], processDie:true, isPlayerAttack:true);
                        playDamageEffect(monsters[i].GetRenderer().hit_dummy);
                        monsters[i].ChangeState(monsters[i].Hp < 1 ? CreatureState.kDying : CreatureState.kIdle);
                        PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AllDamage += (damageList[i]);
                        PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().LastWaveDamage += (damageList[i]);
                    }

                    // The slider is set with the whole budget, offencePower, not with the sum of
                    // the dealt damage.
                    if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
                    {
                        gameui.GetCreatureInfoView().GetBossView().SetImmediateSlider(offencePower);
                    }
                    else
                    {
                        gameui.GetCreatureInfoView().GetMonsterView().SetImmediateSlider(offencePower);
                    }

                    // TurnFinish is requested only when the whole enemy group is dead after these
                    // hits.
                    if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().IsAllDead())
                    {
                        PelbeLor.Library.TMonoSingleton<RendererManager>.Instance.TurnFinish();
                    }
                };


                break;

            case SkillActiveOption.kAttackEnermyAndLifeSteal:

                // Uses the same budget rule as the plain attack option, followed by a life steal
                // heal.
                var offencePower2 = m_monsterCard.Attack * (skillActive.valueData.value * 0.01f);

                var remainOffencePower2 = offencePower2;
                var monsterTargetCount2 = 0;

                List<float> damageList2 = new List<float>();
                for (int i = 0; i < monsters.Count; i++)
                {
                    if (remainOffencePower2 <= 0)
                    {
                        break;
                    }

                    monsterTargetCount2++;


                    var damage = Mathf.Clamp(monsters[i].DecreaseDefence(remainOffencePower2) - (monsters[i].DecreaseDefence(remainOffencePower2) * monsters[i].DamageReduction), 0, monsters[i].Hp);
                    remainOffencePower2 -= damage;

                    if (damage > 0 && damage < 1)
                    {
                        damage = 1;
                    }
                    damageList2.Add(damage);
                }

                monsters.RemoveRange(monsterTargetCount2, monsters.Count - monsterTargetCount2);

                // Deferred like the plain attack, with a cure effect on the player character
                // added.
                m_afterSkillAction += () =>
                {
                    for (int i = 0; i < monsters.Count; i++)
                    {
                        monsters[i].DecreaseHp(damageList2[i], processDie: true, isPlayerAttack: true);
                        playDamageEffect(monsters[i].GetRenderer().hit_dummy);
                        monsters[i].ChangeState(monsters[i].Hp < 1 ? CreatureState.kDying : CreatureState.kIdle);
                        PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AllDamage += (damageList2[i]);
                        PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().LastWaveDamage += (damageList2[i]);
                    }

                    if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
                    {
                        gameui.GetCreatureInfoView().GetBossView().SetImmediateSlider(offencePower2);
                    }
                    else
                    {
                        gameui.GetCreatureInfoView().GetMonsterView().SetImmediateSlider(offencePower2);
                    }

                    Creature character = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0];

                    // The heal is value2 percent of the casting card's Attack, applied in the cure
                    // effect's callback; for example, Attack 200 with value2 10 heals 20. It reads
                    // m_monsterCard when the effect ends, not when the skill was cast.
                    playEffect("cure", () => {
                        var lifeToSteal = m_monsterCard.Attack * (skillActive.valueData.value2 * 0.01f);
                        character.HealHp(lifeToSteal);
                    }, character.GetRenderer().GetTransform());

                    if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().IsAllDead())
                    {
                        PelbeLor.Library.TMonoSingleton<RendererManager>.Instance.TurnFinish();
                    }
                };

                break;
        }

        // Plays the target effect on every remaining target but hands m_afterSkillAction only to
        // the last one, so the ending is attached to a single effect. With no targets the chain
        // ends directly.
        var endAction = new Action(() =>
            {

                int index = 0;

                if (monsters.Count == 0)
                {
                    m_afterSkillAction.Invoke();
                }
                else
                {
                    foreach (var monster in monsters)
                    {
                        index++;
                        if (index == monsters.Count)
                        {
                            playEffect(skillActive.targetEffect, m_afterSkillAction, monster.GetRenderer().GetTransform());
                        }
                        else
                        {
                            playEffect(skillActive.targetEffect, null, monster.GetRenderer().GetTransform());
                        }

                    }
                }
            });

        startMonsterAnimation(
                            new System.Action(() =>
                            {
                                playEffect(skillActive.baseEffect, endAction);
                            }
                        )
                    );
    }

    /// <summary>
    /// Spawns a hit effect under the target with a random look: a y offset in -0.5..0.5, a uniform
    /// scale in 0.5..0.7, and a z tilt from the integer overload of Random.Range, so -30 to 29
    /// degrees.
    /// </summary>
    private static void playDamageEffect(Transform target)
    {
        EffectBase effect = EffectManager.Instance.Spawn(EffectType.damageskill_effect);
        effect.transform.localPosition = new Vector3(0, UnityEngine.Random.Range(-0.5f, 0.5f), 0);
        float s = UnityEngine.Random.Range(0.5f, 0.7f);
        effect.transform.localScale = new Vector3(s, s, 1);
        effect.transform.localEulerAngles = new Vector3(1, 1, UnityEngine.Random.Range(-30, 30));
        effect.Play(EffectType.damage_effect.ToString(), Vector3.zero, target);
    }

    private static void drawEnemyHealthSlider(float adjustValue)
    {
    }

    /// <summary>
    /// Either rewrites symbols on the current spin result or, for the damage reduction option,
    /// buffs the player per targeted symbol. Targets are (wheel, row) pairs. The rewrite path
    /// queues its steps on RendererManager and starts them after the card animation; the buff path
    /// runs through effect callbacks instead.
    /// </summary>
    private static void boardApply(SkillActive skillActive)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        SlotMachineSpinResult result = player.SlotMachine.GetResult();
        // Cleared only by kDamageReductionRatePerDuration, which selects the non-rewriting path.
        bool drawBorder = true;

        List<Tuple<int, int>> targetSlots = new List<Tuple<int, int>>();
        switch (skillActive.target)
        {
            case SkillActiveTarget.kFirstWheelSymbols:
                // Wheel targets take rows 0 to 3 of one wheel; for example, kThirdWheelSymbols
                // gives (2,0) through (2,3). The row count is fixed at four here rather than read
                // from the result.
                for(int i = 0; i< 4; i++)
                {
                    targetSlots.Add(new Tuple<int, int>(0, i));
                }
                break;

            case SkillActiveTarget.kSecondWheelSymbols:

                for (int i = 0; i < 4; i++)
                {
                    targetSlots.Add(new Tuple<int, int>(1, i));
                }
                break;

            case SkillActiveTarget.kThirdWheelSymbols:

                for (int i = 0; i < 4; i++)
                {
                    targetSlots.Add(new Tuple<int, int>(2, i));
                }
                break;

            case SkillActiveTarget.kFourthWheelSymbols:
                for (int i = 0; i < 4; i++)
                {
                    targetSlots.Add(new Tuple<int, int>(3, i));
                }
                break;

            case SkillActiveTarget.kFifthWheelSymbols:
                for (int i = 0; i < 4; i++)
                {
                    targetSlots.Add(new Tuple<int, int>(4, i));
                }
                break;

            case SkillActiveTarget.kAllHammerSymbols:

                // Symbol targets scan every wheel and row of the result for that symbol.
                for(int i = 0; i< result.wheels.Count; i++)
                {
                    for(int j = 0; j< result.wheels[i].slots.Count; j++)
                    {
                        if(result.wheels[i].slots[j] == SlotType.kHammer)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kAllSwordSymbols:

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == SlotType.kSword)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kAllBowSymbols:


                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == SlotType.kBow)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kAllWandSymbols:

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == SlotType.kWand)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;
            case SkillActiveTarget.kRandomSymbols:

                // value is the number of symbols to pick.
                int targetCount = skillActive.valueData.value;

                // Candidates come from every wheel except the last. Wild symbols and slots the
                // renderer reports as fixed or locked are excluded.
                for (int i = 0; i < result.wheels.Count - 1; ++i)
                {
                    WheelRenderer wheelRenderer = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(i);

                    for (int j = 0; j < result.wheels[i].slots.Count; ++j)
                    {
                        if (result.wheels[i].slots[j] != SlotType.kWild && !wheelRenderer.GetSlot(j).GetIsFixOrLock())
                        {
                            targetSlots.Add(new Tuple<int, int>(i, j));
                        }
                    }
                }

                // If there are too many candidates, they are shuffled and cut to targetCount; for
                // example, 9 candidates with value 3 keep 3 random ones. With no more than
                // targetCount, all candidates are kept.
                if (targetSlots.Count > targetCount)
                {
                    targetSlots.Shuffle();
                    targetSlots.RemoveRange(targetCount, targetSlots.Count - targetCount);
                }

                break;

            case SkillActiveTarget.kNumberOfHammerSymbol:

                // Declared in this case but shared by the later cases, since a switch body is one
                // scope; that is why they assign it without var.
                var replaceFindControl = SlotType.kHammer;

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == replaceFindControl)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kNumberOfSwordSymbol:

                replaceFindControl = SlotType.kSword;

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == replaceFindControl)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kNumberOfBowSymbol:

                replaceFindControl = SlotType.kBow;

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == replaceFindControl)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;

            case SkillActiveTarget.kNumberOfWandSymbol:

                replaceFindControl = SlotType.kWand;

                for (int i = 0; i < result.wheels.Count; i++)
                {
                    for (int j = 0; j < result.wheels[i].slots.Count; j++)
                    {
                        if (result.wheels[i].slots[j] == replaceFindControl)
                        {
                            var slot = new Tuple<int, int>(i, j);
                            targetSlots.Add(slot);
                        }
                    }
                }

                break;


        }

        // Refers to the same list object as result.wheels, so the writes below change result,
        // which is later passed to ChangeResult.
        var wheels = result.wheels;

        switch (skillActive.option)
        {
            case SkillActiveOption.kBeHammer:
                foreach(var target in targetSlots)
                {
                    wheels[target.Item1].slots[target.Item2] = SlotType.kHammer;
                }
                break;

            case SkillActiveOption.kBeSword:
                foreach (var target in targetSlots)
                {
                    wheels[target.Item1].slots[target.Item2] = SlotType.kSword;
                }
                break;

            case SkillActiveOption.kBeBow:
                foreach (var target in targetSlots)
                {
                    wheels[target.Item1].slots[target.Item2] = SlotType.kBow;
                }
                break;

            case SkillActiveOption.kBeWand:
                foreach (var target in targetSlots)
                {
                    wheels[target.Item1].slots[target.Item2] = SlotType.kWand;
                }
                break;

            case SkillActiveOption.kBeWild:
                foreach (var target in targetSlots)
                {
                    wheels[target.Item1].slots[target.Item2] = SlotType.kWild;
                }
                break;

            // Changes no symbols; it only switches to the buff path below.
            case SkillActiveOption.kDamageReductionRatePerDuration:
                drawBorder = false;
                break;
        }

        // Rewrite path: clears this turn's accumulated attack (damage views, character
        // AttackFactor, total text, card slots), blocks play and attacks, and queues renderer
        // steps that start with RendererManager.Play after the card animation.
        if (drawBorder == true)
        {
            var playerMonsterCardList = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();

            float tempAfterReduceAttackFactor = 0;

            foreach (var playerMonsterCard in playerMonsterCardList)
            {
                var skillSlot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(playerMonsterCard);

                tempAfterReduceAttackFactor += skillSlot.GetBeforeSlotMachinePoint();
            }

            if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
            {
                gameui.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
            }
            else
            {
                gameui.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
            }

            // Attack points gathered this turn are zeroed before the changed result is applied.
            player.GetCreatureGroup().GetCreatures()[0].AttackFactor = 0;

            // Steps are added in this order: base effect, border on the targets, apply the changed
            // result and drop duplicate paylines, then remove the border and queue payline and
            // icon renders.
            FuncInfo skillMarkFunc = new FuncInfo(
                RendererType.Func,
                0,
                () =>
                {
                    playEffect(skillActive.baseEffect, null);
                }
            );
            RendererManager.Instance.AddRenderer(skillMarkFunc);

            FuncInfo turnBoardFunc = new FuncInfo(
                RendererType.Func,
                0,
                () =>
                {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawBorder(targetSlots);
                }
            );
            RendererManager.Instance.AddRenderer(turnBoardFunc);

            FuncInfo changeResultFunc = new FuncInfo(
                RendererType.Func,
                0,
                () =>
                {
                    player.SlotMachine.ChangeResult(result);
                    player.SlotMachine.RemoveDuplicatePayLine();
                },
                0,
                0.5f
            );
            RendererManager.Instance.AddRenderer(changeResultFunc);

            FuncInfo finishEffectFunc = new FuncInfo(
                RendererType.Func,
                0,
                () =>
                {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableBorder(targetSlots);

                    // Queues one payline and icon render for each SlotType value from 1 up to the
                    // value of CardType.kDeath.
                    for (var j = (SlotType)1; j <= (SlotType)CardType.kDeath; ++j)
                    {
                        RendererManager.Instance.AddPayLineAndIconRender(j, player.SlotMachine);
                    }

                    // Added after those payline renders, and it is the only place on this path
                    // that invokes m_afterSkillAction.
                    var slotTransform = new FuncInfo(
                        RendererType.Func,
                        0,
                        () =>
                        {
                            m_afterSkillAction.Invoke();
                        },
                        0,
                        0,
                        () =>
                        {

                        }
                    );
                    RendererManager.Instance.AddRenderer(slotTransform);
                }
            );
            RendererManager.Instance.AddRenderer(finishEffectFunc);

            // Attacks and player input stay disabled here; with the default ending, playAfterSkill
            // can re-enable input.
            PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);
            player.ChangeState(PlayerState.kDisablePlay);
            gameui.ResetTotalText();

            if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
            {
                gameui.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
            }
            else
            {
                gameui.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
            }

            gameui.GetMonsterCardView().ResetSlot();
            gameui.GetMonsterCardView().DisableMonsterCard();

            // RendererManager.Play is started only after the card animation finishes, after all
            // the steps above were queued.
            startMonsterAnimation(
                    new System.Action(() =>
                    {
                        RendererManager.Instance.Play(true);
                    }));
        }
        else
        {

            // Buff path: after the base effect it borders the targets, plays the target effect on
            // each targeted slot with parenting, and hands the ending only to the last slot's
            // effect.
            var baseEffectEnded = new Action(() =>
                {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawBorder(targetSlots);
                    var tempAfterAction = new System.Action(() =>
                        {
                            player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableBorder(targetSlots);
                            m_afterSkillAction.Invoke();
                        }
                    );
                    // With no targets, the border is drawn and removed at once, and the chain ends
                    // without a buff.
                    if (targetSlots.Count > 0)
                    {
                        for (int i = 0; i < targetSlots.Count; i++)
                        {

                            var slot = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(targetSlots[i].Item1).GetSlot(targetSlots[i].Item2);
                            playEffect(skillActive.targetEffect, i + 1 == targetSlots.Count ? tempAfterAction : null, slot.transform, true);
                        }

                        // The total reduction is value percent per targeted symbol; for example,
                        // value 5 with 4 targets gives 0.2 on the character, and the icon shows 20
                        // with a percent sign. The buff is added while the target effects are
                        // still playing.
                        float totalBuffAmount = skillActive.valueData.value * 0.01f * targetSlots.Count;
                        player.GetCreatureGroup().GetCreatures()[0].AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.DamageReduce, totalBuffAmount, true);

                        gameui.GetBuffMenuView().AddBuffIcon(skillActive.valueData.duration, skillActive.valueData.value, skillActive.valueData.value2, skillActive.GetSkillDescKey(), skillActive.battleIcon, skillActive.battleIconPosition, true, skillActive.valueData.value * targetSlots.Count, "%");
                    }
                    else
                    {
                        tempAfterAction.Invoke();
                    }                       
                        

                }
            );

            startMonsterAnimation(
                    new System.Action(() => 
                        {
                            playEffect(skillActive.baseEffect, baseEffectEnded);
                        }
                    )
                );
        }
    }

    /// <summary>
    /// Adds bonus points to this turn's total. The amount is fixed before the animation, then added
    /// to the character's AttackFactor, drawn, and reflected in the combo and the red slider only
    /// after the base effect ends. Options with no case add 0.
    /// </summary>
    private static void totalDamageApply(ClientMonsterCard monsterCard)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        int addValue = 0;

        switch (monsterCard.skillActive.option)
        {
            case SkillActiveOption.kCurrentDamagePer:
                float totalattack = gameui.GetTotalPoint();
                // A truncated percent of the current total; for example, a total of 1234 with
                // value 10 gives 123.
                addValue = (int)((totalattack * monsterCard.skillActive.valueData.value) * 0.01f);
                break;

            case SkillActiveOption.kMonsterCardDamagePer:
                // A truncated percent of the card's base attack.
                addValue = (int)((monsterCard.MonsterCardAttack * monsterCard.skillActive.valueData.value) * 0.01f);
                break;
        }

        var endAction = new System.Action(() =>
            {

                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].AttackFactor += addValue;
                gameui.DrawTotalText(addValue);

                RendererManager.Instance.DrawComboMotion(gameui.GetTotalPoint());

                if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
                {
                    gameui.GetCreatureInfoView().GetBossView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                }
                else
                {
                    gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                }


                // The ending falls through in order: target effect on the character if set, else
                // board effect on the slot machine, else end now. playEffect also ends at once for
                // names that are not EffectType members.
                if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false)
                {
                    playEffect(monsterCard.skillActive.targetEffect, m_afterSkillAction, player.GetCreatureGroup().GetCreatures()[0].GetRenderer().GetTransform());
                }
                else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false)
                {
                    playEffect(monsterCard.skillActive.target_board_effect, m_afterSkillAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
                }
                else
                {
                    m_afterSkillAction.Invoke();
                }
            }
        );

        startMonsterAnimation(
                new System.Action(() =>
                    {
                        playEffect(monsterCard.skillActive.baseEffect, endAction);
                    }
                )
            );
    }

    /// <summary>
    /// Buffs the player character. The reflect buff is added at once as value/100, so 30 gives 0.3.
    /// The animation and effects only delay the ending, which uses the same target, then board,
    /// then none fallback as totalDamageApply.
    /// </summary>
    private static void playerApply(ClientMonsterCard monsterCard)
    {
        var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        var character = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0];
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        switch (monsterCard.skillActive.option)
        {
            case SkillActiveOption.kDamageReflection:
                character.AddBuff(monsterCard.skillActive.valueData.duration, Creature.MonsterBuffType.Reflect, monsterCard.skillActive.valueData.value * 0.01f, true);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;
        }

        var effectEndAction = new System.Action(() =>
            {
                m_afterSkillAction.Invoke();
            }
        );

        var endAction = new Action(() =>
            {
                if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false)
                {
                    playEffect(monsterCard.skillActive.targetEffect, effectEndAction, character.GetRenderer().GetTransform());
                }
                else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false)
                {
                    playEffect(monsterCard.skillActive.target_board_effect, effectEndAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
                }
                else
                {
                    effectEndAction.Invoke();
                }
            }
        );

        startMonsterAnimation(
                new System.Action(() =>
                {
                    playEffect(monsterCard.skillActive.baseEffect, endAction);
                })
            );
    }

    /// <summary>
    /// Heals the player character. The amount is computed before the animation and applied in
    /// effectEndAction just before the chain ends.
    /// </summary>
    private static void playerHpApply(ClientMonsterCard monsterCard)
    {
        var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        int healValue = 0;
        var character = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0];

        switch (monsterCard.skillActive.option)
        {
            case SkillActiveOption.kMaxHpPerHeal:
                float maxHp = character.MaxHp;
                // A truncated percent of max HP; for example, MaxHp 850 with value 15 gives 127.
                healValue = (int)((maxHp * monsterCard.skillActive.valueData.value) * 0.01f);
                break;

            case SkillActiveOption.kMonsterCardHpPerHeal:
                // A truncated percent of the card's own health stat.
                healValue = (int)((monsterCard.MonsterCardHealth * monsterCard.skillActive.valueData.value) * 0.01f);
                break;

            // Leaves healValue at 0, and HealHp is still called with 0.
            case SkillActiveOption.kDamageReducePerDuration:
                break;
        }

        var effectEndAction = new System.Action(() =>
            {
                character.HealHp(healValue);
                m_afterSkillAction.Invoke();
            }
        );

        var endAction = new System.Action(() =>
            {
                if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false)
                {
                    playEffect(monsterCard.skillActive.targetEffect, effectEndAction, character.GetRenderer().GetTransform());
                }
                else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false)
                {
                    playEffect(monsterCard.skillActive.target_board_effect, effectEndAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
                }
                else
                {
                    effectEndAction.Invoke();
                }
            }
        );

        startMonsterAnimation(
                new System.Action(() =>
                {
                    playEffect(monsterCard.skillActive.baseEffect, endAction);
                })
            );
    }

    /// <summary>
    /// Grants free respins: value is added to the dungeon manager's UseableFreeRespin after the
    /// base effect ends, and options with no case add 0. No target effect is played.
    /// </summary>
    private static void respinCountApply(ClientMonsterCard monsterCard)
    {
        int addCount = 0;

        switch (monsterCard.skillActive.option)
        {
            case SkillActiveOption.kRespinCount:
                addCount = monsterCard.skillActive.valueData.value;
                break;
        }

        var endAction = new System.Action(() =>
            {
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin += addCount;
                m_afterSkillAction.Invoke();
            }
        );

        startMonsterAnimation(
                new System.Action(() =>
                {
                    playEffect(monsterCard.skillActive.baseEffect, endAction);
                })
            );
    }

    /// <summary>
    /// For kOneMoreSpin it calls NextTurnSkip and sets IsTurnSkip and IsOneMoreSpin at once, before
    /// the animation. The IsTurnSkip check makes this apply at most once while that flag stays set;
    /// a second cast meanwhile only plays its animation.
    /// </summary>
    private static void turnApply(ClientMonsterCard monsterCard)
    {
        switch (monsterCard.skillActive.option)
        {
            case SkillActiveOption.kOneMoreSpin:
                if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.IsTurnSkip == false)
                {
                    PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetTurnController().NextTurnSkip();
                    PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.IsTurnSkip = true;
                    PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin = true;
                }
                break;
        }

        var endAction = new System.Action(() =>
            {
                // Only a board effect is considered here; targetEffect is not used.
                if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false)
                {
                    var player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
                    playEffect(monsterCard.skillActive.target_board_effect, m_afterSkillAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
                }
                else
                {
                    m_afterSkillAction.Invoke();
                }
            }
        );

        startMonsterAnimation(
                new System.Action(() =>
                {
                    playEffect(monsterCard.skillActive.baseEffect, endAction);
                })
            );
    }

    /// <summary>
    /// Adds a dungeon SlotProb buff for the symbol named by the target, with value as its amount.
    /// The dungeon buff gets duration + 1 while the icon gets duration. The chain ends when the
    /// base effect ends, with no target effect.
    /// </summary>
    private static void slotProbApply(ClientMonsterCard monsterCard)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        switch (monsterCard.skillActive.target)
        {
            case SkillActiveTarget.kHammerProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kHammer, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

            case SkillActiveTarget.kSwordProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kSword, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;


            case SkillActiveTarget.kBowProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kBow, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

            case SkillActiveTarget.kWandProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kWand, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

            case SkillActiveTarget.kWildProb:

                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kWild, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

            case SkillActiveTarget.kLuckyProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kScatterLuck, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

            case SkillActiveTarget.kDeathProb:
                PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, SlotType.kScatterDeath, monsterCard.skillActive.valueData.value);
                gameui.GetBuffMenuView().AddBuffIcon(monsterCard.skillActive.valueData.duration, monsterCard.skillActive.valueData.value, monsterCard.skillActive.valueData.value2, monsterCard.skillActive.GetSkillDescKey(), monsterCard.skillActive.battleIcon, monsterCard.skillActive.battleIconPosition, true);
                break;

        }

        startMonsterAnimation(
                new System.Action(() =>
                {
                    playEffect(monsterCard.skillActive.baseEffect, m_afterSkillAction);
                })
            );
    }

    private static void playSpinEffect(string stateName)
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        var animator = gameui.GetSpinBoardEffectObject().GetComponent<Animator>();
        animator.Play(stateName, 0, 0);
    }

    /// <summary>
    /// Resumes play after the default ending. With auto play on, it hands control to the card
    /// view's AutoPlay. Otherwise it uses the first queued expected card if there is one; only when
    /// none are queued are the cards re-enabled.
    /// </summary>
    private static void playAfterSkill()
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.AutoPlay)
        {
            gameui.GetMonsterCardView().AutoPlay();
        }
        else
        {
            SlotMachinePlayer player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

            // One expected card is consumed per skill ending, taken first in list order; IsExpect
            // is cleared before the card is removed.
            if (player.ExpectCardList.Count > 0)
            {
                player.ExpectCardList[0].AutoPlayUseCard();
                player.ExpectCardList[0].IsExpect = false;
                player.ExpectCardList.RemoveAt(0);
            }
            else
            {
                gameui.GetMonsterCardView().EnableMonsterCard();

                // Player input is re-enabled only while an enemy remains.
                if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy())
                {
                    PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().ChangeState(PlayerState.kEnablePlay);
                }
            }
        }
    }

    /// <summary>
    /// Spawns and plays an effect by name and passes endAction to it. Null or empty names, and
    /// names that are not EffectType members, invoke endAction at once and return null, so callers'
    /// chains keep going without an effect. Callers here ignore the returned effect.
    /// </summary>
    private static EffectBase playEffect(string effect, System.Action endAction, Transform parent = null, bool setParent = false)
    {
        if (string.IsNullOrEmpty(effect))
        {
            if (endAction != null)
            {
                endAction.Invoke();
            }

            return null;
        }

        // IsDefined with a string is case-sensitive, so only exact member names reach this branch,
        // and the ignore-case flag on Parse never changes the result.
        if(System.Enum.IsDefined(typeof(EffectType), effect))
        {
            var type = (EffectType)System.Enum.Parse(typeof(EffectType), effect, true);

            EffectBase newEffect = EffectManager.Instance.Spawn(type);

            // endAction is handed to Play, and the skill chain continues only through it.
            newEffect.Play(type.ToString(), Vector3.zero, parent, endAction, setParent);

            return newEffect;
        }
        else
        {
            if (endAction != null)
            {
                endAction.Invoke();
            }

            return null;
        }
    }

    /// <summary>
    /// Shows the casting card's creature on the animation dummy, plays its call and skill
    /// animations, then invokes afterAction. The waits are 0.51 s for the call start, then the
    /// ready animation length if it is above zero, then the skill animation length.
    /// </summary>
    private static void startMonsterAnimation(System.Action afterAction)
    {
        SlotMachinePlayer player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        // Picks the last dummy whose InstanceId equals the card's UniqueId. The timers below and
        // endMonsterAction read the resulting m_creatureIndex.
        for(int i = 0; i< player.AnimationDummyCreatureList.Count; i++)
        {
            if(player.AnimationDummyCreatureList[i].InstanceId == m_monsterCard.UniqueId)
            {
                m_creatureIndex = i;
            }
        }

        UIInGame gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        var tempMonsterAnimationDummy = gameui.GetMonsterCardAnimationDummy();

        tempMonsterAnimationDummy.transform.localRotation = Quaternion.Euler(0, 0, 0);
        tempMonsterAnimationDummy.transform.localScale = new Vector3(1, 1, 1);

        // Dummies with an info id of 10000 or above are mirrored, turned 180 degrees about Y with
        // a z scale of -1; others get the identity rotation and scale.
        if(player.AnimationDummyCreatureList[m_creatureIndex].GetInfo().id >= 10000)
        {
            tempMonsterAnimationDummy.transform.localRotation = Quaternion.Euler(0, 180, 0);
            tempMonsterAnimationDummy.transform.localScale = new Vector3(1, 1, -1);
        }
        else
        {
            tempMonsterAnimationDummy.transform.localRotation = Quaternion.Euler(0, 0, 0);
            tempMonsterAnimationDummy.transform.localScale = new Vector3(1, 1, 1);
        }

        player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().SetActive(true);
        player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().SetParent(tempMonsterAnimationDummy.transform);
        player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().SetPosition(tempMonsterAnimationDummy.transform.position);

        gameui.EnablePlayerSkillDesc(true);
        gameui.SetPlayerSkillDesc(LogicDataManager.Instance.StringBagStorage.GetString(m_monsterCard.skillActive.skillActiveDesc));

        // A null afterAction shows the creature and the description but plays no call animation
        // and starts no timers.
        if (afterAction != null)
        {
            gameui.GetMonsterCardAnimationObject().SetActive(true);
            gameui.GetMonsterCardAnimationObject().GetComponent<Animator>().Play("MonsterCardCall_Start");
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_card_enter));

            // Both lengths come from the dummy's renderer; a ready length of 0 or less skips
            // straight to the skill animation.
            var length = player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().GetLenth(CreatureAnimationType.kSkill);
            var readyLength = player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().GetLenth(CreatureAnimationType.kReady);
            var timer = new UpdateTimer();
            timer.Start(0.51f, () =>
            {
                // Each timer step checks that a dungeon still exists; if it was left in the
                // meantime, the chain stops and afterAction never runs.
                if(PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                {
                    if (readyLength > 0)
                    {
                        var timer2 = new UpdateTimer();
                        timer2.Start(readyLength, () =>
                       {
                           if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                           {
                               // The dummy and the player character start the skill animation
                               // together, and afterAction waits for the dummy's skill length.
                               player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().Play(CreatureAnimationType.kSkill);
                               player.GetCreatureGroup().GetCreatures()[0].GetRenderer().Play(CreatureAnimationType.kSkill);
                               var timer3 = new UpdateTimer();
                               timer3.Start(length, () =>
                               {
                                   if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                                   {
                                       afterAction.Invoke();
                                   }                                   
                               });
                           }
                       });
                    }
                    else
                    {
                        player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().Play(CreatureAnimationType.kSkill);
                        player.GetCreatureGroup().GetCreatures()[0].GetRenderer().Play(CreatureAnimationType.kSkill);
                        var timer3 = new UpdateTimer();
                        timer3.Start(length, () =>
                        {
                            if (PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                            {
                                afterAction.Invoke();
                            }
                        });
                    }
                }                
            });         
        }
    }

    /// <summary>
    /// Default ending: plays the call end animation and sound, and hides the description. After 0.3
    /// s, if the dungeon still exists, it hides the animation object and the dummy, then calls
    /// playAfterSkill.
    /// </summary>
    private static void endMonsterAction()
    {
        var gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        SlotMachinePlayer player = PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        gameui.GetMonsterCardAnimationObject().GetComponent<Animator>().Play("MonsterCardCall_End");

        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_card_enter));

        gameui.EnablePlayerSkillDesc(false);

        var timer = new UpdateTimer();
        timer.Start(0.3f, () =>
            {
                if(PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                {
                    gameui.GetMonsterCardAnimationObject().SetActive(false);
                    // Uses the index set when the animation started, so this must follow
                    // startMonsterAnimation for the same card.
                    player.AnimationDummyCreatureList[m_creatureIndex].GetRenderer().SetActive(false);
                    playAfterSkill();
                }
                
            }
        );
    }

    private static void ath()
    {
        RendererManager.Instance.Play(true);
    }
    
}
