/*
 * Serializable identifiers for one slot machine; slotMachineType selects its data entry.
 */
using System;

[Serializable]
public class SlotMachineInfo
{
    public int instanceId;
    public int slotMachineId;
    public int slotMachineLevel;
    public int slotMachineType;


}
