/*
 * Currency kinds numbered 1 to 4 after kInvalid, with kRealCash set apart at 101.
 */
namespace WelriMex.Logic
{
	public enum CurrencyType
	{
		kInvalid = 0,
		kGold = 1,
		kCash = 2,
		kFriendPoint = 3,
		kGuildPoint = 4,
		kRealCash = 101,
	}
}
