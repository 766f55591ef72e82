/*
 * Pairs a monster card with a user name, uid and dungeon helper type.
 */
using UnityEngine;
using WelriMex.Logic;

public struct FriendMonsterCard
{
    public ClientMonsterCard monsterCard;
    public string userName;
    public ulong uid;
    public DungeonHelperType dungeonHelperType;
}
