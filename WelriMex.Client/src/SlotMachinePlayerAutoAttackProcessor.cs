/*
 * A state processor for auto attack whose interface methods do nothing; it only keeps its parent
 * player and reports that it can be interrupted.
 */
using PelbeLor.Library;

public class SlotMachinePlayerAutoAttackProcessor : IStateProcessor
{
    protected SlotMachinePlayer m_parent;

    #region getter, setter
 
    #endregion

    #region local method
    /// <summary>
    /// The private constructor makes callers pass a parent player.
    /// </summary>
    private SlotMachinePlayerAutoAttackProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerAutoAttackProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    #endregion

    #region interface
    public void Begin()
    { 
     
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
