using WelriMex.Logic;

/// <summary>
/// Keeps each added player in a TurnController so turns alternate between the user and the enemy.
/// </summary>
public abstract class DungeonTurnBase : Dungeon
{
    #region Functions.
    public DungeonTurnBase(DungeonType type)
        : base(type) {
        m_turnController = new TurnController();
    } // end constructor

    public override void Dispose()
    {
        if (m_isDisposed)
        {
            return;
        }

        base.Dispose();
        m_turnController.Dispose();

        m_isDisposed = true;
    } // end Dispose

    public override void AddPlayer(Player player) {
        base.AddPlayer(player);

        // 적, 나의 턴 관리를 위한 작업.
        m_turnController.AddTurnPlayer(player);
    } // end AddPlayer

    /// <summary>
    /// The enemy is taken out of the turn list before the base handling, so no turn is handed to a
    /// defeated enemy.
    /// </summary>
    public override void DefeatEnemy() {
        // 적이 죽었으니, 턴 목록에서 삭제해준다.
        m_turnController.RemoveTurnPlayer(m_enemy);
        base.DefeatEnemy();
    }
	#endregion
} // end class
