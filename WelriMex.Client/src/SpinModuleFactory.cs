/*
 * Creates spin modules from a type-to-creator table filled in the static constructor. Only kNormal
 * is registered, and it builds a SpinModuleNormal from the probability id.
 */
using WelriMex.Logic;
using System.Collections.Generic;

public class SpinModuleFactory
{
    public delegate SpinModule SpinModuleCreateDelegate(int slotProbId);

    // SpinModule
    private static Dictionary<SpinModuleType, SpinModuleCreateDelegate> m_createFunc = new Dictionary<SpinModuleType, SpinModuleCreateDelegate>();

    static SpinModuleFactory()
    {
        m_createFunc[SpinModuleType.kNormal] = createNormalSpinModule;
    }

    public static SpinModule CreateSpinModule(SpinModuleType spinModuleType, int slotProbId)
    {
        // An unregistered type throws KeyNotFoundException.
        SpinModule module = m_createFunc[spinModuleType](slotProbId);
        return module;
    }

    private static SpinModuleNormal createNormalSpinModule(int slotProbId)
    {
        return new SpinModuleNormal(slotProbId);
    }
}
