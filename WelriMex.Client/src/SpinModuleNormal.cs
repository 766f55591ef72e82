/*
 * Draws one slot type per call by passing the weights from GenerateProb to the FormulaManager's
 * CalculateSlot.
 */
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;

public class SpinModuleNormal : SpinModule
{
    protected SpinModuleNormal() : base()
    {

    }

    public SpinModuleNormal(int spinProbId) : base(spinProbId)
    {

    }

    public override SlotType Spin(List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        SlotType slotType = TMonoSingleton<FormulaManager>.Instance.CalculateSlot(GenerateProb(probCorrectionList, addProb));

        return slotType;
    }

    public override SpinModuleType GetSpinModuleType()
    {
        // Reports kNormal, the type SpinModuleFactory maps to this class.
        return SpinModuleType.kNormal;
    }
}
