/*
 * Normal wheel that draws each slot independently from its spin module, using the same corrections
 * and additions for every slot, then keeps the result as SpinResult.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public class WheelNormal : Wheel
{
    protected WheelNormal() : base()
    {

    }

    public WheelNormal(WheelData data) : base(data)
    {

    }

    public override WheelSpinResult Spin(List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        return spin(m_spinModule, probCorrectionList, addProb);
    }

    private WheelSpinResult spin(SpinModule module, List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        WheelSpinResult result = new WheelSpinResult();

        for (int i = 0; i < m_numberOfSlots; ++i)
        {
            result.slots[i] = module.Spin(probCorrectionList, addProb);
        }

        // Stored before returning so later wheels' probability corrections can read it.
        SpinResult = result;

        return result;
    }
}
