using System;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// One side of a battle: the group of its creatures, a turn in the dungeon's turn order and a
/// state controller for that turn. A plain Player is the dungeon's monster side.
/// </summary>
public class Player : ITurnBase, IDisposable
{
    protected PlayerInfo m_info;
    protected PlayerType m_type;
    protected CreatureGroup m_creatureGroup;
    protected TStateController<PlayerState> m_stateController;
    protected bool m_isDisposed;

    public Player(PlayerInfo info, PlayerType type = PlayerType.kDummy)
    {
        m_info = info;
        m_type = type;
        m_creatureGroup = new CreatureGroup(this);
        m_stateController = new TStateController<PlayerState>();
        m_stateController.AddState(PlayerState.kIdle, new PlayerIdleProcessor(this));
        if (type == PlayerType.kDummy || type == PlayerType.kBoss)
        {
            m_stateController.AddState(PlayerState.kTurnFinish, new MonsterTurnFinishProcessor());
        }
    }

    public PlayerInfo GetPlayerInfo()
    {
        return m_info;
    }

    public CreatureGroup GetCreatureGroup()
    {
        return m_creatureGroup;
    }

    public IStateProcessor ChangeState(PlayerState state, bool isForce = false)
    {
        return m_stateController.ChangeState(state, isForce);
    }

    public PlayerState GetState()
    {
        return m_stateController.CurrentState;
    }

    public virtual PlayerType GetPlayerType()
    {
        return m_type;
    }

    /// <summary>
    /// The user's side plays first, its opponent second.
    /// </summary>
    public virtual int TurnOrder()
    {
        return 2;
    }

    /// <summary>
    /// The monster side's turn: every living monster takes its turn check in the renderer queue,
    /// and the queue ends the turn with kTurnFinish once they are all done.
    /// </summary>
    public virtual void OnTurn()
    {
        ChangeState(PlayerState.kTurnOn, false);
        foreach (Creature creature in m_creatureGroup.GetCreatures())
        {
            if (creature.IsDie() == false)
            {
                TMonoSingleton<RendererManager>.Instance.AddRenderer(new CreatureRendererInfo(RendererType.Monster, 1, creature));
            }
        }
        TMonoSingleton<RendererManager>.Instance.Play(false);
    }

    public virtual bool IsTurnFinish()
    {
        return GetState() == PlayerState.kTurnFinish;
    }

    /// <summary>
    /// After the monsters' turn the dungeon finishes its turn, half a second later.
    /// </summary>
    class MonsterTurnFinishProcessor : IStateProcessor
    {
        UpdateTimer m_timer = new UpdateTimer();

        public void Begin()
        {
            m_timer.Start(0.5f, () =>
            {
                if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
                {
                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ChangeState(DungeonState.kTurnFinish);
                }
            });
        }

        public void Update(float dt)
        {
        }

        public void End()
        {
        }

        public bool IsInterruptable()
        {
            return true;
        }

        public void Pause(float time)
        {
        }
    }

    public virtual void Dispose()
    {
        if (m_isDisposed)
        {
            return;
        }

        foreach (Creature creature in m_creatureGroup.GetCreatures())
        {
            creature.Dispose();
        }
        m_stateController.Dispose();

        m_isDisposed = true;
    }
}
