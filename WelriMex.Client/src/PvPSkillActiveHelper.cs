/*
 * Resolves a monster card's active skill in a PvP battle, for either the user side or the enemy
 * side. ApplyActiveSkill stores the caster, its side, its player and the buff view in static
 * fields, then dispatches on the skill's target type to one apply method. That method changes
 * stats, board symbols, buffs or turn flags, then chains the visuals: startMonsterAnimation waits
 * out the caster's animations, playEffect plays the base effect and then any target effects, and
 * the chain finishes by invoking m_afterSkillAction. By default that action is endMonsterAction,
 * which hides the skill text and hands play back through playAfterSkill after a short delay. The
 * static fields describe one cast at a time, and the deferred lambdas read them when they run, not
 * when they are created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public class PvPSkillActiveHelper
{
	
    /// <summary>
    /// Continuation run once a cast's visuals finish. ApplyActiveSkill reassigns it on every call
    /// that gets past the null check, so steps appended to it by the damage options in monsterApply
    /// run for that cast only.
    /// </summary>
    static System.Action m_afterSkillAction;
    /// <summary>
    /// Card whose skill is being cast. Its UniqueId is matched against creature InstanceId to find
    /// the caster creature, its slot and its animation.
    /// </summary>
    static ClientMonsterCard m_monsterCard;
    /// <summary>
    /// Position of the caster in the player's creature list. startMonsterAnimation sets it and
    /// reuses it inside its timer callbacks.
    /// </summary>
    static int m_creatureIndex;
    /// <summary>
    /// True when the caster belongs to the enemy side. It selects which player, card view, skill
    /// text and buff icon row are used.
    /// </summary>
    static bool m_isEnemy;
    /// <summary>
    /// PvP buff icon panel, read again from the UI on each cast.
    /// </summary>
    static BuffView m_buffView;

    /// <summary>
    /// In-game UI, looked up on the first cast and cached for every later one.
    /// </summary>
    static UIInGame gameui;
    /// <summary>
    /// The caster's own side as a slot machine player, resolved from the current dungeon on each
    /// cast.
    /// </summary>
    static SlotMachinePlayer player;
    /// <summary>
    /// Entry point for one cast. A card with no active skill returns at once, and no end action
    /// runs. Otherwise the continuation, the UI, the side and the player are set up before the
    /// skill data is inspected, because every apply method and startMonsterAnimation read those
    /// fields.
    /// </summary>
    public static void ApplyActiveSkill(ClientMonsterCard monsterCard, bool isEnemy, System.Action endAction = null) {
        if (monsterCard.skillActive == null) {
            return;
        }
        // With no caller action, the cast ends through endMonsterAction, which restores the card
        // view or plays the next queued card.
        if (endAction == null)
            m_afterSkillAction = () => { endMonsterAction(); };
        else
            m_afterSkillAction = endAction;

        if (gameui == null)
            gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

        m_isEnemy = isEnemy;

        // The player is the caster's own side: the dungeon's enemy for an enemy cast and the user
        // otherwise. Opposing creatures are derived from this player later.
        if (m_isEnemy) {
            player = DungeonManager.Instance.GetCurrentDungeon().GetEnemy() as SlotMachinePlayer;
        }
        else {
            player = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        }

        m_buffView = gameui.GetPvPBuffView();

        // A value of 2 in the flag for the caster's role (attack for the user, defence for the
        // enemy) skips the skill. This path calls endMonsterAction directly, so a caller-supplied
        // endAction does not run, and m_monsterCard keeps its value from the previous cast.
        if ((m_isEnemy == false && monsterCard.skillActive.pvp_use_attack == 2) || (m_isEnemy && monsterCard.skillActive.pvp_use_defence == 2)) {
            endMonsterAction();
            return;
        }

        // Set before dispatch because startMonsterAnimation and the reduce-skill-turn option
        // compare against this card.
        m_monsterCard = monsterCard;
        // Each branch invokes m_afterSkillAction once its visuals finish. An unknown target type
        // invokes it immediately.
        switch (monsterCard.skillActive.targetType) {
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
                m_afterSkillAction();
                break;
        }
        
    }
    /// <summary>
    /// Buffs or adjusts the living monster cards on the caster's own side. The target picks cards
    /// by their data symbol or takes every living card. The option then applies a stat change to
    /// each card and to its matching creature, and adds one buff icon for the group. Targets
    /// outside the listed cases leave the list empty.
    /// </summary>
    static void monsterCardApply(SkillActive skillActive) {
        List<ClientMonsterCard> cards = new List<ClientMonsterCard>();
        switch (skillActive.target) {
            case SkillActiveTarget.kAllHammerCard :
                foreach (var card in player.GetCreatureGroup().GetCreatures()) {
                    // Dead creatures are skipped in every card target, so a group where all
                    // creatures are dead yields no targets.
                    if(card.IsDie()){
                        continue;
                    }
                    // Symbol 1 matches this hammer case. The sword, bow and wand cases below test
                    // 2, 3 and 4 in the same way.
                    if (card.GetInfo().monsterCard.Data.symbol == 1) {
                        cards.Add(card.GetInfo().monsterCard);
                    }
                }
                break;
            case SkillActiveTarget.kAllSwordCard :
                foreach (var card in player.GetCreatureGroup().GetCreatures()) {
                    if(card.IsDie()){
                        continue;
                    }
                    if (card.GetInfo().monsterCard.Data.symbol == 2) {
                        cards.Add(card.GetInfo().monsterCard);
                    }
                }
                break;
            case SkillActiveTarget.kAllBowCard :
                foreach (var card in player.GetCreatureGroup().GetCreatures()) {
                    if(card.IsDie()){
                        continue;
                    }
                    if (card.GetInfo().monsterCard.Data.symbol == 3) {
                        cards.Add(card.GetInfo().monsterCard);
                    }
                }
                break;
            case SkillActiveTarget.kAllWandCard :
                foreach (var card in player.GetCreatureGroup().GetCreatures()) {
                    if(card.IsDie()){
                        continue;
                    }
                    if (card.GetInfo().monsterCard.Data.symbol == 4) {
                        cards.Add(card.GetInfo().monsterCard);
                    }
                }
                break;
            case SkillActiveTarget.kAllMonsterCard :
                foreach (var card in player.GetCreatureGroup().GetCreatures()) {
                    if(card.IsDie()){
                        continue;
                    }
                    cards.Add(card.GetInfo().monsterCard);
                }
                break;
        }
        
        switch (skillActive.option) {
            case SkillActiveOption.kDamagePerDuration:
            {
                foreach (ClientMonsterCard card in cards) {
                    // A card with zero AttackFactor gets rate 0. That skips the point
                    // recalculation below, while the buff itself is still recorded.
                    float attackRate = (card.AttackFactor == 0) ? 0 : card.AttackRate;
                    // The creature is found by an InstanceId equal to the card's UniqueId, and
                    // both the card and the creature receive the same buff.
                    Creature target = player.GetCreatureGroup().GetCreatures().Find(cre => card.UniqueId == cre.InstanceId);
                    // The buff is a percentage of the card's base attack. MonsterCardAttack 200
                    // with value 30 gives 60.
                    float buffValue = card.MonsterCardAttack * skillActive.valueData.value * 0.01f;
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Attack, buffValue,true);
                    target.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Attack, buffValue);

                    bool targetIsBoss = DungeonManager.Instance.GetCurrentDungeon().IsBoss();
                    if (attackRate != 0) {
                        // Attack is taken without the active buff recorded so far, and
                        // ActiveAttackBuff grows by this cast's buff only afterwards. The order of
                        // these lines therefore decides which buffs count toward the point.
                        float attack = (card.Attack - card.ActiveAttackBuff) * attackRate;
                        // The point gain is the scaled attack, times the boss or normal target
                        // rate, minus the card's current real factor. Only that difference is
                        // added to the creature's AttackFactor and shown on the slot.
                        float pointIncrease = attack * (targetIsBoss ? card.BossMonsterTargetAttackRate : card.NormalMonsterTargetAttackRate) - card.RealAttackFactor;
                        card.ActiveAttackBuff += buffValue;
                        target.AttackFactor += pointIncrease;
                        // The slot lookup follows the caster's side: the PvP view for an enemy
                        // cast, the user's view otherwise.
                        MonsterCardSlot slot = (m_isEnemy ? gameui.GetPvPMonsterCardView() : gameui.GetMonsterCardView()).GetMonsterSlotForMonsterCard(card);
                        slot.SetSlotMachinePoint(pointIncrease, string.Empty);
                        if (targetIsBoss) {
                            // The red damage slider moves to the UI's total point times the
                            // renderer's increase value, on the boss view or the normal monster
                            // view depending on the dungeon.
                            gameui.GetCreatureInfoView().GetBossView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                        }
                        else {
                            gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider(gameui.GetTotalPoint() * RendererManager.Instance.TotalPointIncreaseValue);
                        }
                    }
                }
                // One icon is added per cast, on the caster's row, even when no card matched.
                m_buffView.AddBuffIcon(skillActive.valueData.duration,
                                       skillActive.valueData.value,
                                       skillActive.valueData.value2,
                                       skillActive.GetSkillDescKey(),
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true);
            
                break;
            }
            case SkillActiveOption.kDefencePerDuration:
            {
                foreach (ClientMonsterCard card in cards) {
                    // The cast to int truncates. Defence 55 at 10 percent gives 5.5, which is
                    // stored as 5.
                    int buffValue = (int)(card.MonsterCardDefence * skillActive.valueData.value * 0.01f);
                    Creature target = player.GetCreatureGroup().GetCreatures().Find(cre => card.UniqueId == cre.InstanceId);
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Defence, buffValue,true);
                    target.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Defence, buffValue);
                    // Besides the timed buff, the defence amount is also added directly to
                    // DefenseFactor.
                    target.DefenseFactor += buffValue;
                }
                m_buffView.AddBuffIcon(skillActive.valueData.duration,
                                       skillActive.valueData.value,
                                       skillActive.valueData.value2,
                                       skillActive.GetSkillDescKey(),
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true);
                break;
            }
            case SkillActiveOption.kReduceSkillTurn:
            {
                foreach (ClientMonsterCard card in cards) {
                    // The caster's own card is excluded, so only its allies get the new cool time.
                    if(card.UniqueId == m_monsterCard.UniqueId)
                        continue;

                    MonsterCardView view = m_isEnemy ? gameui.GetPvPMonsterCardView() : gameui.GetMonsterCardView();
                    MonsterCardSlot slot = view.GetMonsterSlotForMonsterCard(card);
                    // The value is set as the cool time; it is not subtracted from the current
                    // one.
                    slot.SetCoolTime(skillActive.valueData.value);
                }
            
                break;
            }
            case SkillActiveOption.kDodgePerDuration:
            {
                foreach (ClientMonsterCard card in cards) {
                    // Dodge uses the flat value, not a percentage, and adds it straight to the
                    // creature.
                    int buffValue = skillActive.valueData.value;
                    Creature target = player.GetCreatureGroup().GetCreatures().Find(cre => card.UniqueId == cre.InstanceId);
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.Dodge, buffValue,true);
                    target.Dodge += buffValue;
                }
                m_buffView.AddBuffIcon(skillActive.valueData.duration,
                                       skillActive.valueData.value,
                                       skillActive.valueData.value2,
                                       skillActive.GetSkillDescKey(),
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true);
                break;
            }
            case SkillActiveOption.kLifeRegenPerDuration:
            {
                foreach (ClientMonsterCard card in cards) {
                    int buffValue = skillActive.valueData.value;
                    Creature target = player.GetCreatureGroup().GetCreatures().Find(cre => card.UniqueId == cre.InstanceId);
                    card.AddBuff(skillActive.valueData.duration, ClientMonsterCard.MonsterCardBuffType.LifeRegen, buffValue,true);
                    // Heals value percent of max HP, clamped to the missing HP. MaxHp 1000, Hp 950
                    // and value 10 give 100, clamped to 50.
                    float healValue = buffValue * 0.01f * target.MaxHp;
                    float realValue = Mathf.Clamp(healValue, 0, target.MaxHp - target.Hp);
                    target.HealHp(realValue);
                    // Only enemy heals move the PvP enemy slider, and the heal is passed as a
                    // negative amount.
                    if(realValue > 0 && m_isEnemy)
                        gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-realValue);
                }
                m_buffView.AddBuffIcon(skillActive.valueData.duration,
                                       skillActive.valueData.value,
                                       skillActive.valueData.value2,
                                       skillActive.GetSkillDescKey(),
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true);
            
                break;
            }
        }
        // Runs after the base effect. The first matched card's target effect carries
        // m_afterSkillAction and the others play with no continuation, so the cast ends when that
        // one effect finishes. With no matched card, the continuation runs at once.
        System.Action endAction = 
            () => { 
            if (cards.Count == 0) {
                m_afterSkillAction();
                return;
            }
            bool isFirstCard = true;
            foreach (var card in cards) {
                if (isFirstCard) {
                    isFirstCard = false;
                    playEffect(skillActive.targetEffect, m_afterSkillAction, player.GetCreatureGroup().GetCreatures().
                        Find(creature => creature.GetInfo().monsterCard.UniqueId == card.UniqueId).GetRenderer().GetTransform());
                }
                else {
                    playEffect(skillActive.targetEffect, null, player.GetCreatureGroup().GetCreatures().
                        Find(creature => creature.GetInfo().monsterCard.UniqueId == card.UniqueId).GetRenderer().GetTransform());
                }
            }

        };

            // The cast runs in this order: caster animation, base effect, per-card target effects,
            // then m_afterSkillAction.
            startMonsterAnimation(
            () => playEffect(skillActive.baseEffect, endAction)
        );

    }
    
    /// <summary>
    /// Acts on the opposing side's creatures. Targets are chosen from living opponents in list
    /// order: the front one, the back one, all of them, or those of one Type. The option then
    /// applies a debuff, resets patterns, adds cool time, or computes skill damage now and defers
    /// the hit to m_afterSkillAction so it lands when the visuals end.
    /// </summary>
    static void monsterApply(SkillActive skillActive) {
        List<Monster> monsters = new List<Monster>();

        var opponents = DungeonManager.Instance.GetCurrentDungeon().GetOpponentCreatures(player);
        var casterCreatures = player.GetCreatureGroup().GetCreatures();
        // The caster creature is the attack source for both damage options.
        Creature caster = casterCreatures.Find(cre => cre.InstanceId == m_monsterCard.UniqueId);

        switch (skillActive.target) {
            case SkillActiveTarget.kFrontEnemyAttackCount:
                // The front target is the first living opponent in list order.
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false) {
                        monsters.Add(monster as Monster);
                        break;
                    }
                }
                    
                break;
            case SkillActiveTarget.kBackEnemyAttackCount:
                // 뒷열 부터 체크해야함.
                for (int i = opponents.Count; i > 0; i--) {
                    if (opponents[i - 1].IsDie() == false) {
                        monsters.Add(opponents[i - 1] as Monster);
                        break;
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllEnemyAttackCount:
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllHammerEnemy:
                foreach (var monster in opponents) {
                    // Type 1 matches this hammer case. The following cases test 2, 3 and 4.
                    if (monster.IsDie() == false && monster.Type == 1) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllSwordEnemy:
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false && monster.Type == 2) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllBowEnemy:
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false && monster.Type == 3) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllWandEnemy:
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false && monster.Type == 4) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllEnemy:
            // kMonsterHp uses the same selection as kAllEnemy: every living opponent.
            case SkillActiveTarget.kMonsterHp:
                foreach (var monster in opponents) {
                    if (monster.IsDie() == false) {
                        monsters.Add(monster as Monster);
                    }
                }
                    
                break;
        }
        switch (skillActive.option) {
            case SkillActiveOption.kAttackTurn:
            {
                // The view choice is reversed from the card options: an enemy cast delays the
                // user's card slots, and a user cast delays the PvP enemy's. Every slot gets the
                // added cool time, whatever the target list holds.
                MonsterCardView view = m_isEnemy ? gameui.GetMonsterCardView() : gameui.GetPvPMonsterCardView();
                var slots = view.GetSlots();
                foreach (var slot in slots) {
                    slot.AddCoolTime(skillActive.valueData.value);
                }
                break;
            }
            case SkillActiveOption.kDamageReducePerDuration:
            {
                foreach (Monster monster in monsters) {
                    // The reduction is value percent of the original attack. It is applied as a
                    // negative timed buff and also taken off AttackFactor at once. OriAttack 300
                    // at value 20 gives 60.
                    float buffValue = monster.OriAttack * skillActive.valueData.value * 0.01f;
                    monster.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Attack, -buffValue, false);
                    monster.AttackFactor -= buffValue;
                }
                // The icon goes on the row opposite the caster, because the debuff sits on the
                // opponent.
                m_buffView.AddBuffIcon(skillActive.valueData.duration, 
                                       skillActive.valueData.value, 
                                       skillActive.valueData.value2, 
                                       skillActive.GetSkillDescKey(), 
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPUser : BuffPositionType.kPvPEnemyUser,
                                       false);
                break;
            }
            case SkillActiveOption.kDefenceReducePerDuration:
            {
                foreach (Monster monster in monsters) {
                    // Unlike the attack debuff, only the timed buff is added here; DefenseFactor
                    // is not changed.
                    float buffValue = monster.OriDefence * skillActive.valueData.value * 0.01f;
                    monster.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.Defence, -buffValue, false);
                }
                m_buffView.AddBuffIcon(skillActive.valueData.duration, 
                                       skillActive.valueData.value, 
                                       skillActive.valueData.value2, 
                                       skillActive.GetSkillDescKey(), 
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPUser : BuffPositionType.kPvPEnemyUser,
                                       false);
                break;
            }

            case SkillActiveOption.kPatternReset:
            {
                foreach (Monster monster in monsters) {
                    monster.ResetPattern();
                }
                break;
            }

            case SkillActiveOption.kAttackEnermyFromMonsterCardOffencePower:
                {
                    // Total damage is value percent of the caster's attack, spread over the
                    // targets in list order.
                    float skillDamage = caster.Attack * (skillActive.valueData.value * 0.01f);

                    float remainHealth = skillDamage;
                    int count = 0;
                    float decreaseTargetsHealth = 0;
                    List<float> damageList = new List<float>();
                    // Each target absorbs up to the damage it needs to lose its current life, and
                    // the rest moves on. With 150 damage and needs of 100 and 80, the first target
                    // takes 100, the second takes 50, and a third is never reached.
                    for (int i = 0; i < monsters.Count; i++) {
                        if (remainHealth <= 0)
                            break;
                        // count includes every target reached, even one that took zero damage
                        // because its need was zero.
                        count++;

                        var monster = monsters[i];
                        float requireDamage = monster.GetRequireDamageForDecreaseCurrentLife();
                        float damage = Mathf.Clamp(remainHealth, 0, requireDamage);
                        remainHealth -= damage;
                        // Damage after defence is cut by DamageReduction, then clamped between 0
                        // and the target's HP.
                        var actualMonsterDecreaseHp = Mathf.Clamp(monster.DecreaseDefence(damage) - (monster.DecreaseDefence(damage) * monster.DamageReduction), 0,monster.Hp);

                        // A fractional hit is raised to 1, so a damaged target always loses at
                        // least one point.
                        if (actualMonsterDecreaseHp > 0 && actualMonsterDecreaseHp < 1) {
                            actualMonsterDecreaseHp = 1;
                        }
                        damageList.Add(actualMonsterDecreaseHp);
                        decreaseTargetsHealth += actualMonsterDecreaseHp;
                    }
                    // Unreached targets are trimmed so that monsters and damageList stay
                    // index-aligned for the deferred loop, and so that only targets that were hit
                    // get target effects.
                    monsters.RemoveRange(count, monsters.Count - count);
                    // Appended to the continuation, so HP changes only when the visuals end. A
                    // combined delegate runs the earlier action first, so the existing end step
                    // starts before this damage is applied.
                    m_afterSkillAction += () => {
                        for (int i = 0; i < monsters.Count; i++) {
                            monsters[i].DecreaseHp(damageList[i],true,true);
                            playDamageEffect(monsters[i].GetRenderer().hit_dummy);
                            // A target below 1 HP enters the dying state; the others return to
                            // idle.
                            monsters[i].ChangeState(monsters[i].Hp < 1 ? CreatureState.kDying : CreatureState.kIdle);    
                        }

                        Creature creature = player.GetCreatureGroup().GetCreatures().Find(cre => cre.InstanceId == m_monsterCard.UniqueId);
                        // The damage dealt is added to the caster's AttackFactorTotal. Only a user
                        // cast moves the enemy slider.
                        creature.AttackFactorTotal += decreaseTargetsHealth;
                        if (m_isEnemy == false) {
                            gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(decreaseTargetsHealth);    
                        }
                    

                        // 몬스터가 전멸한 경우 특정 보너스 스킬 발현 하고 턴 종료
                        if ((m_isEnemy ? DungeonManager.Instance.GetCurrentDungeon().GetUser() : DungeonManager.Instance.GetCurrentDungeon().GetEnemy()).GetCreatureGroup().IsAllDead()) {
                            RendererManager.Instance.TurnFinish();
                        }
                    };
                }

                break;
            case SkillActiveOption.kAttackEnermyAndLifeSteal:
                {
                    // Uses the same damage spread as the option above, with a heal added to the
                    // deferred step.
                    float skillDamage = caster.Attack * (skillActive.valueData.value * 0.01f);

                    float remainHealth = skillDamage;
                    int count = 0;
                    float decreaseTargetsHealth = 0;
                    List<float> damageList = new List<float>();
                    for (int i = 0; i < monsters.Count; i++) {
                        if (remainHealth <= 0)
                            break;
                        count++;

                        var monster = monsters[i];
                        float requireDamage = monster.GetRequireDamageForDecreaseCurrentLife();
                        float damage = Mathf.Clamp(remainHealth, 0, requireDamage);
                        remainHealth -= damage;
                        var actualMonsterDecreaseHp = Mathf.Clamp(monster.DecreaseDefence(damage) - (monster.DecreaseDefence(damage) * monster.DamageReduction), 0,monster.Hp);

                        if (actualMonsterDecreaseHp > 0 && actualMonsterDecreaseHp < 1) {
                            actualMonsterDecreaseHp = 1;
                        }
                        damageList.Add(actualMonsterDecreaseHp);
                        decreaseTargetsHealth += actualMonsterDecreaseHp;
                    }
                    monsters.RemoveRange(count, monsters.Count - count);
                    m_afterSkillAction += () => {
                        MonsterView view = m_isEnemy ? gameui.GetCreatureInfoView().GetPvPView() : gameui.GetCreatureInfoView().GetPvPEnemyView();
                        for (int i = 0; i < monsters.Count; i++) {
                            monsters[i].DecreaseHp(damageList[i],true,true);
                            playDamageEffect(monsters[i].GetRenderer().hit_dummy);
                            monsters[i].ChangeState(monsters[i].Hp < 1 ? CreatureState.kDying : CreatureState.kIdle);    
                        }

                        Creature creature = player.GetCreatureGroup().GetCreatures().Find(cre => cre.InstanceId == m_monsterCard.UniqueId);
                        creature.AttackFactorTotal += decreaseTargetsHealth;
                        if (m_isEnemy == false) {
                            gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(decreaseTargetsHealth);    
                        }
                        
                        // The heal goes to the first living creature on the caster's side, which
                        // is not necessarily the caster.
                        Creature healCreature = player.GetCreatureGroup().GetCreatures().Find(cre => cre.IsDie() == false);
                        playEffect("cure", () => {
                            // The heal is value2 percent of the caster's attack, clamped to the
                            // missing HP, and is applied when the cure effect ends. Attack 400 at
                            // value2 10 heals 40.
                            float healValue = caster.Attack * (skillActive.valueData.value2 * 0.01f);
                            float realHealValue = Mathf.Clamp(healValue, 0, healCreature.MaxHp - healCreature.Hp);
                            healCreature.HealHp(realHealValue);
                            
                            if(realHealValue > 0 && m_isEnemy)
                                gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-realHealValue);

                        }, healCreature.GetRenderer().GetTransform());

                        // 몬스터가 전멸한 경우 특정 보너스 스킬 발현 하고 턴 종료
                        if ((m_isEnemy ? DungeonManager.Instance.GetCurrentDungeon().GetUser() : DungeonManager.Instance.GetCurrentDungeon().GetEnemy()).GetCreatureGroup().IsAllDead()) {
                            RendererManager.Instance.TurnFinish();
                        }
                    };
                }

                break;
        }

        

        // Here the last target's effect carries the continuation; newMonsterIndex counts from 1 to
        // Count to find it. With no targets, the continuation runs immediately.
        System.Action endAction = () => {
            int newMonsterIndex = 0;
            if (monsters.Count == 0) {
                m_afterSkillAction();
                return;
            }
            foreach (var monster in monsters) {
                newMonsterIndex++;
                if (newMonsterIndex == monsters.Count) {
                    playEffect(skillActive.targetEffect, m_afterSkillAction, monster.GetRenderer().GetTransform());
                    continue;
                }
                playEffect(skillActive.targetEffect, null, monster.GetRenderer().GetTransform());
            }
        };
        startMonsterAnimation( 
            () => playEffect(skillActive.baseEffect, endAction)
        );
    }

    /// <summary>
    /// Spawns a hit effect on a target with random jitter: a vertical offset within half a unit, a
    /// uniform scale from 0.5 to 0.7, and a whole-degree tilt. The tilt comes from the integer
    /// Random.Range, which excludes its upper bound, so it runs from -30 to 29.
    /// </summary>
    static void playDamageEffect(Transform target)
    {
        EffectBase playedEffect = EffectManager.Instance.Spawn(EffectType.damageskill_effect);
        playedEffect.transform.localPosition = new Vector3(0, UnityEngine.Random.Range(-0.5f, 0.5f), 0);
        var scaleValue = UnityEngine.Random.Range(0.5f, 0.7f);
        playedEffect.transform.localScale = new Vector3(scaleValue, scaleValue, 1);
        playedEffect.transform.localEulerAngles = new Vector3(1, 1, UnityEngine.Random.Range(-30, 30));
        playedEffect.Play(EffectType.damage_effect.ToString(), Vector3.zero, target);
    }

    static void drawEnemyHealthSlider(float adjustValue) {
    }

    /// <summary>
    /// Rewrites symbols on the caster's current spin result, with target cells held as (wheel, row)
    /// pairs. Symbol-changing options queue renderer steps that show the board change, recount pay
    /// lines and then run m_afterSkillAction. The damage-reduction option leaves the board alone
    /// and grants a buff scaled by how many cells matched.
    /// </summary>
    static void boardApply(SkillActive skillActive) {
        // The result is read before targets are chosen, so symbol scans see the board as it stands
        // when the skill starts.
        SlotMachineSpinResult result = player.SlotMachine.GetResult();
        bool needNextApply = true;
        List<Tuple<int, int>> targetSlots = new List<Tuple<int, int>>();
        switch (skillActive.target) {
            // Wheel targets take rows 0 to 3 of the named wheel.
            case SkillActiveTarget.kFirstWheelSymbols:
                for (int i = 0; i < 4; i++) {
                    targetSlots.Add(new Tuple<int, int>(0, i));
                }
                break;
            case SkillActiveTarget.kSecondWheelSymbols:
                for (int i = 0; i < 4; i++) {
                    targetSlots.Add(new Tuple<int, int>(1, i));
                }
                break;
            case SkillActiveTarget.kThirdWheelSymbols:
                for (int i = 0; i < 4; i++) {
                    targetSlots.Add(new Tuple<int, int>(2, i));
                }
                break;
            case SkillActiveTarget.kFourthWheelSymbols:
                for (int i = 0; i < 4; i++) {
                    targetSlots.Add(new Tuple<int, int>(3, i));
                }
                break;
            case SkillActiveTarget.kFifthWheelSymbols:
                for (int i = 0; i < 4; i++) {
                    targetSlots.Add(new Tuple<int, int>(4, i));
                }
                break;
            case SkillActiveTarget.kAllHammerSymbols:
                // Symbol targets scan every cell of every wheel for one slot type.
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == SlotType.kHammer) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllSwordSymbols:
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == SlotType.kSword) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllBowSymbols:
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == SlotType.kBow) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kAllWandSymbols:
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == SlotType.kWand) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kRandomSymbols:
                // Random targets pick from every wheel except the last, skipping wild cells and
                // cells the renderer has fixed or locked, then keep value of them. For example, 12
                // candidates with value 3 are shuffled and cut to 3; with 3 or fewer candidates,
                // all are kept.
                int targetCount = skillActive.valueData.value;
                for (int i = 0; i < result.wheels.Count - 1; i++) {
                    var wheel = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(i);
                    for (int j = 0; j < result.wheels[i].slots.Count; j++) {
                        if (result.wheels[i].slots[j] != SlotType.kWild && wheel.GetSlot(j).GetIsFixOrLock() == false) {
                            targetSlots.Add(new Tuple<int, int>(i, j));
                        }
                    }
                } 
                if (targetSlots.Count > targetCount) {
                    targetSlots.Shuffle();
                    targetSlots.RemoveRange(targetCount, targetSlots.Count - targetCount);    
                }
                break;
            case SkillActiveTarget.kNumberOfHammerSymbol:
                    
                // The number-of cases collect the same cells as the matching all-symbols case.
                SlotType type = SlotType.kHammer;
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == type) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kNumberOfSwordSymbol:
                    
                SlotType type1 = SlotType.kSword;
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == type1) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kNumberOfBowSymbol:
                    
                SlotType type2 = SlotType.kBow;
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == type2) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
            case SkillActiveTarget.kNumberOfWandSymbol:
                    
                SlotType type3 = SlotType.kWand;
                for (int x = 0; x < result.wheels.Count; x++) {
                    for (int y = 0; y < result.wheels[x].slots.Count; y++) {
                        if (result.wheels[x].slots[y] == type3) {
                            Tuple<int, int> point = new Tuple<int, int>(x, y);
                            targetSlots.Add(point);
                        }
                    }
                }
                    
                break;
        }

        // Options write the new symbol into the result's wheels in place, and ChangeResult later
        // applies this result.
        var wheels = result.wheels;
        switch (skillActive.option) {
            case SkillActiveOption.kBeHammer:
                
                foreach (var slot in targetSlots) {
                    wheels[slot.Item1].slots[slot.Item2] = SlotType.kHammer;
                }
                break;
            case SkillActiveOption.kBeSword:
                
                foreach (var slot in targetSlots) {
                    wheels[slot.Item1].slots[slot.Item2] = SlotType.kSword;
                }
                break;
            case SkillActiveOption.kBeBow:
                foreach (var slot in targetSlots) {
                    wheels[slot.Item1].slots[slot.Item2] = SlotType.kBow;
                }
                
                break;
            case SkillActiveOption.kBeWand:
                foreach (var slot in targetSlots) {
                    wheels[slot.Item1].slots[slot.Item2] = SlotType.kWand;
                }
                
                break;
            case SkillActiveOption.kBeWild:
                foreach (var slot in targetSlots) {
                    wheels[slot.Item1].slots[slot.Item2] = SlotType.kWild;
                }
                break;
            case SkillActiveOption.kDamageReductionRatePerDuration:
                // No board change here; the buff branch below handles this option.
                needNextApply = false;
                break;
        }

        if (needNextApply) {
            var cards = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
            float beforePoint = 0;
            foreach (var card in cards) {
                var slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);
                beforePoint += slot.GetBeforeSlotMachinePoint();
            }
            
            // Damage shown on the monster view is cleared before the board is evaluated again.
            if (DungeonManager.Instance.GetCurrentDungeon().IsBoss()) {
                gameui.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
            }
            else {
                gameui.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
            }

            // Creature attack factors are reset, with a flag saying whether the dungeon is PvP, so
            // the recount starts fresh.
            player.ResetCreturesAttackFactor(DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == WelriMex.Logic.DungeonType.kPvP);

            // Steps are added in this order: the base effect, a border around the target cells,
            // the result change, and then a closing step.
            var baseFuncInfo = new FuncInfo(
                RendererType.Func, 0,
                () => {
                    playEffect(skillActive.baseEffect, null);
                }, 0, 1.0f);
            RendererManager.Instance.AddRenderer(baseFuncInfo);

            var slotArrangeInfo = new FuncInfo(
                RendererType.Func, 0,
                () => {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawBorder(targetSlots);
                }, 0, 1.0f);
            RendererManager.Instance.AddRenderer(slotArrangeInfo);

            var preChangeAction = new FuncInfo(
                RendererType.Func, 0,
                () => {
                    player.SlotMachine.ChangeResult(result);
                    player.SlotMachine.RemoveDuplicatePayLine();
                }, 0, 0.5f);
            RendererManager.Instance.AddRenderer(preChangeAction);
            
            // The closing step removes the borders, adds pay line and icon renders for SlotType
            // values 1 to 4, and then adds the final step that runs m_afterSkillAction. Because
            // that final step is added only here, it comes after those renders.
            var endParentFuncInfo = new FuncInfo(
                RendererType.Func, 0,
                () => {
                {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableBorder(targetSlots);
                    
                    for(int i = 1; i <= 4; i++)
                    {
                        RendererManager.Instance.AddPayLineAndIconRender((SlotType)i, player.SlotMachine);
                    }
                   
                    var aterSlotArrangeInfo = new FuncInfo(
                        RendererType.Func, 0,
                        () => {
                            m_afterSkillAction();
                        }, 0, 0.0f, ()=>{});
                    RendererManager.Instance.AddRenderer(aterSlotArrangeInfo);
                   
                }
                }, 0, 0.0f);
            RendererManager.Instance.AddRenderer(endParentFuncInfo);

            // Attacks and card play are disabled, and the UI totals, damage and card slots are
            // reset while the queued renderers run.
            DungeonManager.Instance.GetCurrentDungeon().EnableAttack(false);
            player.ChangeState(PlayerState.kDisablePlay);

            gameui.ResetTotalText();
            if (DungeonManager.Instance.GetCurrentDungeon().IsBoss()) {
                gameui.GetCreatureInfoView().GetBossView().ResetCurrentDamage();    
            }
            else {
                gameui.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();    
            }
            gameui.GetMonsterCardView().ResetSlot();
            gameui.GetMonsterCardView().DisableMonsterCard();
            // RendererManager.Play starts the queued steps after the caster's animation; its flag
            // is true for user casts.
            startMonsterAnimation(
                () => RendererManager.Instance.Play(!m_isEnemy)
            );
        }
        else {
            // Buff path: the borders are drawn, one target effect starts per cell, and the buff
            // and icon are added.
            System.Action baseEffectEnded = () => {
                player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawBorder(targetSlots);
                System.Action lastAction = () => {
                    player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableBorder(targetSlots);
                    m_afterSkillAction();
                };
                for (int i = 0; i < targetSlots.Count; i++) {
                    var slot = player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(targetSlots[i].Item1).GetSlot(targetSlots[i].Item2);
                    // Only the last slot's effect carries the closing action, which removes the
                    // borders and ends the skill. With no slots it runs after the buff is added.
                    playEffect(skillActive.targetEffect, i + 1 == targetSlots.Count ? lastAction : null, slot.transform, true);
                }

                // The buff is value percent per matched cell, stored as a fraction. Value 5 with 4
                // cells gives 0.2 on every creature of the side, and the icon shows 20 with a
                // percent sign.
                float buffValue = skillActive.valueData.value * 0.01f * targetSlots.Count;
                foreach (var target in player.GetCreatureGroup().GetCreatures()) {
                    target.AddBuff(skillActive.valueData.duration, Creature.MonsterBuffType.DamageReduce, buffValue);
                }
                
                m_buffView.AddBuffIcon(skillActive.valueData.duration, 
                                       skillActive.valueData.value, 
                                       skillActive.valueData.value2, 
                                       skillActive.GetSkillDescKey(), 
                                       skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true,
                                       skillActive.valueData.value * targetSlots.Count,
                                       "%");
                if (targetSlots.Count == 0)
                    lastAction();
            };
            

            startMonsterAnimation(
                () => playEffect(skillActive.baseEffect, baseEffectEnded)
            );
        }
        
    }
    /// <summary>
    /// Adds a flat amount to the caster creature's AttackFactor after the base effect.
    /// kCurrentDamagePer takes value percent of the creature's current AttackFactor, and
    /// kMonsterCardDamagePer takes value percent of the card's base attack, truncated to int.
    /// AttackFactor 250 at value 40 gives 100. Other options add 0.
    /// </summary>
    static void totalDamageApply(ClientMonsterCard monsterCard) {

        int addValue = 0;
        switch (monsterCard.skillActive.option) {
            case SkillActiveOption.kCurrentDamagePer:

                float attack = player.GetCreatureGroup().GetCreatures().Find(card => card.InstanceId == monsterCard.UniqueId).
                    AttackFactor;
                addValue = (int)(attack * monsterCard.skillActive.valueData.value * 0.01f);
                break;
            case SkillActiveOption.kMonsterCardDamagePer:
                addValue = (int)(monsterCard.MonsterCardAttack * monsterCard.skillActive.valueData.value * 0.01f);
                break;
        }

        System.Action endAction = () => {
                    Creature card = player.GetCreatureGroup().GetCreatures().
                        Find(card1 => card1.InstanceId == monsterCard.UniqueId);
                    card.AttackFactor += addValue;
                    // The slot point, total text and enemy slider update only when the caster's
                    // player type is the PvP user.
                    if (player.GetPlayerType() == PlayerType.kPvPUser) {
                        MonsterCardView view = gameui.GetMonsterCardView();
                        view.GetSlots().Find(slot => slot.GetMonsterCard().UniqueId == monsterCard.UniqueId).
                            SetSlotMachinePoint(addValue, string.Empty);

                        gameui.NonDrawTotalText(addValue);
                        gameui.GetCreatureInfoView().GetPvPEnemyView().MoveRedSlider(gameui.GetTotalPoint());
                    }
                    // Effect choice: the target effect on the caster, else the board effect on the
                    // slot machine, else end at once. Each path ends with m_afterSkillAction.
                    if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false) {
                        playEffect(monsterCard.skillActive.targetEffect, m_afterSkillAction, player.GetCreatureGroup().GetCreatures().
                            Find(card1 => card1.InstanceId == monsterCard.UniqueId).GetRenderer().GetTransform());
                    }
                    else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false) {

                        playEffect(monsterCard.skillActive.target_board_effect, m_afterSkillAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
                    }
                    else {
                        m_afterSkillAction();
                    }
        };

        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, endAction)
        );
    }

    /// <summary>
    /// Adds a timed buff to the caster creature, then plays the same effect chain as
    /// totalDamageApply.
    /// </summary>
    static void playerApply(ClientMonsterCard monsterCard) {
        Creature creature = player.GetCreatureGroup().GetCreatures()
            .Find(cre => cre.InstanceId == monsterCard.UniqueId);

        switch (monsterCard.skillActive.option) {
            case SkillActiveOption.kDamageReflection:
                // Reflection is stored as a fraction, so value 25 becomes 0.25.
                creature.AddBuff(monsterCard.skillActive.valueData.duration, Creature.MonsterBuffType.Reflect, monsterCard.skillActive.valueData.value * 0.01f,true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration, 
                                       monsterCard.skillActive.valueData.value, 
                                       monsterCard.skillActive.valueData.value2, 
                                       monsterCard.skillActive.GetSkillDescKey(), 
                                       monsterCard.skillActive.battleIcon,
                                       m_isEnemy ? BuffPositionType.kPvPEnemyUser : BuffPositionType.kPvPUser,
                                       true);
                break;
        }
        System.Action effectEndAction = () => { m_afterSkillAction(); };
        System.Action endAction = () => {
            if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false) {
                playEffect(monsterCard.skillActive.targetEffect, effectEndAction, creature.GetRenderer().GetTransform());
            }
            else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false) {
                playEffect(monsterCard.skillActive.target_board_effect, effectEndAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
            }
            else {
                effectEndAction();
            }
        };

        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, endAction)
        );
    }

    /// <summary>
    /// Heals the first living creature on the caster's side once the effects have played.
    /// </summary>
    static void playerHpApply(ClientMonsterCard monsterCard) {
        int healValue = 0;
        var creatures = player.GetCreatureGroup().GetCreatures();
        // The heal target is the first living creature, not the caster.
        Creature healTarget = creatures.Find(cre => cre.IsDie() == false);
        Creature targetCard = creatures
            .Find(cre => cre.InstanceId == monsterCard.UniqueId);

        

        switch (monsterCard.skillActive.option) {
            case SkillActiveOption.kMaxHpPerHeal:
                float maxHealth = 0;
                // Sums max HP over all creatures, dead ones included. Max HP of 400 and 600 at
                // value 15 heals 150.
                for (int i = 0; i < creatures.Count; i++) {
                    maxHealth += creatures[i].MaxHp;
                }
                healValue = (int)(maxHealth * monsterCard.skillActive.valueData.value * 0.01f);
                break;
            case SkillActiveOption.kMonsterCardHpPerHeal:
                // Uses the caster creature's max HP instead of the group total.
                healValue = (int)(targetCard.MaxHp * monsterCard.skillActive.valueData.value * 0.01f);
                break;
            // This option leaves the heal at 0, so only the effects play.
            case SkillActiveOption.kDamageReducePerDuration:

                break;
        }
        System.Action effectEndAction = () => {
            // The heal is clamped to the target's missing HP when the effect ends, not when the
            // skill starts.
            float realHealValue = Mathf.Clamp(healValue, 0, healTarget.MaxHp - healTarget.Hp);
            healTarget.HealHp(realHealValue);
            
            if(realHealValue > 0 && m_isEnemy)
                gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-realHealValue);

            m_afterSkillAction(); 
        };
        System.Action endAction = () => {
            if (string.IsNullOrEmpty(monsterCard.skillActive.targetEffect) == false) {
                playEffect(monsterCard.skillActive.targetEffect, effectEndAction, healTarget.GetRenderer().GetTransform());
            }
            else if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false) {
                playEffect(monsterCard.skillActive.target_board_effect, effectEndAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
            }
            else {
                effectEndAction();
            }
        };

        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, endAction)
        );
    }

    /// <summary>
    /// Adds value free respins to the dungeon manager after the base effect. Other options add
    /// none.
    /// </summary>
    static void respinCountApply(ClientMonsterCard monsterCard) {
        int addCount = 0;
        switch (monsterCard.skillActive.option) {
            case SkillActiveOption.kRespinCount:

                addCount = monsterCard.skillActive.valueData.value;
                break;
        }
        System.Action endAction = () => {
            DungeonManager.Instance.UseableFreeRespin += addCount;
            m_afterSkillAction();
        };

        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, endAction)
        );
    }
    /// <summary>
    /// Grants an extra spin by skipping the next turn. The flags are set at once, before the
    /// animation, and the IsTurnSkip check stops a second cast from skipping again while the flag
    /// is still set.
    /// </summary>
    static void turnApply(ClientMonsterCard monsterCard) {

        switch (monsterCard.skillActive.option) {
            case SkillActiveOption.kOneMoreSpin:
                if (DungeonManager.Instance.IsTurnSkip == false) {
                    DungeonManager.Instance.GetCurrentDungeon().GetTurnController().NextTurnSkip();
                    DungeonManager.Instance.IsTurnSkip = true;
                    DungeonManager.Instance.IsOneMoreSpin = true;
                }
                break;
        }
        System.Action endAction = () => {
            // Only the board effect plays here; without one, the skill ends right after the base
            // effect.
            if (string.IsNullOrEmpty(monsterCard.skillActive.target_board_effect) == false) {
                playEffect(monsterCard.skillActive.target_board_effect, m_afterSkillAction, player.SlotMachine.GetSlotMachineRenderer().GetTransform());
            }
            else {
                m_afterSkillAction();
            }
        };

        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, endAction)
        );
    }

    /// <summary>
    /// Raises the probability of one slot type through a dungeon buff; the target picks which type.
    /// </summary>
    static void slotProbApply(ClientMonsterCard monsterCard) {
        switch (monsterCard.skillActive.target) {
            
            case SkillActiveTarget.kHammerProb:
                // The dungeon buff lasts duration + 1 while the icon shows duration. The icon row
                // comes from the skill's battleIconPosition rather than from the caster's side.
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kHammer, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kSwordProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kSword, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kBowProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kBow, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kWandProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kWand, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kWildProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kWild, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kLuckyProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kScatterLuck, monsterCard.skillActive.valueData.value, true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
            case SkillActiveTarget.kDeathProb:
                DungeonManager.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, monsterCard.skillActive.valueData.duration + 1, WelriMex.Logic.SlotType.kScatterDeath, monsterCard.skillActive.valueData.value,true);
                m_buffView.AddBuffIcon(monsterCard.skillActive.valueData.duration,
                                       monsterCard.skillActive.valueData.value,
                                       monsterCard.skillActive.valueData.value2,
                                       monsterCard.skillActive.GetSkillDescKey(),
                                       monsterCard.skillActive.battleIcon,
                                       monsterCard.skillActive.battleIconPosition,
                                       true);
                break;
        }

        // There is no target effect here, so the skill ends when the base effect finishes.
        startMonsterAnimation(
            () => playEffect(monsterCard.skillActive.baseEffect, m_afterSkillAction)
        );

    }
    
    static void playSpinEffect(string stateName) {
        Animator anim = gameui.GetSpinBoardEffectObject().GetComponent<Animator>();
        anim.Play(stateName, 0, 0f);
    }
    
    /// <summary>
    /// Hands play back after a skill. With auto play on, the user's card view continues. Otherwise
    /// the oldest queued expected card is used and removed, or, if none is queued, the caster's
    /// card view and the player are enabled again.
    /// </summary>
    static void playAfterSkill() {
        if (DungeonManager.Instance.AutoPlay) {
            gameui.GetMonsterCardView().AutoPlay();
        }
        else {
            MonsterCardView view = m_isEnemy ? gameui.GetPvPMonsterCardView() : gameui.GetMonsterCardView();
            if (player.ExpectCardList.Count > 0) {
                player.ExpectCardList[0].AutoPlayUseCard();
                player.ExpectCardList[0].IsExpect = false;
                player.ExpectCardList.RemoveAt(0);
            }
            else {
                view.EnableMonsterCard();
                player.ChangeState(PlayerState.kEnablePlay);
            }
        }
    }

    /// <summary>
    /// Plays a named effect and passes endAction to it. An empty name, or one that is not an
    /// EffectType member, runs endAction at once and returns null, so the caller's chain continues
    /// either way. IsDefined matches the name exactly, while the parse ignores case.
    /// </summary>
    static EffectBase playEffect(string effect, System.Action endAction, Transform parent = null, bool setParent = false) {
        if (string.IsNullOrEmpty(effect)) {
            if (endAction != null)
                endAction();
            return null;
        }
        if (Enum.IsDefined(typeof(WelriMex.Logic.EffectType), effect)) {
            WelriMex.Logic.EffectType effectType = (WelriMex.Logic.EffectType) Enum.Parse(typeof(WelriMex.Logic.EffectType), effect, true);
            EffectBase playedEffect = EffectManager.Instance.Spawn(effectType);
            playedEffect.Play(effectType.ToString(), Vector3.zero, parent, endAction, setParent);
            return playedEffect;
        }
        if (endAction!= null)
            endAction();
        return null;
    }    
    
    /// <summary>
    /// Shows the caster's skill text, then uses timers to drive its animation before afterAction:
    /// 0.51 seconds, then the ready animation's length if positive, then the skill animation plays
    /// and its length passes. With a ready length of 0.4 and a skill length of 1.2, afterAction
    /// runs about 2.11 seconds after the call. Each timer step checks that a dungeon still exists,
    /// so leaving the dungeon stops the chain.
    /// </summary>
    static void startMonsterAnimation(System.Action afterAction) {
        // If no creature matches the card, m_creatureIndex keeps its value from the earlier cast.
        for (int i = 0; i < player.GetCreatureGroup().GetCreatures().Count; i++) {
            if (player.GetCreatureGroup().GetCreatures()[i].InstanceId == m_monsterCard.UniqueId) {
                m_creatureIndex = i;
            }
        }
        GameObject obj = gameui.GetMonsterCardAnimationDummy();
        obj.transform.localRotation = Quaternion.Euler(0f, 0, 0);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        
        // Creature info ids of 10000 or more give the animation dummy a 180-degree turn and a
        // negative z scale; other ids reset it to identity.
        if (player.GetCreatureGroup().GetCreatures()[m_creatureIndex].GetInfo().id >= 10000) {
            obj.transform.localRotation = Quaternion.Euler(0f, 180f, 0);
            obj.transform.localScale = new Vector3(1f, 1f, -1f);
        }
        else {
            obj.transform.localRotation = Quaternion.Euler(0f, 0, 0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);	
        }

        if (m_isEnemy == false) {
            gameui.EnablePlayerSkillDesc(true);
        }
        else {
            gameui.EnableEnemySkillDesc(true);
        }

        if (m_isEnemy == false) {
            // The text is looked up in the string storage by the skill's description key.
            gameui.SetPlayerSkillDesc(LogicDataManager.Instance.StringBagStorage.GetString(m_monsterCard.skillActive.skillActiveDesc));    
        }
        else {
            gameui.SetEnemySkillDesc(LogicDataManager.Instance.StringBagStorage.GetString(m_monsterCard.skillActive.skillActiveDesc));    
        }
        
        // With a null afterAction, only the text is shown and no timers start.
        if (afterAction != null) {
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_card_enter));
            float length = player.GetCreatureGroup().GetCreatures()[m_creatureIndex].GetRenderer().GetLenth(CreatureAnimationType.kSkill);
            float readyLength = player.GetCreatureGroup().GetCreatures()[m_creatureIndex].GetRenderer().GetLenth(CreatureAnimationType.kReady);
            PelbeLor.Library.UpdateTimer timer = new PelbeLor.Library.UpdateTimer();
            timer.Start(0.51f, () => {
                if (DungeonManager.Instance.GetCurrentDungeon() != null) {
					// The ready animation is not played here; its length is only waited out before
					// the skill animation starts.
					if(readyLength > 0)
					{ 
						PelbeLor.Library.UpdateTimer timerInWait = new PelbeLor.Library.UpdateTimer();
						timerInWait.Start(readyLength, () => {
							if (DungeonManager.Instance.GetCurrentDungeon() != null)
							{
								player.GetCreatureGroup().GetCreatures()[m_creatureIndex].GetRenderer().Play(CreatureAnimationType.kSkill, true, 1f);
								PelbeLor.Library.UpdateTimer timer1 = new PelbeLor.Library.UpdateTimer();
								timer1.Start(length, () => {
									if (DungeonManager.Instance.GetCurrentDungeon() != null) {
										afterAction();
									}
								});
							}
						});
					}
					else
					{
						player.GetCreatureGroup().GetCreatures()[m_creatureIndex].GetRenderer().Play(CreatureAnimationType.kSkill, true, 1f);
						PelbeLor.Library.UpdateTimer timer1 = new PelbeLor.Library.UpdateTimer();
						timer1.Start(length, () => {
							if (DungeonManager.Instance.GetCurrentDungeon() != null)
							{
								afterAction();
							}
						});
					}
				}
            });
        }
    }
    
    
    /// <summary>
    /// Ends a cast: hides the skill text for the caster's side, then after 0.3 seconds hands play
    /// back through playAfterSkill, provided a dungeon still exists.
    /// </summary>
    static void endMonsterAction() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_card_enter));
        if (m_isEnemy == false) {
            gameui.EnablePlayerSkillDesc(false);
        }
        else {
            gameui.EnableEnemySkillDesc(false);
        }
        PelbeLor.Library.UpdateTimer timer = new PelbeLor.Library.UpdateTimer();
        timer.Start(0.3f, () => {
            if (DungeonManager.Instance.GetCurrentDungeon() != null) {
                playAfterSkill();
            }
        });
    }
}
