/*
 * Plays a slot-machine battle turn as a queue of RendererInfo steps that runs from the front. Play
 * reads the first entry and hands it to a handler chosen by rendererType, or for slot-machine
 * entries by animationNumber. Most handlers start an animation, timer or coroutine whose callback
 * removes the entry and calls Play again, so one step finishes before the next begins; some
 * callbacks switch a player state instead. When the queue is empty or no enemy is left, TurnFinish
 * clears the shared state and hands the turn back. Payline and icon steps add combo power to
 * shared totals, add attack to cards and creatures, and update the in-game UI. Initialize must run
 * before anything is queued, and Load before Spawn.
 */
using WelriMex.Logic;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

/// <summary>
/// Singleton that owns the render queue, the payline object pools and the per-turn score state that
/// the step handlers share.
/// </summary>
public class RendererManager : TMonoSingleton<RendererManager>
{
    public enum CameraType
    {
        Event,
        Character,
    }

    //슬론엠씬 갱신 딜래이 시간
    private readonly float m_kTurnGapTime = 0.1f;

    //슬론머신 코인 무브 시간
    private readonly float m_kIconMoveTime = 0.3f;

    //오브젝트풀
    private Dictionary<PayLineType, ObjectPool<GameObject>> m_objectPool;

    public CameraType CurrentCameraType;

    /// <summary>
    /// Cached in-game UI. Clear sets it to null at the end, so Play, Clear and several callbacks
    /// fetch it again before use.
    /// </summary>
    private UIInGame m_gameui;

    //렌더 정보를 담을 리스트
    private List<RendererInfo> m_rendererList;

    //슬롯머신 플레이어
    private SlotMachinePlayer m_slotPlayer;

    public bool isPlayingInstantSkill;

    //유저 턴이다 <=> 몬스터 턴이다
    private bool m_isUser;

    private Camera m_eventCamera;

    private Camera m_characterCamera;

    //페이라인 스킵 모드
    private bool m_isPaylineSpeedUpMode = false;

    private bool m_isPaylineSkipMode = false;

    public bool IsPaylineSpeedUpMode { get { return m_isPaylineSpeedUpMode; } set { m_isPaylineSpeedUpMode = value; } }
    public bool IsPaylineSkipMode { get { return m_isPaylineSkipMode; } set { m_isPaylineSkipMode = value; } }

    /// <summary>
    /// Running combo total for the turn. drawPayLine adds each payline's combo power, and
    /// weaponIconMove adds a type's combo power when the slot type changes. ResetPoint sets it back
    /// to 0.
    /// </summary>
    private float m_comboFactor;

    public float ComboFactor { get { return m_comboFactor; } }

    private float m_currentTurnSpinboardScore;
    //턴 슬롯머신 스코어
    public float CurrentTurnSpinboardScore { get { return m_currentTurnSpinboardScore; } }

    /// <summary>
    /// Unique ids of cards whose passive already fired this turn, so checkInvokePassiveSkill
    /// applies each one at most once until Clear empties the list.
    /// </summary>
    public List<UInt64> m_currentTurnPassiveList;

    /// <summary>
    /// Combo power per slot type, summed by addCurrentSpinboardScore as each payline is drawn.
    /// </summary>
    private Dictionary<SlotType, float> m_currentSpinboardScore;

    public Dictionary<SlotType, float> CurrentSpinboardScore
    {
        get { return m_currentSpinboardScore; }
    }

	public void ClearCurrentSpinboardScore() {
		if(m_currentSpinboardScore != null) {
            m_currentSpinboardScore.Clear();
        }
	}

    /// <summary>
    /// Last slot type whose type-wide combo power went into m_comboFactor. Because ResetPoint sets
    /// it to kInvalid, the first icon after a reset always adds.
    /// </summary>
    private SlotType m_currentSlotType;

    //몬스터 슬롯머신 데미지 "배율"
    public float TotalPointIncreaseValue { get; private set; }

    public void AddTotalPointIncreaseValue(float value) {
        TotalPointIncreaseValue += value;
    }

    public void ResetTotalPointIncreaseValue() {
        TotalPointIncreaseValue = 1.0f;
    }

    /// <summary>
    /// Must run before Play, AddRenderer or Clear, because those use the list and dictionary made
    /// here.
    /// </summary>
    public override void Initialize()
    {
        m_rendererList = new List<RendererInfo>();
        m_currentTurnPassiveList = new List<UInt64>();
        m_currentSpinboardScore = new Dictionary<SlotType, float>();
        // Starts at 1.0 rather than the default 0, which would hold the red slider at zero.
        ResetTotalPointIncreaseValue();
        isPlayingInstantSkill = false;
    }

	
    /// <summary>
    /// 로딩
    /// </summary>
    public void Load(System.Action<bool, float> callback)
    {
        // Runs as a coroutine so that building the pools can spread over several frames.
        StartCoroutine(load(callback));
    }

    /// <summary>
    /// 로딩
    /// </summary>
    private IEnumerator load(System.Action<bool, float> callback)
    {
        // Creating a new dictionary means a second Load throws away references to the earlier
        // pools.
        m_objectPool = new Dictionary<PayLineType, ObjectPool<GameObject>>();

        string path = "Prefabs/PayLine";

        int numberOfEffects = Enum.GetValues(typeof(EffectType)).Length;

        string makePath = string.Format("{0}/{1}", path, "LineUpDiagonal");
        
        // Each yield below lets a frame pass before the next pool is built. The callback then
        // reports success with progress 1.0.
        m_objectPool.Add(PayLineType.upDiagonal, makeObjectPool(10, makePath));
        
        yield return null;

        //////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////

        makePath = string.Format("{0}/{1}", path, "LineDownDiagonal");
        
        m_objectPool.Add(PayLineType.downDiagonal, makeObjectPool(10, makePath));
        
        yield return null;

        //////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////

        makePath = string.Format("{0}/{1}", path, "LineStraight");
        
        m_objectPool.Add(PayLineType.straight, this.makeObjectPool(16, makePath));

        callback(true, 1.0f);
}

    /// <summary>
    /// 오브젝트 풀 만들기
    /// </summary>
    private ObjectPool<GameObject> makeObjectPool(int count, string makePath)
    {
        // Objects are created inactive and parented under this manager, so an inactive object is
        // the one the activeSelf test treats as free. The lambda given next activates an object,
        // and the last one destroys it.
        return new ObjectPool<GameObject>
        (
                count, x => x.activeSelf == false,
                () =>
                {
                    var makeItem = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>(makePath));

                    makeItem.SetActive(false);

                    makeItem.transform.SetParent(this.transform);

                    return makeItem;
                },
                x =>
                {
                    x.SetActive(true);
                },
                x =>
                {
                    GameObject.Destroy(x);
                }
        );
    }

	/// <summary>
	/// Clears all three pools, for example after a result. The null check covers a call made before
	/// Load.
	/// </summary>
	public void DestoryResultLine() {
		if (m_objectPool != null) {
			m_objectPool[PayLineType.straight].Clear();
			m_objectPool[PayLineType.upDiagonal].Clear();
			m_objectPool[PayLineType.downDiagonal].Clear();
		}
	}

    /// <summary>
    /// 페이라인 오브젝트 생성
    /// </summary>
    public GameObject Spawn(PayLineType type)
    {
        //에러
        if (!m_objectPool.ContainsKey(type))
        {
            return null;
        }

        // Returns null for a shape that has no pool.
        return m_objectPool[type].PopObject();
    }

    /// <summary>
    /// 파괴
    /// </summary>
    public override void Destroy()
    {
        
    }


    /// <summary>
    /// 슬롯 주인을 설정한다.
    /// </summary>
    public void SetSlotPlayer(SlotMachinePlayer player)
    {
        m_slotPlayer = player;
    }


    /// <summary>
    /// 렌더러 인포를 추가한다.
    /// </summary>
    public void AddRenderer(RendererInfo renderInfo)
    {
        m_rendererList.Add(renderInfo);
    }


    /// <summary>
    /// 포인트 초기화
    /// </summary>
    public void ResetPoint()
    {
        // Needs m_gameui to be set. Clear fetches it first, and TurnFinish and the scatter path
        // run while it is still cached from Play.
        m_gameui.ResetTotalText();

        List<MonsterCardSlot> weapons = m_gameui.GetMonsterCardView().GetSlots();
        for (int i = 0; i < weapons.Count; i++) {
            weapons[i].Reset();
        }
        // kInvalid never equals a real icon type, so the next weaponIconMove adds its type combo
        // power again.
        m_currentSlotType = SlotType.kInvalid;
		m_comboFactor = 0f;
    }
	

    /// <summary>
    /// 아이콘된 정보를 정리한다.
    /// </summary>
    public void Clear()
    {
        // Fetched here because the end of Clear nulls the reference, and ResetPoint below needs
        // it.
        if(null == m_gameui)
        {
            m_gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
        }
        // Cancels pending waitAndPlay coroutines, so a step delayed from an earlier turn cannot
        // call Play or change state after the queue is reset.
        StopAllCoroutines();

        m_rendererList.Clear();

        // Each link is checked, because Clear can run before a slot player or machine is set.
        if (m_slotPlayer != null && m_slotPlayer.SlotMachine != null && null != m_slotPlayer.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer())
        {
            m_slotPlayer.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().CancelDrawingPayLine();
        }

        ResetPoint();
        m_gameui.ResetDrawText();
        m_gameui.GetMonsterCardView().ForceCloseSkillPopup();

        m_currentTurnPassiveList.Clear();

        m_currentSpinboardScore.Clear();

        ResetTotalPointIncreaseValue();

        // Dropped so that the next Play or Clear picks up the current UI instance.
        m_gameui = null;
    }

    /// <summary>
    /// 가장 처음에 들어있는 렌더러를 실행한다.
    /// </summary>
    public void Play(bool isUser = true)
    {
        // With no current dungeon the queue stops, and every callback below makes the same check
        // before it resumes.
        if(null == DungeonManager.Instance.GetCurrentDungeon())
        {
            return;
        }
        if(null == m_gameui)
        {
            m_gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
        }

        m_isUser = isUser;
        // An empty queue, or no enemy left for this side, ends the turn at once, whatever entries
        // remain.
        if(0 == m_rendererList.Count || !DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(isUser))
        {
            TurnFinish();
            return;
        }

        var renderInfo = new RendererInfo();

        //렌더러 가장 처음 슬롯
        renderInfo = m_rendererList[0];

        switch (renderInfo.rendererType)
        {
            case RendererType.Monster:
                {
                    this.monsterTurnCheck(renderInfo);
                }
                break;
            case RendererType.Creature:
                {
                    this.creatureAttack(renderInfo);
                }
                break;
            case RendererType.Func:
                {
                    this.funcProcess(renderInfo);
                }
                break;
            case RendererType.SlotMachine:
                {
                    // The numeric animationNumber of the entry chooses which slot-machine
                    // animation runs.
                    var slotMachineType = (SlotMachineAnimationType) Enum.ToObject(typeof(SlotMachineAnimationType), renderInfo.animationNumber);
                    switch (slotMachineType)
                    {
                        case SlotMachineAnimationType.Wheel:
                            this.spinWheel(renderInfo);
                            break;
                        case SlotMachineAnimationType.HighLight:
                            this.drawHighLight(renderInfo);
                            break;
                        case SlotMachineAnimationType.PayLine:
                            this.drawPayLine(renderInfo);
                            break;
                        case SlotMachineAnimationType.ComboIcon:
                            this.slotIconProcess(renderInfo);
                            break;
                        case SlotMachineAnimationType.Scatter:
                            this.scatterCheck(renderInfo);
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 펑션 처리
    /// </summary>
    private void funcProcess(RendererInfo info)
    {
        // The entry leaves the queue before the timers run, so an endAction, when given, is what
        // must continue the chain. Without one, Play resumes.
        FuncInfo funcInfo = info.Casting<FuncInfo>();

        m_rendererList.Remove(info);

        //색상 변경 등의 펑션
        if (funcInfo.func != null)
        {
            UpdateTimer funcTimer = new UpdateTimer();

            // func runs after startDelay, and the continuation after startDelay plus endDelay.
            // With 0.2 and 0.5, func fires at 0.2 s and the next step at 0.7 s.
            funcTimer.Start(funcInfo.startDelay, () =>
            {
                if (null == DungeonManager.Instance.GetCurrentDungeon())
                {
                    return;
                }
                funcInfo.func();
            });
        }

        UpdateTimer timer = new UpdateTimer();

        timer.Start(funcInfo.startDelay + funcInfo.endDelay, () =>
        {
            if (null == DungeonManager.Instance.GetCurrentDungeon())
            {
                return;
            }

            if (funcInfo.endAction == null)
            {
                this.Play(m_isUser);
            }
            else
            {
                funcInfo.endAction();
            }
        });
    }

    /// <summary>
    /// 턴 체크
    /// </summary>
    private void monsterTurnCheck(RendererInfo info)
    {
        // Gives the entry to the creature's renderer and then enters kTurnCheck. The entry stays
        // at the head of the queue, and nothing here calls Play.
        CreatureRendererInfo monsterRenderInfo = info.Casting<CreatureRendererInfo>();

        CreatureRenderer element = monsterRenderInfo.creature.GetRenderer();

        element.creatureInfo = monsterRenderInfo;
        monsterRenderInfo.creature.ChangeState(CreatureState.kTurnCheck, true);
    }

    private void creatureAttack(RendererInfo info)
    {
        // Same handoff as monsterTurnCheck but enters kAttack. The entry is not removed here.
        CreatureRendererInfo monsterRenderInfo = info.Casting<CreatureRendererInfo>();

        CreatureRenderer element = monsterRenderInfo.creature.GetRenderer();

        element.creatureInfo = monsterRenderInfo;
        monsterRenderInfo.creature.ChangeState(CreatureState.kAttack, true);
    }

    private void checkInvokePassiveSkill(System.Action taskDone)
    {
        // Outside PvP dungeons the friend card is added to the deck cards checked below.
        var userMonsterCards = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if (UserManager.Instance.UserMonsterCardBag.FriendMonsterCard != null && DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP)
        {
            userMonsterCards.Add(UserManager.Instance.UserMonsterCardBag.FriendMonsterCard);
        }

        var doInvokePassiveSkillCards = new List<ClientMonsterCard>();

        // In PvP play the live, non-dead creatures of the user are checked. Otherwise the deck
        // cards are checked.
        if (DungeonManager.Instance.playType == PlayType.kPvP)
        {
            foreach (Creature creature in DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures())
            {
                if (creature.IsDie())
                {
                    continue;
                }
                if (SkillPassiveHelper.CheckPassiveSkillCondition(creature.GetInfo().monsterCard) &&
                    !m_currentTurnPassiveList.Contains(creature.GetInfo().monsterCard.UniqueId))
                {
                    m_currentTurnPassiveList.Add(creature.GetInfo().monsterCard.UniqueId);
                    doInvokePassiveSkillCards.Add(creature.GetInfo().monsterCard);
                }
            }
        }
        else
        {
            for (int i = 0; i < userMonsterCards.Count; ++i)
            {
                if (SkillPassiveHelper.CheckPassiveSkillCondition(userMonsterCards[i]) &&
                    !m_currentTurnPassiveList.Contains(userMonsterCards[i].UniqueId))
                {
                        m_currentTurnPassiveList.Add(userMonsterCards[i].UniqueId);
                        doInvokePassiveSkillCards.Add(userMonsterCards[i]);
                }
            }
        }

        // Only the last card applied gets taskDone. With three cards, the first two get null. With
        // no card, taskDone runs at once.
        if (doInvokePassiveSkillCards.Count > 0)
        {
            for(var cardIndex = 0; cardIndex < doInvokePassiveSkillCards.Count; cardIndex++)
            {
                SkillPassiveHelper.ApplySlotMachinePassive(doInvokePassiveSkillCards[cardIndex], (cardIndex == doInvokePassiveSkillCards.Count - 1) ? taskDone : null);
            }
        }
        else if (taskDone != null)
        {
            taskDone();
        }
    }

    /// <summary>
    /// Adds score to that type's running sum, creating the entry on first use, and adds the same
    /// amount to m_comboFactor.
    /// </summary>
    private void addCurrentSpinboardScore(SlotType slotType, float score)
    {
        if (m_currentSpinboardScore.ContainsKey(slotType))
        {
            m_currentSpinboardScore[slotType] += score;
        }
        else
        {
            m_currentSpinboardScore.Add(slotType, score);
        }
		m_comboFactor += score;
    }

    /// <summary>
    /// Scores the payline at once from its wheel's combo power. Damage is applied only in the
    /// callback, when the line animation finishes.
    /// </summary>
    private void drawPayLine(RendererInfo info)
    {
        PayLineRendererInfo payInfo = info.Casting<PayLineRendererInfo>();
        Dictionary<int, List<PayLineInfo>> payLineInfos = payInfo.slotMachine.GetResult().payLines[payInfo.wheelIndex];
        SlotType type = payInfo.slotMachine.GetResult().wheels[payInfo.wheelIndex].slots[payInfo.slotIndex];

		// Example: with a default of 100 and an add of 20, wheel 3 gives (100 + 2 × 20) × 0.01 =
		// 1.4.
		float comboPower = getComboPower(payInfo.wheelIndex);
		addCurrentSpinboardScore(type, comboPower);

        payInfo.slotMachine.GetSlotMachineRenderer().ShowPayLineInfo(payInfo.wheelIndex, payLineInfos[payInfo.slotIndex][payInfo.payLineIndex], m_isPaylineSpeedUpMode, payInfo.payLineCount,
                () =>
                {
                    m_gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

                    DungeonManager.Instance.GetCurrentDungeon().MagSum += comboPower;
                    m_gameui.DrawPointText(comboPower);

                    bool isBoss = DungeonManager.Instance.GetCurrentDungeon().IsBoss();

                    // Every weapon slot of this payline's slot type attacks. Unusable cards and
                    // dead attackers are skipped.
                    List<MonsterCardSlot> monsterCards = m_gameui.GetMonsterCardView().GetWeaponSlots((WeaponType)payInfo.slotType);
                    List<Creature> targetCreatures = DungeonManager.Instance.GetCurrentDungeon().GetOpponentCreatures(m_slotPlayer);
                    for (int i = 0; i < monsterCards.Count; i++)
                    {
                        if (monsterCards[i].GetMonsterCard().CanNotUseCard)
                        {
                            continue;
                        }

                        Creature attacker;
                        if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
                        {
                            // In PvP the attacker is the creature whose InstanceId matches the
                            // card's UniqueId. Elsewhere the first creature of the group always
                            // attacks.
                            attacker = m_slotPlayer.GetCreatureGroup().GetCreatures().Find(tempCreature => tempCreature.InstanceId == monsterCards[i].GetMonsterCard().UniqueId);
                        }
                        else
                        {
                            attacker = m_slotPlayer.GetCreatureGroup().GetCreatures()[0];
                        }
                        


                        if (attacker.IsDie() == true)
                        {
                            continue;
                        }

                        float attackPower;

                        if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
                        {
                            attackPower = attacker.GetInfo().monsterCard.Attack;
                        }
                        else
                        {
                            // Outside PvP the card's Attack is scaled by its boss or normal target
                            // rate, for example 40 × 1.5 = 60.
                            attackPower = (monsterCards[i].GetMonsterCard().Attack) * (isBoss ? monsterCards[i].GetMonsterCard().BossMonsterTargetAttackRate : monsterCards[i].GetMonsterCard().NormalMonsterTargetAttackRate);
                        }

                        // Combo power times attack power. A power of 1.4 and attack 60 give 84.
                        float attackFactor = getComboPower(payInfo.wheelIndex) * attackPower;

                        float tempResult = 0f;

                        if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
                        {

                            int currentTargetCreature = 0;
                            float currentAttackFactor = attackFactor;

                            // Damage moves through the opponents in order. A target is skipped
                            // when it is dead or its Hp is already below the attacker's running
                            // AttackFactor.
                            foreach (Creature targetCreature in targetCreatures)
                            {
                                if (targetCreature.IsDie() || targetCreature.Hp < attacker.AttackFactor)
                                {
                                    currentTargetCreature++;
                                    continue;
                                }
                                // Damage after DecreaseDefence, less the share removed by
                                // DamageReduction, clamped so it is never negative.
                                float card_damage = (((targetCreature.DecreaseDefence(currentAttackFactor) - (targetCreature.DecreaseDefence(currentAttackFactor) * targetCreature.DamageReduction))));
                                card_damage = Mathf.Clamp(card_damage, 0, float.MaxValue);
                                // The last target in the list takes the whole hit. An earlier
                                // target that the hit would finish adds the amount that goes past
                                // its remaining Hp, which also becomes the attack carried on.
                                // Otherwise the damage is added and the loop stops.
                                if (currentTargetCreature == targetCreatures.Count - 1)
                                {
                                    tempResult += card_damage;
                                }
                                else if (targetCreature.Hp < attacker.AttackFactor + card_damage)
                                {
                                    // Example: running AttackFactor 0, Hp 50, damage 80 gives 30
                                    // carried to the next target.
                                    currentAttackFactor = attacker.AttackFactor + card_damage - targetCreature.Hp;
                                    tempResult += attackFactor - (targetCreature.Hp - attacker.AttackFactor);
                                }
                                else
                                {
                                    tempResult += card_damage;
                                    break;
                                }
                                currentTargetCreature++;
                            }

                            // RealAttackFactor keeps the raw combo attack. From here, attackFactor
                            // holds the damage counted across targets.
                            monsterCards[i].GetMonsterCard().RealAttackFactor += attackFactor;
                            attackFactor = tempResult;
                        }

                        // The card and its attacker creature each add this line's share, so totals
                        // build up over all paylines of the turn.
                        monsterCards[i].GetMonsterCard().AttackRate += comboPower;
                        monsterCards[i].GetMonsterCard().AttackFactor += attackFactor;

                        if (attacker != null)
                        {
                            attacker.AttackFactor += attackFactor;
                        }

                        monsterCards[i].SetSlotMachinePoint(attackFactor);
                        // The total is drawn outside PvP. In PvP, NonDrawTotalText receives the
                        // value instead.
                        if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP)
                        {
                            m_gameui.DrawTotalText(attackFactor);
                        }
                        else
                        {                            
                            m_gameui.NonDrawTotalText(attackFactor);
                        }

                        // The boss or monster red slider moves to the UI total times
                        // TotalPointIncreaseValue.
                        if (isBoss == true)
                        {
                            m_gameui.GetCreatureInfoView().GetBossView().MoveRedSlider(m_gameui.GetTotalPoint() * TotalPointIncreaseValue);
                        }
                        else
                        {
                            m_gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider(m_gameui.GetTotalPoint() * TotalPointIncreaseValue);
                        }
                    }

                    // Passives are checked after each payline, and the queue continues only once
                    // they report done.
                    checkInvokePassiveSkill(() =>
                    {
                        m_rendererList.Remove(info);
                        Play(m_isUser);
                    });
                }
                );
    }

    /// <summary>
    /// Every branch below ends by calling taskEnd once. For the two effect moves, that happens in
    /// the move callback.
    /// </summary>
    private void slotIconProcess(RendererInfo info)
    {
        ComboIconRendererInfo iconInfo = info.Casting<ComboIconRendererInfo>();
        List<Dictionary<int, List<PayLineInfo>>> payLines = iconInfo.slotMachine.GetResult().payLines;
        SlotType type = iconInfo.slotMachine.GetResult().wheels[iconInfo.wheelIndex].slots[iconInfo.slotIndex];

        Action taskEnd = () =>
        {
            m_rendererList.Remove(info);
            Play(m_isUser);
        };

        // An icon tied to a card flies to that card's slot. Scatter luck only shows an effect,
        // scatter death flies to the total, and any other icon continues at once.
        if (iconInfo.monsterCard != null)
        {
            this.weaponIconMove(iconInfo, payLines, taskEnd);
        }
        else if (type == SlotType.kScatterLuck)
        {
            iconInfo.slotMachine.GetSlotMachineRenderer().GetWheelRenderer(iconInfo.wheelIndex).GetSlot(iconInfo.slotIndex).DisplayScatterEffect();
            taskEnd();
        }
        else if (type == SlotType.kScatterDeath)
        {
            this.scatterIconMove(iconInfo, type, taskEnd);
        }
        else
        {
            taskEnd();
        }
    }

    //슬롯머신 코인 이동
    private void scatterIconMove(ComboIconRendererInfo iconInfo, SlotType slotType, Action endAction)
    {
        List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();

        // The sphere starts at the icon's slot and flies to the UI total object over
        // m_kIconMoveTime, then it is hidden and endAction runs.
        Transform originTransform = iconInfo.slotMachine.GetSlotMachineRenderer().GetWheelRenderer(iconInfo.wheelIndex).GetSlot(iconInfo.slotIndex).transform;

        EffectType effectType = EffectType.combo_sphere0;
        EffectBase effect = EffectManager.Instance.Spawn(effectType);
        effect.Play(effectType.ToString(), Vector3.zero, originTransform);

        //이펙트 무브
        new MovePositionComponent(effect.transform, m_gameui.GetTotalObject().transform.position, Vector3.zero, m_kIconMoveTime, 0.0f, true, true, () =>
        {
            if (null == DungeonManager.Instance.GetCurrentDungeon())
            {
                return;
            }
            effect.gameObject.SetActive(false);

            if (endAction != null)
            {
                endAction();
            }
        });
    }

    /// <summary>
    /// 스캐터 리워드
    /// </summary>
    private void drawScatterReward(Action endAction)
    {
        //스캐터 리워드
        DungeonManager.Instance.ScatterBettingCount = 0;
        // ScatterBettingCount is set to 0 before continuing, so the reward is not granted again
        // for the same count.
        endAction();
    }

    /// <summary>
    /// 스캐터 럭
    /// </summary>
    private void drawScatterLuck(Action endAction)
    {
        if (null == DungeonManager.Instance.GetCurrentDungeon())
        {
            return;
        }
        // ScatterBonusCount is read as a 1-based index: a count of 1 reads the first table entry.
        // Callers only reach this when the count is above 0.
        int luckCount = LogicConstant.kBonusAttackFactor[DungeonManager.Instance.ScatterBonusCount - 1];

        EffectBase DragonStrikeEffect = EffectManager.Instance.Spawn(EffectType.DragonStrikeEffect);
        InstantiationHelper.SetParent(DragonStrikeEffect.gameObject, m_gameui.transform, true);
        EffectBase effect = DragonStrikeEffect;

        // Runs when the strike effect completes. It sets the UI maximum and the dungeon bonus to
        // the table value, then continues.
        Action changeAction = () =>
        {
            if (null == DungeonManager.Instance.GetCurrentDungeon())
            {
                return;
            }
            m_gameui.GetCreatureInfoView().ScatterMaxCount = luckCount;
            DungeonManager.Instance.ScatterBonus = luckCount;
            endAction();
        };

        effect.Play(EffectType.DragonStrikeEffect.ToString(), Vector3.zero, null, changeAction);
    }

    //슬롯머신 코인 이동
    private void weaponIconMove(ComboIconRendererInfo iconInfo, List<Dictionary<int, List<PayLineInfo>>> payLines, Action endAction)
    {
        // The sphere flies from the icon's slot to the slot of the icon's card, in 0.1 s in
        // speed-up mode and 0.5 s otherwise.
        Transform originTransform = iconInfo.slotMachine.GetSlotMachineRenderer().GetWheelRenderer(iconInfo.wheelIndex).GetSlot(iconInfo.slotIndex).transform;

        EffectType effectType = EffectType.combo_sphere0;
        Vector3 movePosition = Vector3.zero;

        MonsterCardSlot slot = m_gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(iconInfo.monsterCard);

        movePosition = new Vector3(slot.transform.position.x, slot.transform.position.y, slot.transform.position.z);

        EffectBase effect = EffectManager.Instance.Spawn(effectType);

        effect.Play(effectType.ToString(), Vector3.zero, originTransform);

        //이펙트 무브
        new MovePositionComponent(effect.transform, movePosition, Vector3.zero, m_isPaylineSpeedUpMode ? 0.1f : 0.5f, 0.0f, true, true, () =>
        {
            if (null == DungeonManager.Instance.GetCurrentDungeon())
            {
                return;
            }
            m_gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

            bool isBoss = DungeonManager.Instance.GetCurrentDungeon().IsBoss();

            List<Dictionary<int, List<PayLineInfo>>> resultPayLines = iconInfo.slotMachine.GetResult().payLines;
            // Type combo power is added only when the slot type changes. Three sword icons in a
            // row add it once, but sword, shield, sword adds it three times.
            if (m_currentSlotType != iconInfo.slotType) {
				m_comboFactor += getTypeComboPower(iconInfo.slotType, resultPayLines);
                m_currentSlotType = iconInfo.slotType;
            }

            float attackPower = (((iconInfo.monsterCard.Attack)) *
                                (isBoss ? iconInfo.monsterCard.BossMonsterTargetAttackRate : iconInfo.monsterCard.NormalMonsterTargetAttackRate));

            // Attack is recomputed over every wheel for the card's own symbol and assigned rather
            // than added, so later icons of the same card overwrite it.
            float comboAttackFactor = getTypeComboAttackFactor(
                (SlotType)(iconInfo.monsterCard.Data.symbol), resultPayLines, attackPower);

            iconInfo.monsterCard.AttackFactor = comboAttackFactor;

            slot.SetSlotMachinePoint(comboAttackFactor);

            if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP)
            {
                m_gameui.DrawTotalText(comboAttackFactor);
            }
            else
            {
                m_gameui.NonDrawTotalText(comboAttackFactor);
            }
            


            if(isBoss == true)
            {
                m_gameui.GetCreatureInfoView().GetBossView().MoveRedSlider(m_gameui.GetTotalPoint() * TotalPointIncreaseValue);
            }
            else
            {
                m_gameui.GetCreatureInfoView().GetMonsterView().MoveRedSlider(m_gameui.GetTotalPoint() * TotalPointIncreaseValue);
            }

            // The effect is hidden and the draw text cleared before the queue continues.
            effect.gameObject.SetActive(false);
            m_gameui.ResetDrawText();

            if(endAction != null)
            {
                endAction();
            }
        }
        );
    }

    /// <summary>
    /// The first creature of the slot player is used, and only when it is a Character.
    /// </summary>
    public void DrawComboMotion(float totalPoint)
    {
        var creature = m_slotPlayer.GetCreatureGroup().GetCreatures()[0];
        var character = m_slotPlayer.GetCreatureGroup().GetCreatures()[0] as Character;

        if (null == character)
        {
            return;
        }

        // The combo factor is scaled by 100, so 2.5 asks for the number for 250. Numbers 2 to 5
        // switch to kBattleIdle, and 0 or 1 change nothing.
        int animationNumber = character.GetAnimationNumber(m_comboFactor * 100);

    	switch(animationNumber) {
    	case 0:
    	case 1:
    		break;
        case 2:
            creature.ChangeState(CreatureState.kBattleIdle, false);
            break;
        case 3:
            creature.ChangeState(CreatureState.kBattleIdle, false);
            break;
        case 4:
            creature.ChangeState(CreatureState.kBattleIdle, false);
            break;
        case 5:
            creature.ChangeState(CreatureState.kBattleIdle, false);
            break;
        }
    }

    /// <summary>
    /// Counts paylines of slotType under keys 0 to 3 of one wheel, then multiplies by that wheel's
    /// combo power and by attackDamage. Example: 2 lines, power 1.2, damage 50 gives 120.
    /// </summary>
    private float getTypeComboAttackFactor(SlotType slotType, int wheelIndex, Dictionary<int, List<PayLineInfo>> payLines, float attackDamage)
    {
        float tmpPoint = 0;

        int count = 0;
        for (int i = 0; i < 4; i++)
        {
            if (payLines.ContainsKey(i))
            {
                count += payLines[i].FindAll(x => x.comboType == slotType).Count;
            }
        }

        tmpPoint += getComboPower(wheelIndex) * count;

        return tmpPoint * attackDamage;
    }

    /// <summary>
    /// Same count on every wheel, each weighted by its own combo power and summed, then scaled by
    /// attackDamage. Example: one line on wheel 1 (1.0) and two on wheel 2 (1.2) gives 3.4 ×
    /// damage.
    /// </summary>
    private float getTypeComboAttackFactor(SlotType slotType, List<Dictionary<int, List<PayLineInfo>>> payLines, float attackDamage)
    {
        float tmpPoint = 0;

		for (int wheelIndex = 0; wheelIndex < payLines.Count; wheelIndex++) {
            int count = 0;
            for(int i = 0; i < 4; i++)
            {
                if (payLines[wheelIndex].ContainsKey(i))
                {
                    count += payLines[wheelIndex][i].FindAll(x => x.comboType == slotType).Count;
                }
            }
            tmpPoint += getComboPower(wheelIndex) * count;
        }

        return tmpPoint * attackDamage;
    }

    /// <summary>
    /// The type's combo power summed over all wheels, with no attack scaling. m_comboFactor adds
    /// this value.
    /// </summary>
    private float getTypeComboPower(SlotType slotType, List<Dictionary<int, List<PayLineInfo>>> payLines) {
		float tmpPoint = 0f;

		for (int wheelIndex = 0; wheelIndex < payLines.Count; wheelIndex++) {
			int count = 0;
			for(int i = 0; i < 4; i++) {
				if (payLines[wheelIndex].ContainsKey(i)) {
					count += payLines[wheelIndex][i].FindAll(x => x.comboType == slotType).Count;
				}
			}
			tmpPoint += getComboPower(wheelIndex) * count;
		}

		return tmpPoint;
	}

    /// <summary>
    /// Base and step values come from global data, with separate values for PvP dungeons.
    /// </summary>
    private float getComboPower(int wheelIndex)
	{
        int default_count = DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP ? 
                            LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_default :
                            LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.pvp_spinboard_combo_default ;

        int count_add = DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP ?
            LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_add :
            LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.pvp_spinboard_combo_add;

        // Wheels 0 and 1 give the base alone. From wheel 2, each wheel adds one step: with a base
        // of 100 and a step of 20, wheel 2 gives 1.2 and wheel 4 gives 1.6.
        if (wheelIndex < 2)
        {
            return default_count * 0.01f;
        }

        float power = (default_count + ((wheelIndex - 1) * count_add)) * 0.01f;

        return power;
    }

    /// <summary>
    /// 패시브 스킬로 인한 페이라인 공격
    /// </summary>
    private float getPassiveAttackFactor(SlotType slotType, int wheelIndex, ClientMonsterCard monsterCard, float attackDamage,  float rate)
    {
        // A result of -1 means no passive attack applies, and 0 is returned. Any other result
        // scales attackDamage.
        float result = SkillPassiveHelper.ApplyAttackPassive(slotType, rate, wheelIndex, monsterCard);

        if (result != -1)
        {
            return result * attackDamage;
        }

        return 0;
    }
    
    public void AddPayLineAndIconRender(SlotType slotType, SlotMachine slotMachine)
    {
        // This entry is queued first, so skip is enabled and borders and payline 0 are cleared
        // before any line is drawn.
        FuncInfo funcInfo = new FuncInfo(RendererType.Func, 0, () =>
            {
                m_gameui.GetSlotView().EnableSkip();
                m_slotPlayer.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();
                m_slotPlayer.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisablePayLine(0);
            });

        AddRenderer(funcInfo);
        
        List<ClientMonsterCard> monsterCardList = UserManager.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(slotType);

        // With no card list for the type, only the setup entry stays queued.
        if (monsterCardList == null)
        {
            return;
        }

        List<Dictionary<int, List<PayLineInfo>>> payLines = slotMachine.GetResult().payLines;
        int wheelIndex = 0;
        int animationNumber = 1;

        int totalPayLineCount = 0;
        int totalPayLineIndex = 0;
        bool drawStatement = false;

        // The index of each dictionary in payLines is its wheel number. Wheel 0 is skipped
        // entirely, and within a wheel only keys 0 to Count - 1 are checked.
        foreach (var dic in payLines)
        {
            for(int i = 0; i < dic.Count; i++)
            {
                if (wheelIndex == 0)
                {
                    continue;
                }

                if (false == dic.ContainsKey(i))
                {
                    continue;
                }

                if (dic[i].Count <= 0)
                {
                    continue;
                }

                for (int j = 0; j < dic[i].Count; j++)
                {
                    PayLineInfo payLineInfo = dic[i][j];
                    if (payLineInfo.comboType == slotType)
                    {
                        drawStatement = true;
                        totalPayLineCount = wheelIndex;
                        totalPayLineIndex = i;

                        // One entry is queued per payline whose combo matches, numbered 1, 2, 3 in
                        // the order found.
                        PayLineRendererInfo info = new PayLineRendererInfo(RendererType.SlotMachine, 2, i, wheelIndex, j, animationNumber++, slotType, slotMachine);

                        AddRenderer(info);
                    }
                }
            }

            wheelIndex++;
        }

        // A final entry clears the draw text, with 0.5 passed to the FuncInfo, and is queued only
        // if at least one line was queued.
        if(drawStatement == true)
        {
            FuncInfo payLineInfo = new FuncInfo(RendererType.Func, 0, () =>
            {
                m_gameui.ResetDrawText();
            } , 0.5f);

            AddRenderer(payLineInfo);
        }
    }

    /// <summary>
    /// 하이라이트 그리기
    /// </summary>
    private void drawHighLight(RendererInfo info)
    {
        HightLightRendererInfo hightLightInfo = info.Casting<HightLightRendererInfo>();

        Dictionary<int, List<PayLineInfo>> payLineInfos = m_slotPlayer.SlotMachine.GetResult().payLines[hightLightInfo.wheelIndex];
        SlotMachineSpinResult result = m_slotPlayer.SlotMachine.GetResult();

        float point = 0.0f;

        for (int i = 0; i < result.payLines[hightLightInfo.wheelIndex].Count; i++)
        {
            if (hightLightInfo.wheelIndex < 2)
            {
                point = 3;
                break;
            }

            point += result.payLines[hightLightInfo.wheelIndex - 1][i].Count;
        }

        // The highlight is shown with a flag that is true only when the slot has paylines. The
        // next step follows after 0.1 s.
        m_slotPlayer.SlotMachine.GetSlotMachineRenderer().EnableHighLight(hightLightInfo.wheelIndex, hightLightInfo.slotIndex, payLineInfos[hightLightInfo.slotIndex].Count > 0);
        
        this.StartCoroutine(this.waitAndPlay(0.1f,
        () =>
        {
            m_rendererList.Remove(info);
            this.Play(m_isUser);
        }));
    }

    /// <summary>
    /// 회전 하는 슬롯
    /// </summary>
    private void spinWheel(RendererInfo info)
    {
        WheelRendererInfo wheelInfo = info.Casting<WheelRendererInfo>();
        
        // The first wheel entry spins the whole machine and clears startSpinning. Later entries
        // stop one wheel each.
        if(wheelInfo.slotMachine.startSpinning == true)
        {


            wheelInfo.slotMachine.startSpinning = false;
            // Once the spin is over, the entry is removed and the player moves to kTestJudge. The
            // queue is not resumed here.
            wheelInfo.slotMachine.GetSlotMachineRenderer().SpinMachine(() =>
            {
                if (null == DungeonManager.Instance.GetCurrentDungeon())
                {
                    return;
                }
                if (m_slotPlayer.IsEventPlaying)
                {
                    m_slotPlayer.DisplaySlotEvent();
                }
                else
                {
                    m_slotPlayer.EventComboFailed();
                }

                m_rendererList.Remove(info);
                m_slotPlayer.ChangeState(PlayerState.kTestJudge);
            });
        }
        else
        {
            SlotMachineSpinResult result = wheelInfo.slotMachine.GetResult();
            wheelInfo.slotMachine.GetSlotMachineRenderer().StopSpinning(result, wheelInfo.wheelIndex, false,
                                                                        m_slotPlayer.GetDisableSlotTypes(),
                                                                        () => { 
                                                                        if(null == DungeonManager.Instance.GetCurrentDungeon())
                {
                    return;
                }
                                                                        // Only the wheel at index 4 waits for its stop
                                                                        // callback before the queue continues.
                                                                        if (wheelInfo.wheelIndex + 1 >= 5)
                                                                        {
                                                                            m_rendererList.Remove(info);
                                                                            this.Play(m_isUser);
                                                                        }
                                                                    }
                                                                        ,wheelInfo.isFever);
            // Wheels 0 to 3 go on to the next entry at once, without waiting for their stop, so
            // the wheels stop one after another.
            if (wheelInfo.wheelIndex + 1 < 5)
            {
                m_rendererList.Remove(info);
                this.Play(m_isUser);
            }
        }
    }

    /// <summary>
    /// Returns 2 when there are no paylines or the wheel index is outside 0 to 4. Wheel 0 gives a
    /// fixed 5, and higher wheels give a factor times the line count: 3 lines on wheel 2 gives 45.
    /// </summary>
    private int calcReviveValue(List<PayLineInfo> payLineInfos, int wheelIndex)
    {
        int result = 1;
        if (payLineInfos.Count > 0)
        {
            result = payLineInfos.Count;
            switch (wheelIndex)
            {
                case 0:
                    return 5;
                case 1:
                    return 8 * result;
                case 2:
                    return 15 * result;
                case 3:
                    return 30 * result;
                case 4:
                    return 60 * result;
            }
        }

        return 2;
    }

    private IEnumerator waitAndPlay(float time, Action func)
    {
        // The wait uses scaled time, and StopAllCoroutines in Clear cancels it before func runs.
        yield return new WaitForSeconds(time);

        func();
    }

    /// <summary>
    /// 스캐터 확인
    /// </summary>
    private void scatterCheck(RendererInfo info)
    {
        if (null == DungeonManager.Instance.GetCurrentDungeon())
        {
            return;
        }

        scatterFeverProcess(info);
    }

    private void scatterFeverProcess(RendererInfo info)
    {
        // This default continuation resumes the queue as the user, not with m_isUser.
        Action endAction = () =>
        {
            m_rendererList.Remove(info);
            Play(true);
        };

        // A bonus count replaces the continuation. Creature attack and points are reset, the
        // attack-turn views are disabled, and the player moves to kFeverJudge instead of Play.
        if (DungeonManager.Instance.ScatterBonusCount > 0)
        {
            endAction = () =>
            {
                m_rendererList.Remove(info);

                foreach (Creature creature in m_slotPlayer.GetCreatureGroup().GetCreatures())
                {
                    creature.AttackFactor = 0;
                }

                ResetPoint();
                m_gameui.GetCreatureInfoView().GetMonsterView().EnableAttackTurn(false);
                m_gameui.GetCreatureInfoView().GetBossView().EnableAttackTurn(false);
                m_slotPlayer.ChangeState(PlayerState.kFeverJudge);
            };

            drawScatterLuck(endAction);
        }
        else if (DungeonManager.Instance.ScatterBettingCount > 0)
        {
            drawScatterReward(endAction);
        }
        else
        {
            endAction();
        }
    }

    void scatterNormalProcess(RendererInfo info)
    {
        Action endAction = () =>
        {
            m_rendererList.Remove(info);
            Play(true);
        };

        // With both counts set, the luck effect runs first and the reward follows before the queue
        // continues.
        if (DungeonManager.Instance.ScatterBonusCount > 0 && DungeonManager.Instance.ScatterBettingCount > 0)
        {
            Action luckEndAction = () =>
            {
                drawScatterReward(endAction);
            };

            drawScatterLuck(luckEndAction);
        }
        else if (DungeonManager.Instance.ScatterBonusCount > 0)
        {
            drawScatterLuck(endAction);
        }
        else if (DungeonManager.Instance.ScatterBettingCount > 0)
        {
            drawScatterReward(endAction);
        }
        else
        {
            endAction();
        }
    }

    /// <summary>
    /// 렌더러 삭제
    /// </summary>
    public void Remove(RendererInfo info)
    {
        // Lets other code take an entry out of the queue by the same reference.
        m_rendererList.Remove(info);
    }

    public void SetCharacterCamera(Camera camera)
    {
        m_characterCamera = camera;
    }

    public void SetEventCamera(Camera camera)
    {
        m_eventCamera = camera;
    }

    public Camera GetEventCamera()
    {
        return m_eventCamera;
    }

    public Camera GetCharacterCamera()
    {
        return m_characterCamera;
    }

    /// <summary>
    /// The event camera must be set first. The named state restarts on layer 0 from time 0 at the
    /// given speed.
    /// </summary>
    public void PlayEventCamera(string name, float speed = 1)
    {
        Animator animator;

        m_eventCamera.gameObject.SetActive(true);

        animator = m_eventCamera.GetComponent<Animator>();
        animator.speed = speed;
        animator.Play(name, 0, 0);
    }

    /// <summary>
    /// 턴 마무리
    /// </summary>
    public void TurnFinish()
    {
        if(null == DungeonManager.Instance.GetCurrentDungeon())
        {
            return;
        }
        // In fever with enemies left, the points and creature attack are reset and the player
        // spins again. Clear is skipped, so the queue and passive list are kept.
        if (DungeonManager.Instance.IsFever)
        {
            ResetPoint();

            if (DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(m_isUser))
            {
                foreach (Creature creature in m_slotPlayer.GetCreatureGroup().GetCreatures())
                {
                    creature.AttackFactor = 0;
                }
                m_slotPlayer.ChangeState(PlayerState.kEnableSpin);
                return;
            }
            
            DungeonManager.Instance.IsFever = false;
        }

        // Clear runs before the delay coroutine starts, because its StopAllCoroutines would
        // otherwise cancel that coroutine.
        Clear();
        
        //기대치 카드 확인중 보여주는 부분 .Update에서 처리하는데 Monobehavior만 가능해서 여기서 처리
        for (int i = 0; i < m_slotPlayer.ExpectCardList.Count; i++)
        {
            m_slotPlayer.ExpectCardList[i].IsExpect = false;
        }

        m_slotPlayer.ExpectCardList.Clear();

        // After m_kTurnGapTime, either the user or the enemy moves to kTurnFinish, depending on
        // whose queue just ran.
        StartCoroutine(waitAndPlay(m_kTurnGapTime, () =>
        {
            if (m_isUser)
            {
                m_slotPlayer.ChangeState(PlayerState.kTurnFinish);
            }
            else
            {
                DungeonManager.Instance.GetCurrentDungeon().GetEnemy().ChangeState(PlayerState.kTurnFinish);
            }
        }));
    }
}
