/*
 * Turn-based dungeon type that adds nothing to its base except a Dispose that returns early once
 * it has run.
 */
using WelriMex.Logic;

public class DungeonNormal : DungeonTurnBase
{
    public DungeonNormal(DungeonType type)
        : base(type) {
    }

    public override void Dispose() {
        if (m_isDisposed) {
            return;
        }

        base.Dispose();

        m_isDisposed = true;
    }
} // end class
