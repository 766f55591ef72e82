/*
 * Dungeon helper sources numbered from kInvalid (0) to kBot (4) in order.
 */
namespace WelriMex.Logic
{
	public enum DungeonHelperType
	{
		kInvalid = 0,
		kFriend,
		kRecommend,
		kGuild,
		kBot,
	}
}
