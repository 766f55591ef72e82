/*
 * Passes straight on from the boss first-judge state. Begin at once changes the parent player to
 * kBossAttack and does no judging of its own.
 */
using PelbeLor.Library;

public class SlotMachinePlayerBossFirstJudgeProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;

	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerBossFirstJudgeProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerBossFirstJudgeProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{
        // The second argument is false here, as it is in the other non-forced state changes in
        // these processors.
        m_parent.ChangeState(PlayerState.kBossAttack, false);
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
