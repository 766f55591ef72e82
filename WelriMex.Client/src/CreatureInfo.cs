using WelriMex.Logic;

/// <summary>
/// What a creature is built from: its kind, data id and level, the owned card it stands for (user
/// and PvP creatures) or the wave's monster info (dungeon monsters), and its place in the group.
/// </summary>
public class CreatureInfo
{
    public CreatureType type;
    public ulong instanceId;
    public int id;
    public int level;
    public int exp;
    public int pos;
    public ClientMonsterCard monsterCard;
    public MonsterInfo monsterInfo;
}
