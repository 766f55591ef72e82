/*
 * Creates wheels by id. The wheel data is looked up, then its wheelType selects a creator from a
 * static table: kNormal gives WheelNormal and kEvent gives WheelEvent.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;

public class WheelFactory
{
    public delegate Wheel WheelCreateDelegate(WheelData data);

    // Wheel
    private static Dictionary<WheelType, WheelCreateDelegate> m_createFunc = new Dictionary<WheelType, WheelCreateDelegate>();

    static WheelFactory()
    {
        m_createFunc[WheelType.kNormal] = createNormalWheel;
        m_createFunc[WheelType.kEvent] = createEventWheel;
    }

    public static Wheel CreateWheel(int wheelId)
    {
        // A missing id or an unregistered wheel type throws KeyNotFoundException.
        WheelData data = TMonoSingleton<LogicDataManager>.Instance.WheelDataStorage.WheelDataDict[wheelId];
        Wheel wheel = m_createFunc[data.wheelType](data);
        return wheel;
    }

    private static WheelNormal createNormalWheel(WheelData data)
    {
        return new WheelNormal(data);
    }

    private static WheelEvent createEventWheel(WheelData data)
    {
        return new WheelEvent(data);
    }
}
