using System;
using System.Collections.Generic;
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// A side that plays the slot machine: the user in a dungeon (its character) or in PvP (its deck
/// cards), and the PvP opponent (its deck cards, no machine of its own). It owns the
/// SlotMachinePlayer*Processor states of a turn and the event path across the wheels, one slot
/// chosen per wheel.
/// </summary>
public class SlotMachinePlayer : Player
{
    protected SlotMachineNormal m_slotMachine;

    private Action m_spinStopAction;
    private List<SlotType> m_disableSlotTypeList = new List<SlotType>();
    private SlotType m_currentEventSlotType;
    private int m_currentEventWheelIndex;
    private int m_currentEventSlotIndex;
    private List<int> m_eventSlotIndexList = new List<int>();

    public List<Creature> AnimationDummyCreatureList = new List<Creature>();
    public List<MonsterCardSlot> ExpectCardList = new List<MonsterCardSlot>();
    public bool IsEventPlaying;
    public bool IsPerfect;

    public SlotMachinePlayer(PlayerInfo info, PlayerType type) : base(info, type)
    {
        if (info.slotmachineInfo != null)
        {
            m_slotMachine = SlotMachineFactory.CreateSlotMachine(info.slotmachineInfo) as SlotMachineNormal;
        }

        makeCreature(info);

        if (type != PlayerType.kPvPEnemy)
        {
            setDisableSlotTypeList();
        }

        addStates();
    }

    public SlotMachineNormal SlotMachine
    {
        get { return m_slotMachine; }
    }

    /// <summary>
    /// In a dungeon the side is its character; in PvP it is one creature a deck card, numbered
    /// from 1 in deck order, on batch set 2 for the user and 1 for the opponent.
    /// </summary>
    private void makeCreature(PlayerInfo info)
    {
        if (m_type == PlayerType.kSlotMachine)
        {
            m_creatureGroup.AddCreature(CreatureFactory.CreateCreature(info.characterInfo));
            return;
        }

        int numeric = 1;
        foreach (CreatureInfo creatureInfo in info.creatureInfos)
        {
            creatureInfo.type = m_type == PlayerType.kPvPUser ? CreatureType.kMonsterPvP : CreatureType.kMonsterPvPEnemy;
            creatureInfo.monsterInfo = new MonsterInfo();
            creatureInfo.pos = numeric++;
            creatureInfo.monsterInfo.dataId = (int)creatureInfo.monsterCard.DataId;

            m_creatureGroup.AddCreature(CreatureFactory.CreateCreature(creatureInfo));
        }

        m_creatureGroup.SetCreatureBatchs(m_type == PlayerType.kPvPUser ? 2 : 1);
        m_creatureGroup.SortOrder(SpriteSortingManager.SortingType.kZ);
        m_creatureGroup.AddLayerSorting();
    }

    private void addStates()
    {
        if (m_type == PlayerType.kPvPEnemy)
        {
            m_stateController.AddState(PlayerState.kTurnOn, new PvPSlotMachineEnemyOnProcessor(this));
            m_stateController.AddState(PlayerState.kAttack, new PvPSlotMachineEnemyAttackProcessor(this));
            m_stateController.AddState(PlayerState.kTurnFinish, new PvPSlotMachineEnemyTurnFinishProcessor(this));
            return;
        }

        m_stateController.AddState(PlayerState.kSpin, new SlotMachinePlayerSpinProcessor(this));
        m_stateController.AddState(PlayerState.kEnableSpin, new SlotMachinePlayerEnableSpinProcessor(this));
        m_stateController.AddState(PlayerState.kDisablePlay, new SlotMachinePlayerDisablePlayProcessor(this));
        m_stateController.AddState(PlayerState.kEnablePlay, new SlotMachinePlayerEnablePlayProcessor(this));
        m_stateController.AddState(PlayerState.kFirstJudge, new SlotMachinePlayerFirstJudgeProcessor(this));
        m_stateController.AddState(PlayerState.kTestJudge, new SlotMachinePlayerTestJudgeProcessor(this));
        m_stateController.AddState(PlayerState.kFeverJudge, new SlotMachinePlayerFeverJudgeProcessor(this));
        m_stateController.AddState(PlayerState.kAutoAttack, new SlotMachinePlayerAutoAttackProcessor(this));

        if (m_type == PlayerType.kPvPUser)
        {
            m_stateController.AddState(PlayerState.kTurnOn, new PvPSlotMachinePlayerTurnOnProcessor(this));
            m_stateController.AddState(PlayerState.kAttack, new PvPSlotMachinePlayerAttackProcessor(this));
            m_stateController.AddState(PlayerState.kTurnFinish, new PvPSlotMachinePlayerTurnFinishProcessor(this));
            m_stateController.AddState(PlayerState.kPvPVictory, new PvPSlotMachinePlayerVictoryProcessor(this));
            m_stateController.AddState(PlayerState.kPvPDefeat, new PvPSlotMachinePlayerDefeatProcessor(this));
            return;
        }

        m_stateController.AddState(PlayerState.kTurnOn, new SlotMachinePlayerTurnOnProcessor(this));
        m_stateController.AddState(PlayerState.kAttack, new SlotMachinePlayerAttackProcessor(this));
        m_stateController.AddState(PlayerState.kTurnFinish, new SlotMachinePlayerTurnFinishProcessor(this));
        m_stateController.AddState(PlayerState.kVictory, new SlotMachinePlayerVictoryProcessor(this));
        m_stateController.AddState(PlayerState.kInfiniteVictory, new SlotMachinePlayerInfiniteVictoryProcessor(this));
        m_stateController.AddState(PlayerState.kDayVictory, new SlotMachinePlayerDayVictoryProcessor(this));
        m_stateController.AddState(PlayerState.kRaidVictory, new SlotMachinePlayerRaidVictoryProcessor(this));
        m_stateController.AddState(PlayerState.kGuildRaidVictory, new SlotMachinePlayerGuildRaidVictoryProcessor(this));
        m_stateController.AddState(PlayerState.kWeekVictory, new SlotMachinePlayerWeekVitoryProcessor(this));
        m_stateController.AddState(PlayerState.kDefeat, new SlotMachinePlayerDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kInfiniteDefeat, new SlotMachinePlayerInfiniteDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kDayDefeat, new SlotMachinePlayerDayDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kRaidDefeat, new SlotMachinePlayerRaidDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kGuildRaidDefeat, new SlotMachinePlayerGuildRaidDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kWeekDefeat, new SlotMachinePlayerWeekDefeatProcessor(this));
        m_stateController.AddState(PlayerState.kBossSpin, new SlotMachinePlayerBossSpinProcessor(this));
        m_stateController.AddState(PlayerState.kBossAttack, new SlotMachinePlayerBossAttackProcessor(this));
        m_stateController.AddState(PlayerState.kBossFirstJudge, new SlotMachinePlayerBossFirstJudgeProcessor(this));
    }

    /// <summary>
    /// A weapon symbol is disabled when no card of the current deck, the friend card included,
    /// carries it.
    /// </summary>
    private void setDisableSlotTypeList()
    {
        List<ClientMonsterCard> cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if (null != TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard)
        {
            cards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
        }

        foreach (SlotType type in new SlotType[] { SlotType.kHammer, SlotType.kSword, SlotType.kBow, SlotType.kWand })
        {
            if (cards.Find(card => card != null && card.Data.symbol == (int)type) == null)
            {
                m_disableSlotTypeList.Add(type);
            }
        }
    }

    /// <summary>
    /// Clears the attack gathered this turn: every creature's, and that of the deck cards that
    /// scored it (the friend card only outside PvP).
    /// </summary>
    public void ResetCreturesAttackFactor(bool isPvP)
    {
        foreach (Creature creature in m_creatureGroup.GetCreatures())
        {
            creature.AttackFactor = 0f;
            creature.DefenseFactor = 0f;
        }

        List<ClientMonsterCard> cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if (!isPvP && null != TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard)
        {
            cards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
        }
        foreach (ClientMonsterCard card in cards)
        {
            if (card != null)
            {
                card.AttackFactor = 0f;
                card.RealAttackFactor = 0f;
                card.AttackRate = 0f;
            }
        }
    }

    public override int TurnOrder()
    {
        return m_type == PlayerType.kPvPEnemy ? 2 : 1;
    }

    public override void OnTurn()
    {
        ChangeState(PlayerState.kTurnOn, false);
    }

    public override bool IsTurnFinish()
    {
        return GetState() == PlayerState.kTurnFinish;
    }

    public override void Dispose()
    {
        foreach (Creature creature in AnimationDummyCreatureList)
        {
            creature.Dispose();
        }
        base.Dispose();
    }

    #region 이벤트 슬롯
    public void SetSpinStopAction(Action action)
    {
        m_spinStopAction = action;
    }

    /// <summary>
    /// Runs the stop action once, and only while an event is playing.
    /// </summary>
    public void SpinStop()
    {
        if (null != m_spinStopAction && IsEventPlaying)
        {
            IsEventPlaying = false;
            m_spinStopAction();
        }
    }

    public int GetCurrentWheelIndex()
    {
        return m_currentEventWheelIndex;
    }

    /// <summary>
    /// Selecting a wheel also starts event playback.
    /// </summary>
    public void SetCurrentWheelIndex(int index)
    {
        m_currentEventWheelIndex = index;
        IsEventPlaying = true;
    }

    public int GetCurrentSlotIndex()
    {
        return m_currentEventSlotIndex;
    }

    public void MakeWheelIndex()
    {
        m_currentEventWheelIndex++;
    }

    /// <summary>
    /// Chooses the event slot on the current wheel among the slots that are not fixed or locked:
    /// any of 0 to 3 the first time, later the previous row or a neighbour of it. A tutorial with
    /// a slot story takes the story's slot. With nothing to choose, or playback stopped, the
    /// previous index is recorded again and the event ends.
    /// </summary>
    public void MakeSlotIndex(bool isFirst = false)
    {
        int from = isFirst ? 0 : Mathf.Max(0, m_currentEventSlotIndex - 1);
        int to = isFirst ? 3 : (m_currentEventSlotIndex < 0 ? -1 : Mathf.Min(3, m_currentEventSlotIndex + 1));
        if (isFirst)
        {
            IsPerfect = false;
            m_eventSlotIndexList = new List<int>();
        }

        List<SlotRenderer> validSlot = new List<SlotRenderer>();
        WheelRenderer wheel = m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(m_currentEventWheelIndex);
        for (int i = from; i <= to; i++)
        {
            if (wheel.GetSlot(i).GetIsFixOrLock() == false)
            {
                validSlot.Add(wheel.GetSlot(i));
            }
        }

        if (validSlot.Count == 0 || IsEventPlaying == false)
        {
            m_eventSlotIndexList.Add(m_currentEventSlotIndex);
            IsEventPlaying = false;
            return;
        }

        TutorialType currentType = TMonoSingleton<TutorialManager>.Instance.GetCurrentTutorial();
        Dictionary<int, TutorialData> tutorials = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict;
        if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial && tutorials.ContainsKey((int)currentType) && tutorials[(int)currentType].slot_story != 0)
        {
            // A respin uses story 101; story slots count from 1.
            int storyIndex = TMonoSingleton<DungeonManager>.Instance.IsRespin ? 101 : tutorials[(int)currentType].slot_story;
            m_currentEventSlotIndex = TMonoSingleton<LogicDataManager>.Instance.SlotMachineStoryDataStorage
                .SlotMachineStoryDataDict[storyIndex].storyDic[TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex].wheelList[m_currentEventWheelIndex].slot_select - 1;
        }
        else
        {
            m_currentEventSlotIndex = validSlot[RandomUtility.GenerateRange(0, validSlot.Count)].GetSlotIndex();
        }

        m_eventSlotIndexList.Add(m_currentEventSlotIndex);
        IsEventPlaying = true;
    }

    /// <summary>
    /// A failed combo vibrates (when set), clears the borders, the first pay line and every slot
    /// effect, and stops the spin.
    /// </summary>
    public void EventComboFailed()
    {
        if (UISettingsPopup.ComboFailedVibration)
        {
            Handheld.Vibrate();
        }

        m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();
        m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisablePayLine(0);
        SlotEffectOff();

        if (null != m_spinStopAction)
        {
            IsEventPlaying = false;
            m_spinStopAction();
        }
    }

    /// <summary>
    /// Shows the event on wheels 0 to 4 outside auto play and fever. An index of -1 shows nothing
    /// and stops after one second.
    /// </summary>
    public void DisplaySlotEvent()
    {
        if (m_currentEventWheelIndex > 4 || TMonoSingleton<DungeonManager>.Instance.AutoPlay || TMonoSingleton<DungeonManager>.Instance.IsFever)
        {
            return;
        }

        if (m_currentEventSlotIndex == -1)
        {
            IsEventPlaying = false;
            new UpdateTimer().Start(1f, () =>
            {
                if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null) m_spinStopAction();
            });
        }
        else
        {
            m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(m_currentEventWheelIndex).GetSlot(m_currentEventSlotIndex).PlaySlotAnimation();
        }
    }

    /// <summary>
    /// Borders around the path's slots on all five wheels.
    /// </summary>
    public void DrawAllBoarder()
    {
        for (int i = 0; i < 5; i++)
        {
            m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusBorder(i, m_eventSlotIndexList[i]);
        }
    }

    /// <summary>
    /// Border around the newest slot of the path.
    /// </summary>
    public void DrawBoarder()
    {
        int last = m_eventSlotIndexList.Count - 1;
        m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusBorder(last, m_eventSlotIndexList[last]);
    }

    /// <summary>
    /// Links the path: normally the third-last to the second-last slot (once there are three),
    /// with lastLine the last two.
    /// </summary>
    public void DrawLine(bool lastLine = false)
    {
        int from = m_eventSlotIndexList.Count - (lastLine ? 2 : 3);
        if (from >= 0)
        {
            m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusLine(from, m_eventSlotIndexList[from], m_eventSlotIndexList[from + 1]);
        }
    }

    public void SlotEffectOff()
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(i).GetSlot(j).EventSlotOff();
            }
        }
    }

    public SlotType GetCurrentEventSlotType()
    {
        return m_currentEventSlotType;
    }

    public void SetCurrentEventSlotType(SlotType type)
    {
        m_currentEventSlotType = type;
    }

    public List<SlotType> GetDisableSlotTypes()
    {
        return m_disableSlotTypeList;
    }

    public List<int> GetEventSlotIndexList()
    {
        return m_eventSlotIndexList;
    }

    /// <summary>
    /// Lucky only on the last wheel, when the event slot's symbol is the event type.
    /// </summary>
    public bool CheckLuckySlot()
    {
        return m_currentEventWheelIndex == 4 && m_currentEventSlotIndex >= 0
            && m_slotMachine.GetResult().wheels[m_currentEventWheelIndex].slots[m_currentEventSlotIndex] == m_currentEventSlotType;
    }
    #endregion
}
