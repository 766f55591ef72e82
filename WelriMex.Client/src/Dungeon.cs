/*
 * Base class for one battle session. It owns a state controller, a turn controller and a renderer,
 * and it keeps the list of players, with one recorded as the user and one as the enemy. It tracks
 * the wave index, revive count, spin count, damage totals and timed slot buffs. Creature queries
 * split players by side, wave helpers read the wave list of the DungeonInfo, and UI helpers look
 * up the in-game UI through UIManager on each call. Buffs apply their effect in AddBuff and undo
 * it in CheckBuff or RemoveBuff, so SlotAddProbDic and CanUseRespin only return to their base
 * values through those undo paths or ClearBuff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public abstract class Dungeon : IStatable<DungeonState>
{
    /// <summary>
    /// Kinds of timed buff: SlotProb adds a bonus to SlotAddProbDic for one slot type, and Respin
    /// sets CanUseRespin to false while it lasts.
    /// </summary>
    public enum DungeonBuffType
    {
        SlotProb, Respin
    }

    protected TStateController<DungeonState> m_stateController;
    protected TurnController m_turnController = null;
    protected DungeonRenderer m_renderer;
    protected WelriMex.Logic.DungeonType m_type;

    private List<Player> m_players;
    protected Player m_user = null;
    protected Player m_enemy = null;

    private DungeonInfo m_dungeonInfo = null;
    private int m_spinCount = 0;
    private int m_wave = 0;
    private int m_revive = 0;
    public float LastWaveDamage
    {
        get
        {
            return m_lastWaveDamage;
        }
        set
        {
            m_lastWaveDamage = value;
        }
    }
    public float AllDamage
    {
        get
        {
            return m_allDamage;
        }
        set
        {
            m_allDamage = value;
        }
    }
    public float MagSum
    {
        get
        {
            return m_magSum;
        }
        set
        {
            m_magSum = value;
        }
    }


    protected bool m_isDisposed = false;
    protected float m_timeScale = 1.0f;
    private CreatureGroup m_monsterCardGroup;
    private float m_allDamage;
    private float m_lastWaveDamage;
    private float m_magSum;

    /// <summary>
    /// Writes go through the virtual setTimeScale so a subclass can react to a speed change; reads
    /// return the stored value.
    /// </summary>
    public float TimeScale
    {
        get
        {
            return m_timeScale;
        }

        set
        {
            setTimeScale(value);
        }
    }

    public int CurrentSlotTurnIndex = 0;

    public bool CanUseRespin = true;
    /// <summary>
    /// Summed bonus per slot type from SlotProb buffs. AddBuff creates the key on first use and the
    /// undo paths subtract from it, so a type's value returns to its start once all its buffs are
    /// undone.
    /// </summary>
    public Dictionary<SlotType, int> SlotAddProbDic = new Dictionary<SlotType, int>();

    /// <summary>
    /// Each entry is (buff type, (turns left, (active flag, (slot type, value)))); slot type and
    /// value are only read for SlotProb buffs. Entries are only dropped by ClearBuff or Dispose,
    /// and their turn count keeps falling after expiry.
    /// </summary>
    private List<Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>> m_buffList
        = new List<Tuple<DungeonBuffType,
                         Tuple<int,
                               Tuple<bool,
                                     Tuple<SlotType, int>
                                    >
                              >
                        >
                 >();

    /// <summary>
    /// The DungeonInfo created here is replaced by SetInfo; players are added later through AddUser
    /// and AddEnemy.
    /// </summary>
    public Dungeon(WelriMex.Logic.DungeonType type)
    {
        m_stateController = new TStateController<DungeonState>();
        m_turnController = new TurnController();
        m_players = new List<Player>();
        m_renderer = new DungeonRenderer();
        m_dungeonInfo = new DungeonInfo();
        m_spinCount = 0;
        m_monsterCardGroup = new CreatureGroup(m_user);
        m_timeScale = 1.0f;
        m_wave = 0;
        m_revive = 0;


        m_type = type;
    }

    public int Wave
    {
        get
        {
            return m_wave;
        }
        set
        {
            m_wave = value;
        }
    }
    public int ReviveCount
    {
        get
        {
            return m_revive;
        }
        set
        {
            m_revive = value;
        }
    }

    /// <summary>
    /// Guarded by m_isDisposed so a second call does nothing; disposes the state controller,
    /// renderer, every player still in the list and every creature in the monster card group. An
    /// enemy already removed by DefeatEnemy is no longer in the list and is not disposed again
    /// here.
    /// </summary>
    public virtual void Dispose()
    {
        if (m_isDisposed == true)
        {
            return;
        }

        m_stateController.Dispose();

        m_renderer.Dispose();

        foreach (Player player in m_players)
        {
            player.Dispose();
        }

        foreach (Creature monster in m_monsterCardGroup.GetCreatures())
        {
            monster.Dispose();
        }
        m_buffList.Clear();

        m_isDisposed = true;
    }

    public TStateController<DungeonState> GetStateController()
    {
        return m_stateController;
    }

    public DungeonState GetState()
    {
        return m_stateController.CurrentState;
    }

    public WelriMex.Logic.DungeonType GetDungeonType()
    {
        return m_type;
    }

    public IStateProcessor ChangeState(DungeonState state, bool isForce = false)
    {
        return m_stateController.ChangeState(state, isForce);
    }

    public DungeonRenderer GetRenderer()
    {
        return m_renderer;
    }

    /// <summary>
    /// Virtual so subclasses can hook registration; AddUser and AddEnemy both go through it before
    /// recording the role.
    /// </summary>
    public virtual void AddPlayer(Player player)
    {
        m_players.Add(player);
    }

    public void AddUser(Player player)
    {
        AddPlayer(player);

        m_user = player;
    }

    public Player GetUser()
    {
        return m_user;
    }

    public void AddEnemy(Player player)
    {
        AddPlayer(player);

        m_enemy = player;
    }

    public Player GetEnemy()
    {
        return m_enemy;
    }

    /// <summary>
    /// Removes the enemy from the player list before disposing it, so later queries and Dispose
    /// skip it; GetEnemy returns null afterwards. Does nothing when no enemy is set.
    /// </summary>
    public virtual void DefeatEnemy()
    {
        if (m_enemy == null) return;
        
        m_players.Remove(m_enemy);

        m_enemy.Dispose();
        m_enemy = null;
    }

    public WelriMex.Logic.DungeonInfo GetDungeonInfo()
    {
        return m_dungeonInfo;
    }

    /// <summary>
    /// Collects creatures only from the registered player equal to the given one; a player not in
    /// the list yields an empty list.
    /// </summary>
    public List<Creature> GetAllyCreatures(Player player)
    {
        List<Creature> creatures = new List<Creature>();

        foreach (Player otherPlayer in m_players)
        {
            if (otherPlayer != player) continue;

            creatures.AddRange(otherPlayer.GetCreatureGroup().GetCreatures());
        }

        return creatures;
    }

    /// <summary>
    /// Collects creatures from every registered player other than the given one, dead creatures
    /// included; with one user and one enemy this is the other side's whole group.
    /// </summary>
    public List<Creature> GetOpponentCreatures(Player player)
    {
        List<Creature> creatures = new List<Creature>();

        foreach (Player otherPlayer in m_players)
        {
            if (otherPlayer == player) continue;

            creatures.AddRange(otherPlayer.GetCreatureGroup().GetCreatures());
        }

        return creatures;
    }

    /// <summary>
    /// Picks players as GetOpponentCreatures does when isOpponent is true and as GetAllyCreatures
    /// does otherwise, then keeps only creatures for which IsDie is false.
    /// </summary>
    public List<Creature> GetExeptDiedCreatures(Player skillPlayer, bool isOpponent)
    {
        List<Creature> creatures = new List<Creature>();

        foreach (Player player in m_players)
        {
            if (isOpponent == true)
            {
                if (player == skillPlayer) continue;
            }
            else
            {
                if (player != skillPlayer) continue;
            }
            

            foreach (Creature creature in player.GetCreatureGroup().GetCreatures())
            {
                if (!creature.IsDie())
                    creatures.Add(creature);
            }
        }

        return creatures;
    }

    /// <summary>
    /// With isUser true the enemy is checked, otherwise the user; returns false when that player is
    /// missing or its whole creature group is dead.
    /// </summary>
    public bool CheckExistEnemy(bool isUser = true)
    {
        Player currentOpponent;
        if (isUser)
        {
            currentOpponent = m_enemy;
        }
        else
        {
            currentOpponent = m_user;
        }

        if (currentOpponent == null || (currentOpponent != null && currentOpponent.GetCreatureGroup().IsAllDead()))
        {
            return false;
        }


        return true;
    }

    protected virtual void setTimeScale(float scale)
    {
        m_timeScale = scale;
    }

    /// <summary>
    /// The attack and respin buttons are toggled together, while a Respin buff in AddBuff disables
    /// only the respin button.
    /// </summary>
    public void EnableAttack(bool enable)
    {
        UIInGame ui = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        ui.GetBottomMenuView().EnableAttackButton(enable);
        ui.GetBottomMenuView().EnableRespinButton(enable);
    }

    public void EnableSpinStop(bool enable)
    {
        UIInGame ui = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
        ui.GetBottomMenuView().EnableSpinStop(enable);
    }

    /// <summary>
    /// Resolves the background id passed to the renderer. For the five listed play types it reads
    /// battle_background from that mode's table and subtracts 100, so a battle_background of 103
    /// gives 3. Any other play type uses the chapter number itself. The infinite table is keyed by
    /// stage alone, the others by chapter and then stage.
    /// </summary>
    public void SetDungeonBg()
    {
        int chapter, stage;
        DungeonManager.Instance.GetCurrentDungeonID(out chapter, out stage);

        // Chapter 1001 is remapped to 1 before it is used as a table key or as the fallback id.
        if (chapter == 1001) chapter = 1;

        if(DungeonManager.Instance.playType == PlayType.kBattleInfinite)
        {
            int bg = LogicDataManager.Instance.BattleInfiniteDataStorage.BattleInfiniteDataDict[stage].battle_background;
            chapter = bg - 100;
        }
        else if (DungeonManager.Instance.playType == PlayType.kNormalDungeon)
        {
            int tempChapter = LogicDataManager.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage].battle_background;
            chapter = tempChapter - 100;
        }
        else if (DungeonManager.Instance.playType == PlayType.kFieldRaid)
        {
            int tempChapter = LogicDataManager.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict[chapter].stageList[stage].battle_background;
            chapter = tempChapter - 100;
        }
        else if (DungeonManager.Instance.playType == PlayType.kWeek)
        {
            int tempChapter = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict[chapter].stageList[stage].battle_background;
            chapter = tempChapter - 100;
        }
        else if (DungeonManager.Instance.playType == PlayType.kGuildRaid)
        {
            int tempChapter = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[chapter].stageList[stage].battle_background;
            chapter = tempChapter - 100;
        }

        m_renderer.SetDungeonBg(chapter);
    }

    public void SetDungeonGreyBg(bool greyMode)
    {
        m_renderer.SetDungeonGreyBg(greyMode);
    }

    public void SetInfo()
    {
        m_dungeonInfo = DungeonManager.Instance.GetDungeonInfo();
    }

    /// <summary>
    /// Without DungeonInfo a single wave is assumed, so the run ends once m_wave reaches 1.
    /// Otherwise it ends when m_wave reaches the wave count: with 3 waves, indices 0–2 are playable
    /// and 3 ends.
    /// </summary>
    public bool IsEndWave()
    {
        if (m_dungeonInfo == null)
            return m_wave >= 1;

        if (m_wave >= m_dungeonInfo.waveList.Count)
            return true;

        return false;
    }

    public bool IsPvPEnd()
    {
        return m_wave >= 1;
    }

    /// <summary>
    /// Indexes waveList directly, so DungeonInfo must be set and IsEndWave must still be false, or
    /// this throws.
    /// </summary>
    public WaveInfo GetCurrentWave()
    {
        return m_dungeonInfo.waveList[m_wave];
    }

    /// <summary>
    /// Uses the same fallback of one wave as IsEndWave when DungeonInfo is null.
    /// </summary>
    public int GetTotalWaveCount()
    {
        return m_dungeonInfo == null ? 1 : m_dungeonInfo.waveList.Count;
    }

    /// <summary>
    /// Creates a MovePositionComponent for each enemy creature whose target is its current local
    /// position shifted by -3 on x, with y and z unchanged; the completion callback is empty. An
    /// enemy must be set.
    /// </summary>
    public void PlayMonsterStartAnimation()
    {
        List<Creature> monsterList = m_enemy.GetCreatureGroup().GetCreatures();
        foreach(Creature monsterCreature in monsterList)
        {
            new MovePositionComponent(
                monsterCreature.GetRenderer().GetTransform(),
                new Vector3(
                    monsterCreature.GetRenderer().GetTransform().localPosition.x - 3.0f,
                    monsterCreature.GetRenderer().GetTransform().localPosition.y,
                    monsterCreature.GetRenderer().GetTransform().localPosition.z
                ),
                Vector2.zero,
                1.0f,
                0.0f,
                false,
                true,
                () => { }
            );
        }
    }

    /// <summary>
    /// Sets each enemy creature's world x to 1.5 and keeps its world y and z.
    /// </summary>
    public void setMonsterStartPosition()
    {
        List<Creature> monsterList = m_enemy.GetCreatureGroup().GetCreatures();
        foreach (Creature monsterCreature in monsterList)
        {
            Vector3 temp = monsterCreature.GetRenderer().GetTransform().position;
            temp.x = 1.5f;
            monsterCreature.GetRenderer().GetTransform().position = temp;
        }
    }

    public TurnController GetTurnController()
    {
        return m_turnController;
    }

    /// <summary>
    /// Replaces the buff list and bonus dictionary and allows respin again, dropping every buff at
    /// once without undoing effects one by one.
    /// </summary>
    public void ClearBuff()
    {
        m_buffList = new List<Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>>();
        SlotAddProbDic = new Dictionary<SlotType, int>();
        CanUseRespin = true;
    }

    /// <summary>
    /// Ends early every still-running buff whose active flag equals _isActive by undoing its effect
    /// and setting its count to 0. Entries already at 0 or below are skipped, so an effect is not
    /// undone twice. Every entry is rebuilt because Tuple items are read-only.
    /// </summary>
    public void RemoveBuff(bool _isActive)
    {
        if (m_buffList == null || m_buffList.Count == 0) return;

        for (int i = 0; i < m_buffList.Count; i++)
        {
            Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>> temp = m_buffList[i];
            int count = temp.Item2.Item1;
            bool isActive = temp.Item2.Item2.Item1;
            if (count > 0 && isActive == _isActive)
            {
                count = 0;
                switch (temp.Item1)
                {
                    case DungeonBuffType.SlotProb:
                        SlotAddProbDic[temp.Item2.Item2.Item2.Item1] -= temp.Item2.Item2.Item2.Item2;
                        break;
                    case DungeonBuffType.Respin:
                        CanUseRespin = true;
                        break;
                }
            }
            m_buffList[i] = new Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>(temp.Item1, new Tuple<int, Tuple<bool, Tuple<SlotType, int>>>(count, temp.Item2.Item2));
        }
    }

    /// <summary>
    /// The effect is applied at once, and the buff is stored with its turn count for CheckBuff to
    /// count down. For example, SlotProb with turn 2 and value 5 on an unused slot type sets its
    /// bonus to 5, and after two CheckBuff calls it is back to 0.
    /// </summary>
    public void AddBuff(DungeonBuffType buffType, int turn, SlotType type, int value, bool isActive = false)
    {
        if (m_buffList == null)
        {
            m_buffList = new List<Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>>();
        }
        
        Tuple<bool, Tuple<SlotType, int>> buffValue = new Tuple<bool, Tuple<SlotType, int>>(isActive, new Tuple<SlotType, int>(type, value));
        Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>> newBuff = new Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>(buffType, new Tuple<int, Tuple<bool, Tuple<SlotType, int>>>(turn, buffValue));
        switch (buffType)
        {
            case DungeonBuffType.SlotProb:
                if (SlotAddProbDic.ContainsKey(type))
                {
                    SlotAddProbDic[type] += value;
                }
                else
                {
                    SlotAddProbDic.Add(type, value);
                }
                break;
            case DungeonBuffType.Respin:
                // Besides clearing the flag, this disables the respin button; the undo paths in
                // CheckBuff and RemoveBuff restore only the flag.
                UIInGame ui = (UIManager.Instance.GetUI(UIType.kInGame)) as UIInGame;
                ui.GetBottomMenuView().EnableRespinButton(false);
                CanUseRespin = false;
                break;
        }
        m_buffList.Add(newBuff);
    }

    /// <summary>
    /// Decrements every buff once per call and undoes a buff's effect on the call where its count
    /// lands exactly on 0. Counts keep dropping on later calls, so each effect is undone at most
    /// once here; a buff stored with a count of 0 or less never lands on 0 through this method.
    /// </summary>
    public void CheckBuff()
    {
        if (m_buffList == null)
        {
            m_buffList = new List<Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>>();
        }
        for (int i = 0; i < m_buffList.Count; i++)
        {
            Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>> temp = m_buffList[i];
            int count = temp.Item2.Item1;
            count--;
            if (count == 0)
            {
                switch(temp.Item1)
                {
                    case DungeonBuffType.SlotProb:
                        SlotAddProbDic[temp.Item2.Item2.Item2.Item1] -= temp.Item2.Item2.Item2.Item2;
                        break;
                    case DungeonBuffType.Respin:
                        CanUseRespin = true;
                        break;
                }
            }
            m_buffList[i] = new Tuple<DungeonBuffType, Tuple<int, Tuple<bool, Tuple<SlotType, int>>>>(temp.Item1, new Tuple<int, Tuple<bool, Tuple<SlotType, int>>>(count, temp.Item2.Item2));
        }
    }

    /// <summary>
    /// Returns false without DungeonInfo; otherwise checks whether the current wave's monsterList
    /// has key 9, which needs m_wave to be a valid wave index.
    /// </summary>
    public bool IsBoss()
    {
        if (m_dungeonInfo == null) return false;
        if (m_dungeonInfo.waveList[m_wave].monsterList.ContainsKey(9))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The spin counter is changed only through ResetSpinCount and AddSpinCount and starts at 0.
    /// </summary>
    public void ResetSpinCount()
    {
        m_spinCount = 0;
    }

    public int GetSpinCount()
    {
        return m_spinCount;
    }

    public void AddSpinCount()
    {
        m_spinCount++;
    }
}
