/*
 * Shared result for one round: wheels maps each wheel index to its slots, and payLines gains one
 * dictionary per spun wheel, in spin order.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public class SlotMachineSpinResult
{
    public Dictionary<int, WheelSpinResult> wheels;
    public List<Dictionary<int, List<PayLineInfo>>> payLines;

    public Dictionary<SlotType, int> slotCount;

    public SlotMachineSpinResult()
    {
        wheels   = new Dictionary<int, WheelSpinResult>();
        payLines = new List<Dictionary<int, List<PayLineInfo>>>();
    }
}
