/*
 * Base for slot pickers. The constructor loads a probability table by id, and GenerateProb
 * combines it with per-spin additions and correction objects into the weights a subclass then
 * draws from.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;

public abstract class SpinModule
{
    private int            m_wheelSpinProbId;
    private SlotProbData   m_data;

    protected SpinModule()
    {
    }

    public SpinModule(int spinProbId)
    {
        m_data = TMonoSingleton<LogicDataManager>.Instance.SlotProbDataStorage.SlotProbDataDict[spinProbId];
    }

    protected Dictionary<SlotType, int> GenerateProb(List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb)
    {
        // Starts from a copy, so the loaded table is not changed across spins.
        Dictionary<SlotType, int> generatedProb = new Dictionary<SlotType, int>(m_data.prob);

        // additional prob per dungeon
        {
            if (addProb != null)
            {
                foreach (KeyValuePair<SlotType, int> corrctionInfo in addProb)
                {
                    // Additions only adjust types already in the base table and are clamped at 0.
                    // For example, a base weight of 30 with −100 becomes 0, while a type absent
                    // from the base table is ignored.
                    if (generatedProb.ContainsKey(corrctionInfo.Key))
                    {
                        generatedProb[corrctionInfo.Key] += corrctionInfo.Value;

                        if (generatedProb[corrctionInfo.Key] < 0)
                        {
                            generatedProb[corrctionInfo.Key] = 0;
                        }
                    }
                }
            }
        }

        if (probCorrectionList != null)
        {
            // Corrections run in list order, each modifying the same dictionary.
            foreach (ISlotProbCorrection iter in probCorrectionList)
            {
                iter.Apply(generatedProb);
            }
        } // end if

        return generatedProb;
    }

    public abstract SlotType         Spin(List<ISlotProbCorrection> probCorrectionList, Dictionary<SlotType, int> addProb);
    public abstract SpinModuleType   GetSpinModuleType();
}
