/*
 * Rotates turns among registered participants. NextTurn picks an owner, calls OnTurn and registers
 * with UpdateManager. Update then polls the owner each frame until IsTurnFinish, unregisters and
 * runs the optional callback. SortTurnPlayer orders participants by TurnOrder, and
 * SetFirstOwnerTurn resets the counter that picks the owner.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library;

public class TurnController : IDisposable, IUpdatable
{
    List<ITurnBase>     m_turnPlayer;

    int                 m_turn;
    Action              m_turnFinishCallback;

    ITurnBase           m_turnOwner;           

    bool                m_isDisposed;

    public TurnController()
    {
        m_turnPlayer        = new List<ITurnBase>();
        m_turn              = 0;
        m_turnOwner         = null;
        m_isDisposed        = false;
    }

    ~TurnController()
    {
        Dispose();   
    }

    /// <summary>
    /// Guarded by m_isDisposed, so a repeat call, such as the one from the finalizer after an
    /// explicit Dispose, does nothing.
    /// </summary>
    public void Dispose()
    {
        if(m_isDisposed)
        {
            return;
        }

        UpdateManager.Instance.RemoveUpdate(this);

        m_turnPlayer.Clear();

        m_isDisposed        = true;
    }



    public void AddTurnPlayer(ITurnBase turnPlayer)
    {
        m_turnPlayer.Add(turnPlayer);
    }

    public void RemoveTurnPlayer(ITurnBase turnPlayer)
    {
        m_turnPlayer.Remove(turnPlayer);
    }

    /// <summary>
    /// Sorts ascending by TurnOrder, so lower values come earlier in the list.
    /// </summary>
    public void SortTurnPlayer()
    {
        m_turnPlayer.Sort(delegate(ITurnBase x, ITurnBase y)
        {
            return x.TurnOrder() - y.TurnOrder();
        });
    }

    public void NextTurn(Action turnFinishCallback = null)
    {
        if(m_turnPlayer.Count == 0)
        {
            return;
        }

        m_turn++;

        // The index is (turn + 1) mod count. With 2 players after SetFirstOwnerTurn, the turn
        // becomes 1, and index 2 % 2 = 0 picks the first player.
        m_turnOwner = m_turnPlayer[(m_turn + 1) % m_turnPlayer.Count];

        m_turnOwner.OnTurn();

        m_turnFinishCallback = turnFinishCallback;

        UpdateManager.Instance.AddUpdate(this);
    }



    /// <summary>
    /// Moves the owner without calling OnTurn or registering for updates. Unlike NextTurn, it has
    /// no empty check, so at least one player must be registered.
    /// </summary>
    public void NextTurnSkip()
    {
        m_turn++;

        m_turnOwner = m_turnPlayer[(m_turn + 1) % m_turnPlayer.Count];
    }

    public void SetFirstOwnerTurn()
    {
        m_turn = 0;
    }

    public ITurnBase GetTurnOwner()
    {
        return m_turnOwner;
    }

    /// <summary>
    /// Polls only while registered. The owner is cleared and the controller unregisters before the
    /// callback runs, so the callback can safely start another NextTurn.
    /// </summary>
    public void Update(float dt)
    {
        if(GetTurnOwner().IsTurnFinish())
        {
            m_turnOwner = null;

            UpdateManager.Instance.RemoveUpdate(this);

            if(m_turnFinishCallback != null)
            {
                m_turnFinishCallback();
            }
        }

    }
}
