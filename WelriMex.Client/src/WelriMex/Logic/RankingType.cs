namespace WelriMex.Logic
{
	/// <summary>
	/// Ranking kinds are numbered 1 to 4.
	/// </summary>
	public enum RankingType
	{
		kInvalid = 0,
		kBattleInfinite = 1,			// 배틀 인피니트
		kGuildWeekly = 2,				// 길드(주간)
		kGuildAll = 3,					// 길드(전체)
		kPVP = 4,						// PVP
	};
}
