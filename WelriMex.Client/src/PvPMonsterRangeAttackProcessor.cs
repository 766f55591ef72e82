/*
 * Runs one ranged attack by a PvP monster in place, without moving toward the target. Begin checks
 * for enemies and may defer to the card slot's click callback. init gathers living opponents and
 * picks an effect from the weapon slot type, and damageCalc splits the damage as in the melee
 * attack. StartAttack plays the animation and schedules hit or dodge timers. After the animation
 * length, the sequence applies drain and slider updates and calls stop, which clears the target
 * and damage lists shared across these callbacks.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;

public class PvPMonsterRangeAttackProcessor : IStateProcessor
{
    readonly Monster m_parent;
    Creature m_target;
    List<Creature> m_targetList;
    /// <summary>
    /// Parallel to m_targetList by index and possibly shorter; filled by damageCalc and cleared
    /// only by stop.
    /// </summary>
    List<float> m_damageList;
    EffectType m_effectType;

    CreatureAnimationType m_animationType;

    UIInGame m_gameUI;

    float totalDamage;

    InGameAudioClipType m_audioClipType = InGameAudioClipType.fx_monsterHit1;

    private PvPMonsterRangeAttackProcessor()
    {
        //NOTHING
    }
    public PvPMonsterRangeAttackProcessor(Monster parent)
    {
        m_parent = parent;
        m_effectType = EffectType.None;

        m_targetList = new List<Creature>();
        m_damageList = new List<float>();
    }
    public void Begin()
    {
        if (!DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(false))
        {
            this.stop();
            return;
        }

        UIInGame gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        // kMonsterPvPEnemy with a usable slot hands init, damageCalc and StartAttack to
        // OnClickCardPvP as a callback; all other cases run them immediately.
        if (m_parent.GetCreatureType() == CreatureType.kMonsterPvPEnemy)
        {
            MonsterCardSlot monsterSlot = gameUI.GetPvPMonsterCardView().GetMonsterSlotForMonsterCard(m_parent.GetInfo().monsterCard);
            if (monsterSlot.IsPvPUsable)
            {
                monsterSlot.OnClickCardPvP(() =>
                {
                    init();
                    damageCalc();
                    StartAttack();
                });
            }
            else
            {
                init();
                damageCalc();
                StartAttack();
            }
        }
        else
        {
            init();
            damageCalc();
            StartAttack();
        }
    }

    private void init()
    {
        m_animationType = CreatureAnimationType.kAttack;
        if (m_gameUI == null)
        {
            m_gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        }

        // Rebuilt per attack from opponents that are alive now; an empty result triggers stop.
        m_targetList.Clear();
        foreach (Creature target in DungeonManager.Instance.GetCurrentDungeon().GetOpponentCreatures(m_parent.Owner))
        {
            if (target.IsDie() == false)
            {
                m_targetList.Add(target);
            }
        }

        // stop() does not return here. Begin still calls damageCalc and StartAttack, which
        // skips the attack when the list is empty.
        if (m_targetList.Count == 0)
        {
            this.stop();
        }

        m_effectType = this.setEffect();
    }

    private void damageCalc()
    {
        float Damage = m_parent.AttackFactor > 0f ? m_parent.AttackFactor : 1f;
        Damage = (int)m_parent.AttackFactor;
        Damage *= RendererManager.Instance.TotalPointIncreaseValue;


        totalDamage = 0;
        int i = 0;
        // Gives each target up to its HP from the remaining damage and gives the last target the
        // full remainder. For example, 60 damage against HP 20 and 100 yields 20 and 40; 60
        // against HP 80 and 100 yields only 60 for the first.
        foreach (Creature target in m_targetList)
        {
            if (i == m_targetList.Count - 1)
            {
                m_damageList.Add(Damage);
                totalDamage += Damage;
            }
            else if (target.Hp < Damage)
            {
                Damage -= target.Hp;
                m_damageList.Add(target.Hp);
                totalDamage += target.Hp;
            }
            else
            {
                m_damageList.Add(Damage);
                totalDamage += Damage;
                break;
            }
            i++;
        }
    }

    private EffectType setEffect()
    {
        EffectType effectType = EffectType.None;
        // The monster's Type is read as a SlotType: a bow gives the arrow shot and a wand the
        // magic shot, and anything else stays None.
        switch ((SlotType)m_parent.Type)
        {
            case SlotType.kBow:
                effectType = EffectType.shot_arrow0;
                break;
            case SlotType.kWand:
                effectType = EffectType.shot_magic0;
                break;
        }

        return effectType;
    }

    private void StartAttack()
    {
        // This is reached after init called stop with no living target, so the attack is skipped.
        if (m_targetList.Count == 0)
        {
            return;
        }

        // Without a renderer object there is nothing to animate, so the state ends at once.
        if (null == m_parent.GetRenderer().GetObject())
        {
            this.stop();
            return;
        }

        float animationLength = 0.2f;

        // The damage is counted at the start of the attack, whether or not it is dodged.
        m_parent.AttackFactorTotal += totalDamage;

        m_parent.GetRenderer().Play(m_animationType, true, 1);

        animationLength = m_parent.GetRenderer().GetLenth(m_animationType);

        // One entry per hit in the attack motion; each entry is used as that hit's timer delay.
        List<float> timeList = m_parent.GetMonsterData().motionData[(int)m_animationType];
        // Only the first target's dodge roll is used, and it decides the whole attack.
        bool isDodge = m_targetList[0].CheckDodge();
        if (isDodge)
        {
            // The total of the hit delays, used as the delay for the red slider update.
            float dodgeTime = 0f;
            if (null != m_gameUI)
            {
                for (int i = 0; i < timeList.Count; ++i)
                {
                    dodgeTime += timeList[i];

                    UpdateTimer timer = new UpdateTimer();
                    timer.Start(timeList[i], () => {
                        m_gameUI.DrawUIText(m_targetList[0].GetRenderer().GetTransform().gameObject, Vector2.up * 1.5f, "Dodge", 24, 1f, false, UIDamageText.AnimationType.Basic);
                    });
                }
            }

            UpdateTimer timer2 = new UpdateTimer();
            timer2.Start(dodgeTime, () => {
                if (m_parent.GetCreatureType() == CreatureType.kMonsterPvP)
                {
                    m_gameUI.GetCreatureInfoView().GetPvPEnemyView().SetRedSlider(-totalDamage);
                }
            });
        }
        else
        {
            // Every hit timer deals each target its share divided by the number of hits; 90 damage
            // over 3 hits gives 30 per hit.
            for (int i = 0; i < timeList.Count; ++i)
            {
                UpdateTimer timer = new UpdateTimer();
                timer.Start(timeList[i], () => {
                    for (int j = 0; j < m_damageList.Count; ++j)
                    {
                        float tick = m_damageList[j] / timeList.Count;

                        if (i == timeList.Count - 1)
                        {
                            tick += m_damageList[j] % timeList.Count;
                        }

                        // Skips entries with no matching target and targets that died before this
                        // hit.
                        if (j < m_targetList.Count && !m_targetList[j].IsDie())
                        {
                            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_monsterHit1));
                            TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(
                                                                                            m_parent,
                                                                                            m_targetList[j],
                                                                                            true,
                                                                                            true,
                                                                                            EffectType.None,
                                                                                            tick));
                        }
                    }

                });
            }
        }

        UpdateTimer timer3 = new UpdateTimer();
        // Once the animation has played its reported length, the UI is closed out and stop ends
        // the state.
        timer3.Start(animationLength, () =>
        {
            UIInGame gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
            gameUI.EnableEnemySkillDesc(false);

            if (!isDodge)
            {
                // 아이템에 의한 흡혈 시작
                drain();

                if (m_parent.GetCreatureType() == CreatureType.kMonsterPvP)
                {
                    m_gameUI.GetCreatureInfoView().GetMonsterView().MoveYellowSlider(totalDamage);
                }
            }
            //스테이트 초기화
            this.stop();
        });
    }

    private void startEffect(System.Action endAction)
    {
        SkillMonsterHelper.ApplyMonsterSkill(m_parent, endAction);
    }

    private void moveEnd()
    {
        if (m_parent == null) return;

        TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(
                                                                         m_parent,
                                                                        m_target,
                                                                        true,
                                                                        true,
                                                                        EffectType.None,
                                                                        100
        ));

        //패턴 순환..
        m_parent.SetNextPattern();
        m_parent.ResetAttackTurn();
    }

    public void stop()
    {
        // Removes this creature from RendererManager and calls Play with true only for
        // kMonsterPvP, then clears the lists for the next attack.
        TMonoSingleton<RendererManager>.Instance.Remove(m_parent.GetRenderer().creatureInfo);
        TMonoSingleton<RendererManager>.Instance.Play(m_parent.GetCreatureType() == CreatureType.kMonsterPvP);

        m_damageList.Clear();
        m_targetList.Clear();
    }

    public void End()
    {
        //nothing
    }

    public void Update(float dt)
    {
    }

    public void Pause(float time)
    {
    }

    public bool IsInterruptable()
    {
        // Reports that the ranged attack cannot be interrupted once started.
        return false;
    }

    private Vector3 getAttackPos()
    {
        if (m_parent.GetCreatureType() == CreatureType.kMonster || m_parent.GetCreatureType() == CreatureType.kBossMonster)
        {
            return m_parent.GetRenderer().GetTransform().position - m_parent.GetRenderer().attack_dummy.position;
        }
        else
        {
            return new Vector3(0.5f, 0f, 0f);
        }
    }
    void drain()
    {
        float drainValue = 0f;
        // The drain stat acts as a percentage of AttackFactor; for example, 150 with stat 10 gives
        // 15.
        drainValue += m_parent.AttackFactor * m_parent.GetInfo().monsterCard.GetEquipmentDrainStat() * 0.01f;

        // Limited to the HP the monster is missing and never below 0, so a full-health monster
        // drains 0.
        drainValue = Mathf.Clamp(drainValue, 0, m_parent.MaxHp - m_parent.Hp);

        if (drainValue > 0 && m_parent.GetCreatureType() == CreatureType.kMonsterPvPEnemy) m_gameUI.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-drainValue);

        // The drain process is started even when the clamped value is 0.
        TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateDrainSet(m_parent, drainValue));
    }
}
