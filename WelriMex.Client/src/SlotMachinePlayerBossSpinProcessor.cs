/*
 * Starts a boss spin: it sets the dungeon time scale to 1, spins the parent's slot machine and
 * sets its creatures to idle. All of this happens in Begin.
 */
using PelbeLor.Library;

public class SlotMachinePlayerBossSpinProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;

	#region getter, setter

    #endregion

	#region local method
    private SlotMachinePlayerBossSpinProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerBossSpinProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().TimeScale = 1;
        // The spin comes before the creatures are set idle, in one call each.
        m_parent.SlotMachine.Spin();
		m_parent.GetCreatureGroup ().ChangeState (CreatureState.kIdle, false);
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

	#endregion
}
