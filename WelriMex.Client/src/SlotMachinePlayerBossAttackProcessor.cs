/*
 * Runs the boss attack turn. Begin sets the dungeon time scale to 1 and starts a 5 second timer,
 * and when the timer fires the creatures go idle and the player moves to kTurnFinish.
 */
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerBossAttackProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;
	private Player m_enemy;
    private UpdateTimer m_timer;
	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerBossAttackProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerBossAttackProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;

        // The timer is made once here and restarted on each Begin.
        m_timer = new UpdateTimer();
	}
	#endregion

	#region interface
	public void Begin()
	{
        // The time scale is set to 1 so the boss attack plays at normal speed.
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().TimeScale = 1;
		m_timer.Start (5.0f, onFinishTime);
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

    private void onFinishTime() 
    { 
        // The creatures go to idle before the player state changes, so the turn ends with them at
        // rest.
        m_parent.GetCreatureGroup().ChangeState(CreatureState.kIdle, true);
        m_parent.ChangeState(PlayerState.kTurnFinish, false);
    }
    public void Pause(float time)
    { 

    }
	#endregion
}
