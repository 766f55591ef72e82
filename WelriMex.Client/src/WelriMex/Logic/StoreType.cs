namespace WelriMex.Logic
{
	/// <summary>
	/// Store categories sent as StoreDataRequest.storeType; each holds the stores of its StoreIDType ids.
	/// </summary>
	public enum StoreType
	{
		kInvalid = 0,
		kCurrency = 1,
		kBlackMarket = 2,
		kSocial = 3,
		kGuild = 4,
		kPackage = 5,
	}

	public static class StoreLogic
	{
		/// <summary>
		/// Rows of GlobalValueData.blackmarketAddPrice: 1 holds the gold slot prices, 2 the cash ones.
		/// </summary>
		public enum SlotType
		{
			Gold = 1,
			Cash = 2,
		}
	}

	/// <summary>
	/// StorePackageInfo.buyType: how often a package may be bought.
	/// </summary>
	public enum StorePackageBuyType
	{
		kInvalid = 0,
		kOnceAtTime = 1,
		kCountLimitAccount = 2,
		kCountLimitMonthly = 3,
		kCountLimitWeekly = 4,
		kCountLimitDaily = 5,
		kCountLimitTime = 6,
		kInfinite = 7,
	}
}
