using WelriMex.Logic;

/// <summary>
/// Builds the player for a side: the user and the PvP sides play a slot machine, a dungeon's
/// monsters are a plain Player placed on batch set 1.
/// </summary>
public class PlayerFactory
{
    public static Player CreatePlayer(PlayerType type, PlayerInfo info)
    {
        switch (type)
        {
            case PlayerType.kSlotMachine:
            case PlayerType.kPvPUser:
            case PlayerType.kPvPEnemy:
                return new SlotMachinePlayer(info, type);
        }

        Player player = new Player(info, type);
        player.GetCreatureGroup().AddCreature(info.creatureInfos);
        player.GetCreatureGroup().SetCreatureBatchs(1);
        return player;
    }
}
