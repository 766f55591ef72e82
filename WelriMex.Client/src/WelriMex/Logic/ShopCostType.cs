namespace WelriMex.Logic
{
	/// <summary>
	/// Cost and reward codes as CommonDCUILogic.GetCurrencySprite reads them: the RewardType numbers
	/// (package targets, mail rewards), with real money at CurrencyType.kRealCash's 101.
	/// </summary>
	public enum ShopCostType
	{
		kInvalid = 0,
		kExp = 1,
		kGold = 2,
		kCash = 3,
		kStamina = 4,
		kFriendPoint = 6,
		kRealCash = 101,
	}
}
