namespace WelriMex.Logic
{
	/// <summary>
	/// VIP benefit_type ids, the keys of VipData.benefitData. The screens index that table directly
	/// with 1 (day-of-week dungeon), 3 (week dungeon), 12 (basic store refresh) and 15 (guild store
	/// refresh).
	/// </summary>
	public enum VipBenefitType
	{
		kInvalid = 0,
		kDayOfWeekDungeon = 1,
		kInfiniteDungeon = 2,
		kWeekDungeon = 3,
		kPvP = 4,
		kDungeonContinue = 5,
		kDungeonClearTicket = 6,
		kGoldBuyBonus = 7,
		kExpBonus = 8,
		kAttendanceBonus = 9,
		kBasicStoreUdpate = 12,
		kGuildStoreUpdate = 15,
	}
}
