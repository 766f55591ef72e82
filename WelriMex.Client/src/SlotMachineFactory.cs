/*
 * Creates slot machines by looking up the machine's data from info.slotMachineType, then
 * dispatching on the data's own slotMachineType through a table filled in the static constructor;
 * both kNormal and kPvP build a SlotMachineNormal.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using System.Collections.Generic;

public class SlotMachineFactory
{
    public delegate SlotMachine SlotMachineCreateDelegate(SlotMachineInfo sInfo);

    private static Dictionary<SlotMachineType, SlotMachineCreateDelegate> m_createFunc = new Dictionary<SlotMachineType, SlotMachineCreateDelegate>();

    static SlotMachineFactory()
    {
        m_createFunc[SlotMachineType.kNormal] = createNormalSlotMachine;
        m_createFunc[SlotMachineType.kPvP] = createNormalSlotMachine;
    }

    public static SlotMachine CreateSlotMachine(SlotMachineInfo sInfo)
    {
        SlotMachineData data = TMonoSingleton<LogicDataManager>.Instance.SlotMachineDataStorage.SlotMachineDataDict[sInfo.slotMachineType];

        // A type with no registered creator throws KeyNotFoundException.
        SlotMachine machine = m_createFunc[data.slotMachineType](sInfo);
        return machine;
    }

    private static SlotMachineNormal createNormalSlotMachine(SlotMachineInfo sInfo)
    {
        return new SlotMachineNormal(sInfo);
    }
}
