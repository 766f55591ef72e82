/*
 * Base wheel built from wheel data. It gets a SpinModuleNormal for the data's probability id along
 * with the slot count, and subclasses fill a WheelSpinResult with that many slots per spin.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public abstract class Wheel
{
    protected SlotMachine       m_parent;
    protected SpinModule        m_spinModule;
    protected WheelInfo         m_info;
    protected WheelData         m_data;
    protected int               m_numberOfSlots;

    protected Wheel()
    {

    }

    public Wheel(WheelData data)
    {
        m_data            = data;
        m_spinModule      = new SpinModuleNormal(m_data.slotProbId);
        m_numberOfSlots   = m_data.numberOfSlots;
    }

    /// <summary>
    /// Written by subclasses; SlotMachineNormal reads it for earlier wheels when adjusting
    /// probabilities.
    /// </summary>
    public WheelSpinResult SpinResult { get; protected set; }

    /// <summary>
    /// Replaces the module created by the constructor.
    /// </summary>
    public void SetSpinModule(SpinModule module)
    {
        m_spinModule = module;
    }

    public abstract WheelSpinResult Spin(List<ISlotProbCorrection> probCorrectionList = null, Dictionary<SlotType, int> addProb = null);
}
