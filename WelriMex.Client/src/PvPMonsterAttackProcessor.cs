/*
 * Runs one melee attack by a PvP monster as a chain of steps and timers. Begin checks that an
 * enemy still exists and may hand the sequence to the monster's card slot as a click callback.
 * init, damageCalc and StartAttack then collect living opponents, split the damage among them and
 * move the renderer toward the first target. moveEnd plays the attack, schedules hits or dodge
 * text, and after the animation moves the monster back. The return callback applies drain and
 * slider updates and calls stop, which clears the shared target and damage lists.
 */
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriMex.Logic;

public class PvPMonsterAttackProcessor : IStateProcessor
{
    /// <summary>
    /// The attacking monster; every step reads its renderer, owner, data and stats, and it never
    /// changes after construction.
    /// </summary>
    readonly Monster m_parent;
    Creature m_target;
    /// <summary>
    /// Living opponents at the moment of init; index 0 is the only one checked for dodge, and
    /// damage entries line up with it by index.
    /// </summary>
    List<Creature> m_targetList;
    /// <summary>
    /// Per-target damage built by damageCalc, parallel to m_targetList by index, possibly shorter
    /// when the damage runs out early; only stop clears it.
    /// </summary>
    List<float> m_damageList;

    /// <summary>
    /// Movement for the return trip, created in move when no target is given; the outbound movement
    /// is kept on the renderer's movePositionComponent instead.
    /// </summary>
    MovePositionComponent m_creatureMovePosition;
    /// <summary>
    /// Where the monster stood before stepping forward; the return movement targets this point.
    /// </summary>
    Vector3 m_initCharPos;
    UIInGame m_gameUI;

    CreatureAnimationType m_animationType;
    MonsterData m_monsterData;

    /// <summary>
    /// Sum of m_damageList, added to AttackFactorTotal and used for the PvP slider updates.
    /// </summary>
    float totalDamage;

    private PvPMonsterAttackProcessor()
    {
        //NOTHING
    }
    public PvPMonsterAttackProcessor(Monster parent)
    {
        m_parent = parent;
        m_targetList = new List<Creature>();
        m_damageList = new List<float>();
    }
    /// <summary>
    /// Disposes the return-trip movement if one was ever created.
    /// </summary>
    ~PvPMonsterAttackProcessor()
    {
        if (m_creatureMovePosition != null)
        {
            m_creatureMovePosition.Dispose();
        }
    }
    public void Begin()
    {
        // With no enemy left, the attack is abandoned before any UI or target work.
        if (!DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(false))
        {
            this.stop();
            return;
        }

        UIInGame gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        // For kMonsterPvPEnemy with a usable card slot, the whole sequence is passed to
        // OnClickCardPvP as a callback rather than run now; in every other case it runs at once.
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
        // Records the start position, which StartAttack records again just before moving.
        m_initCharPos = m_parent.GetRenderer().GetPosition();
        if (m_gameUI == null)
        {
            m_gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        }

        // Rebuilt on every attack so that only creatures alive right now are targeted.
        m_targetList.Clear();
        foreach (Creature target in DungeonManager.Instance.GetCurrentDungeon().GetOpponentCreatures(m_parent.Owner))
        {
            if (target.IsDie() == false)
            {
                m_targetList.Add(target);
            }
        }

        // stop() here does not return. Begin still goes on to damageCalc with an empty list, and
        // StartAttack then returns without attacking.
        if (m_targetList.Count == 0)
        {
            this.stop();
        }
    }
    private void damageCalc()
    {
        float Damage = m_parent.AttackFactor > 0f ? m_parent.AttackFactor : 1f;
        Damage = (int)m_parent.AttackFactor;
        Damage *= RendererManager.Instance.TotalPointIncreaseValue;


        totalDamage = 0;
        int i = 0;
        // Spreads the damage over the targets in order, giving each only its HP until the last
        // target, which takes whatever is left. Example: 100 damage against HP 30, 50, 40 gives
        // 30, 50, then 20 to the last. 40 damage against HP 30, 50, 40 gives 30, then 10 with a
        // break, so the third target gets no entry.
        foreach (Creature target in m_targetList)
        {
            // The last target is checked first, so it receives the full remainder even when that
            // is more than its HP.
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

    private void StartAttack()
    {
        if (m_parent == null)
        {
            this.stop();
            return;
        }

        // init found no living target and has already called stop, so nothing is attacked.
        if (m_targetList.Count == 0)
        {
            return;
        }

        // Counts this attack's damage before any hit lands, including when the target later
        // dodges.
        m_parent.AttackFactorTotal += totalDamage;
        m_initCharPos = m_parent.GetRenderer().GetPosition();
        moveStart();
    }

    /// <summary>
    /// With no target, builds a movement back to m_initCharPos with zero offset and stores it in
    /// m_creatureMovePosition. With a target, it aims at the target's hit_dummy or transform,
    /// offset by the negated attack position, and stores the movement on the renderer. endAction
    /// runs when the movement completes.
    /// </summary>
    private void move(System.Action endAction, Creature target = null)
    {
        if (m_parent == null) return;

        if (target == null)
        {
            m_creatureMovePosition = new MovePositionComponent(m_parent.GetRenderer().GetTransform(),
                                                                       m_initCharPos,
                                                                        Vector2.zero,
                                                                       0.1f,
                                                                       0f,
                                                                       false,
                                                                        false,
                                                                       () =>
                                                                       {
                                                                           if (endAction != null)
                                                                           {
                                                                               endAction();
                                                                           }
                                                                       });
        }
        else
        {
            UnityEngine.Vector3 targetPosition = UnityEngine.Vector3.zero;
            Vector2 compensation = Vector2.zero;
            if (null != target.GetRenderer().hit_dummy)
            {
                targetPosition = target.GetRenderer().hit_dummy.position;
            }
            else
            {
                targetPosition = target.GetRenderer().GetTransform().position;
            }
            compensation = new Vector2(-this.getAttackPos().x, -this.getAttackPos().y);


            targetPosition = new Vector3(targetPosition.x, targetPosition.y, targetPosition.z);

            m_parent.GetRenderer().movePositionComponent = new MovePositionComponent(m_parent.GetRenderer().GetTransform(),
                                                                                                targetPosition,
                                                                                                compensation,
                                                                                                0.1f,
                                                                                                0f,
                                                                                                false,
                                                                                                true,
                                                                                                () =>
                                                                                                {
                                                                                                    if (endAction != null)
                                                                                                    {
                                                                                                        endAction();
                                                                                                    }
                                                                                                });
        }
    }


    /// <summary>
    /// Steps toward the first living target and chains moveEnd as the completion callback; a
    /// missing renderer object ends the state at once.
    /// </summary>
    private void moveStart()
    {
        if (null == m_parent.GetRenderer().GetObject())
        {
            this.stop();
            return;
        }
        // Draws the attacker on the attacker sorting layer while it is in front; the return
        // callback puts it back on Default.
        TMonoSingleton<LayerSortingManager>.Instance.SetLayer(m_parent.GetRenderer().GetRootObject(), LayerSortingManager.SortingType.Attacker);

        Vector3 targetPosition = new Vector3();        
        Vector2 compensation = new Vector2(0.5f, 0f);

        foreach (Creature target in m_targetList)
        {
            if (!target.IsDie())
            {
                m_target = target;
                break;
            }
        }

        // The hit_dummy point is preferred as the destination, falling back to the target's
        // transform position.
        if (null != m_target.GetRenderer().hit_dummy)
        {
            targetPosition = m_target.GetRenderer().hit_dummy.position;
        }
        else
        {
            targetPosition = m_target.GetRenderer().GetTransform().position;
        }
        compensation = new Vector2(this.getAttackPos().x, this.getAttackPos().y);

        targetPosition = new Vector3(targetPosition.x, targetPosition.y, targetPosition.z);

        // The attack offset is negated when the owner is kPvPUser, so the stopping point is
        // mirrored for that side.
        m_parent.GetRenderer().movePositionComponent = new MovePositionComponent(m_parent.GetRenderer().GetTransform(), targetPosition, (m_parent.Owner.GetPlayerType() == PlayerType.kPvPUser)? -compensation:compensation, 0.1f, 0f, false, true, this.moveEnd);
    }

    private void moveEnd()
    {
        if (null == m_parent.GetRenderer().GetObject())
        {
            this.stop();
            return;
        }

        float animationLength = 0.2f;

        m_parent.GetRenderer().Play(m_animationType, true, 1);

        // The 0.2 second default is replaced by the renderer's reported length for the attack
        // animation, which times the return trip.
        animationLength = m_parent.GetRenderer().GetLenth(m_animationType);

        // Motion data for the attack animation gives one entry per hit; each entry is used as a
        // timer delay.
        List<float> timeList = m_parent.GetMonsterData().motionData[(int)m_animationType];
        // Dodge is decided once, from the first target only, and covers the whole attack.
        bool isDodge = m_targetList[0].CheckDodge();

        if (isDodge)
        {
            // The sum of all hit delays, so the red slider update waits for the longest total of
            // the hit times.
            float dodgeTime = 0f;
            if (null != m_gameUI)
            {
                for(int i = 0; i < timeList.Count; ++i)
                {
                    dodgeTime += timeList[i];

                    UpdateTimer timer = new UpdateTimer();
                    timer.Start(timeList[i], ()=> {
                        m_gameUI.DrawUIText(m_targetList[0].GetRenderer().GetTransform().gameObject, Vector2.up * 1.5f, "Dodge", 24, 1f, false, UIDamageText.AnimationType.Basic);
                    });
                }
            }

            UpdateTimer timer2 = new UpdateTimer();
            timer2.Start(dodgeTime, ()=> {
                if (m_parent.GetCreatureType() == CreatureType.kMonsterPvP)
                {
                    m_gameUI.GetCreatureInfoView().GetPvPEnemyView().SetRedSlider(-totalDamage);
                }

            });
        }
        else
        {
            // Each hit timer deals every target its damage divided by the number of hits; for
            // example 90 damage with 3 hits gives 30 per hit.
            for (int i = 0; i < timeList.Count; ++i)
            {
                UpdateTimer timer = new UpdateTimer();
                timer.Start(timeList[i], ()=> {
                    for (int j = 0; j < m_damageList.Count; ++j)
                    {
                        float tick = m_damageList[j] / timeList.Count;

                        if (i == timeList.Count - 1)
                        {
                            tick += m_damageList[j] % timeList.Count;
                        }

                        // Guards against a damage list longer than the target list and skips
                        // targets that died before this hit fired.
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

        //전진후 원위치
        UpdateTimer timer3 = new UpdateTimer();
        // Once the animation length has passed, the monster moves back to its start, and only then
        // is the state finished.
        timer3.Start(animationLength, ()=> {
            this.move(()=> {

                TMonoSingleton<LayerSortingManager>.Instance.SetLayer(m_parent.GetRenderer().GetRootObject(), LayerSortingManager.SortingType.Default);

                UIInGame gameUI = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
                gameUI.EnableEnemySkillDesc(false);

                // Drain and the yellow slider apply only when the attack was not dodged.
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
        });
        
    }

    private void startEffect(System.Action endAction)
    {
        endAction();
    }

    private void playAction()
    {
    }

    public void End()
    {
        //nothing
    }

    public void stop()
    {
        // Ends the state by removing this creature from RendererManager and resuming it. The flag
        // passed to Play is true only for kMonsterPvP.
        TMonoSingleton<RendererManager>.Instance.Remove(m_parent.GetRenderer().creatureInfo);
        TMonoSingleton<RendererManager>.Instance.Play(m_parent.GetCreatureType() == CreatureType.kMonsterPvP);

        m_damageList.Clear();
        m_targetList.Clear();
    }

    public void Update(float dt)
    {
    }

    /// <summary>
    /// The attack runs to completion through its timers and cannot be interrupted.
    /// </summary>
    public bool IsInterruptable()
    {
        return false;
    }

    /// <summary>
    /// The offset from the attack_dummy to the monster's root, or a fixed (0.5, 0, 0) when there is
    /// no dummy.
    /// </summary>
    private Vector3 getAttackPos()
    {
        if (null != m_parent.GetRenderer().attack_dummy)
        {
            return m_parent.GetRenderer().GetTransform().position - m_parent.GetRenderer().attack_dummy.position;
        }
        else
        {
            return new Vector3(0.5f, 0f, 0f);
        }
    }

    public void Pause(float time)
    {
    }

    void drain()
    {

        float drainValue = 0f;
        // The drain stat is treated as a percentage of AttackFactor; for example, AttackFactor 200
        // with stat 15 gives 30.
        drainValue += m_parent.AttackFactor * m_parent.GetInfo().monsterCard.GetEquipmentDrainStat() * 0.01f;

        // Clamped to the missing HP, so with MaxHp 500 and Hp 480 the 30 becomes 20; a negative
        // result becomes 0.
        drainValue = Mathf.Clamp(drainValue, 0, m_parent.MaxHp - m_parent.Hp);

        if (drainValue > 0 && m_parent.GetCreatureType() == CreatureType.kMonsterPvPEnemy) m_gameUI.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-drainValue);
       
        // The drain process is started even when the clamped value is 0.
        TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateDrainSet(m_parent, drainValue));
    }
}
