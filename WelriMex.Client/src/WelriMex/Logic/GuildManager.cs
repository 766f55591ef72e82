namespace WelriMex.Logic
{
	/// <summary>
	/// Roles run from 1 (kAdmin) to 3 (kMember) by position.
	/// </summary>
	public enum GuildMemberType
	{
		kInvalid = 0,
		kAdmin,						// 길드장
		kSubAdmin,					// 부길드장(운영진)
		kMember,					// 일반 멤버
	}

	/// <summary>
	/// A guild notice written by a member shows its text as it is (1).
	/// </summary>
	public enum GuildNoticeType
	{
		kInvalid = 0,
		kGuild = 1,
	}

	public enum GuildRankingType
	{
		kInvalid = 0,
		kWeekly,
		kAlltime,
	}
}
