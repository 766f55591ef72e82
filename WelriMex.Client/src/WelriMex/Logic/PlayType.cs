/*
 * Play modes with explicit values 1 to 7 after kInvalid at 0; kPvP here is 7, not DungeonType's 6.
 */
namespace WelriMex.Logic
{	
	public enum PlayType
	{
		kInvalid = 0,
		kNormalDungeon = 1,
		kBattleInfinite = 2,
		kDayOfWeek = 3,
		kFieldRaid = 4,
		kWeek = 5,
		kGuildRaid = 6,
		kPvP = 7,		// 2017. 01. 09
	}
}
