namespace WelriMex.Logic
{
	/// <summary>
	/// The hundreds digit picks the dungeon family. Story splits into 101 normal and 102 hard, and
	/// other families use the round value.
	/// </summary>
	public enum GlobalDropDungeonType
	{
		kInvalid = 0,
		kStoryNormal = 101,				// 스토리 일반
		kStoryHard = 102,				// 스토리 하드

		kInfinite = 200,				// 인피니트

		kFieldRaid = 300,				// 필드 레이드

		kGuildRaid = 400,				// 길드 레이드

		kWeek = 500,					// 주간 던전

		kDayOfWeek = 600,				// 요일 던전
	}
}
