/*
 * Probability correction that holds a per-slot-type restriction table and reports apply order 1;
 * SpinModule.GenerateProb calls Apply on each correction it receives.
 */
using WelriMex.Logic;
using System.Collections.Generic;

public class SlotMaxRestriction : ISlotProbCorrection
{
    private Dictionary<SlotType, int> m_restriction;

    private SlotMaxRestriction()
    {

    }

    public SlotMaxRestriction(Dictionary<SlotType, int> restriction)
    {
        m_restriction = new Dictionary<SlotType, int>();
        m_restriction = restriction;
    }

    public int GetApplyOrder()
    {
        return 1;
    }

    public void Apply(Dictionary<SlotType, int> dlotProb)
    {
      
    }
}
