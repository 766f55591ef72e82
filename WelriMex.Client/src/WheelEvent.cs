/*
 * Event wheel whose spin draws a single slot type from its module and puts it in every slot, so
 * all m_numberOfSlots positions match.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public class WheelEvent : Wheel
{
    protected WheelEvent() : base()
    {
       
    }

    public WheelEvent(WheelData data) : base(data)
    {

    }

    /// <summary>
    /// The result is returned without being stored in SpinResult.
    /// </summary>
    public override WheelSpinResult Spin(List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        return spin(m_spinModule, probCorrectionList, addProb);
    }

    private WheelSpinResult spin(SpinModule module, List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        WheelSpinResult result = new WheelSpinResult();
        SlotType slotType = module.Spin(probCorrectionList, addProb);

        for (int i = 0; i < m_numberOfSlots; ++i)
        {
            result.slots[i] = slotType;
        }

        return result;
    }
}
