/*
 * Dungeon play states, dungeon types and dungeon restriction kinds, each with kInvalid as 0 and
 * explicit numbers after it.
 */
namespace WelriMex.Logic
{
	// 던전상태
	public enum DungeonState
	{
		kInvalid = 0,
		kPlaying = 1,	// 진행중
		kCleared = 2,	// 클리어 완료.
		kFailed = 3,	// 실패
	}

	public enum DungeonType
	{
		kInvalid = 0,
		kNormal = 1,
		kInfinite = 2,
		kDay = 3,
		kFieldRaid = 4,
		kGuildRaid = 5,
		kPvP = 6,
	}

	public enum DungeonRestrictionType
	{
		kInvalid = 0,
		kSymbol = 1,
		kGrade = 2,
	}
}
