using WelriMex.Logic;

/// <summary>
/// Builds the player for a side: the user plays a slot machine, the PvP sides are PvP slot machine
/// players, a dungeon's monsters are a plain Player placed on batch set 1.
/// </summary>
public class PlayerFactory
{
    public static Player CreatePlayer(PlayerType type, PlayerInfo info)
    {
        switch (type)
        {
            case PlayerType.kSlotMachine:
                return new SlotMachinePlayer(info, type);
            case PlayerType.kPvPUser:
            case PlayerType.kPvPEnemy:
                return new PvPSlotMachinePlayer(info, type);
        }

        Player player = new Player(info, type);
        player.GetCreatureGroup().AddCreature(info.creatureInfos);
        player.GetCreatureGroup().SetCreatureBatchs(1);
        return player;
    }
}
