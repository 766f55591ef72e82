/*
 * Turns off attack input in the current dungeon when the state begins. Nothing in this processor
 * turns it back on, so another state has to do that.
 */
using PelbeLor.Library;

public class SlotMachinePlayerDisablePlayProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;

    #region getter, setter
 
    #endregion

    #region local method
    private SlotMachinePlayerDisablePlayProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerDisablePlayProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    #endregion

    #region interface
    public void Begin()
    {
        // GetCurrentDungeon must not be null here, because there is no check before the call.
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);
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
