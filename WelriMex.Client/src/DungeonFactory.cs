/*
 * Maps each DungeonType to a builder that constructs the matching Dungeon subclass and registers
 * five state processors on its state controller: intro, outro, play, on-turn and turn-finish. The
 * static constructor fills the table once, and CreateDungeon looks up and runs the builder for the
 * requested type.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public class DungeonFactory
{
    public delegate Dungeon DungeonCreateDelegate();

    /// <summary>
    /// Filled by the static constructor before any CreateDungeon call; only kNormal, kInfinite and
    /// kPvP have builders.
    /// </summary>
    private static Dictionary<WelriMex.Logic.DungeonType, DungeonCreateDelegate> m_createFunc;

    public DungeonFactory()
    {
        
    }

    static DungeonFactory()
    {
        m_createFunc = new Dictionary<WelriMex.Logic.DungeonType, DungeonCreateDelegate>();
        m_createFunc[WelriMex.Logic.DungeonType.kNormal]      = createNormalDungeon;
        m_createFunc[WelriMex.Logic.DungeonType.kInfinite]    = createInfiniteDungeon;
        m_createFunc[WelriMex.Logic.DungeonType.kPvP]         = createPvPDungeon;
    }
    /// <summary>
    /// Uses the Dictionary indexer, so a type with no registered builder throws
    /// KeyNotFoundException; each call returns a new dungeon.
    /// </summary>
    public static Dungeon CreateDungeon(WelriMex.Logic.DungeonType type)
    {
        Dungeon dungeon = m_createFunc[type]();
        return dungeon;
    }

    /// <summary>
    /// Normal and infinite dungeons get the same processor types, and each processor receives the
    /// dungeon it drives.
    /// </summary>
    private static DungeonNormal createNormalDungeon()
    {
        DungeonNormal normalDungeon = new DungeonNormal(WelriMex.Logic.DungeonType.kNormal);

        normalDungeon.GetStateController().AddState(DungeonState.kIntro, new DungeonIntroProcessor(normalDungeon));
        normalDungeon.GetStateController().AddState(DungeonState.kOutro, new DungeonOutroProcessor(normalDungeon));

        normalDungeon.GetStateController().AddState(DungeonState.kPlay, new DungeonTurnBasePlayProcessor(normalDungeon));
        normalDungeon.GetStateController().AddState(DungeonState.kOnTurn, new DungeonTurnBaseOnTurnProcessor(normalDungeon));
        normalDungeon.GetStateController().AddState(DungeonState.kTurnFinish, new DungeonTurnBaseTurnFinishProcessor(normalDungeon));

        return normalDungeon;
    }

    private static DungeonInfinite createInfiniteDungeon()
    {
        DungeonInfinite infiniteDungeon = new DungeonInfinite(WelriMex.Logic.DungeonType.kInfinite);

        infiniteDungeon.GetStateController().AddState(DungeonState.kIntro, new DungeonIntroProcessor(infiniteDungeon));
        infiniteDungeon.GetStateController().AddState(DungeonState.kOutro, new DungeonOutroProcessor(infiniteDungeon));

        infiniteDungeon.GetStateController().AddState(DungeonState.kPlay, new DungeonTurnBasePlayProcessor(infiniteDungeon));
        infiniteDungeon.GetStateController().AddState(DungeonState.kOnTurn, new DungeonTurnBaseOnTurnProcessor(infiniteDungeon));
        infiniteDungeon.GetStateController().AddState(DungeonState.kTurnFinish, new DungeonTurnBaseTurnFinishProcessor(infiniteDungeon));

        return infiniteDungeon;
    }

    /// <summary>
    /// PvP uses its own intro, play and turn-finish processors but shares the outro and on-turn
    /// processor types with the other dungeon types.
    /// </summary>
    private static DungeonPvP createPvPDungeon()
    {
        DungeonPvP pvpDungeon = new DungeonPvP(WelriMex.Logic.DungeonType.kPvP);

        pvpDungeon.GetStateController().AddState(DungeonState.kIntro, new PvPDungeonIntroProcessor(pvpDungeon));
        pvpDungeon.GetStateController().AddState(DungeonState.kOutro, new DungeonOutroProcessor(pvpDungeon));

        pvpDungeon.GetStateController().AddState(DungeonState.kPlay, new PvPDungeonTurnBasePlayProcessor(pvpDungeon));
        pvpDungeon.GetStateController().AddState(DungeonState.kOnTurn, new DungeonTurnBaseOnTurnProcessor(pvpDungeon));
        pvpDungeon.GetStateController().AddState(DungeonState.kTurnFinish, new PvPDungeonTurnBaseTurnFinishProcessor(pvpDungeon));

        return pvpDungeon;
    }
}
