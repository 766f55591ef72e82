using System.Collections.Generic;
using WelriMex.Logic;

/// <summary>
/// Symbols one wheel stopped on, keyed by slot index from 0 (top) down.
/// </summary>
public class WheelSpinResult
{
    public Dictionary<int, SlotType> slots = new Dictionary<int, SlotType>();
}
