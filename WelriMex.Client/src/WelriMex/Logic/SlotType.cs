namespace WelriMex.Logic
{
	/// <summary>
	/// Board symbols. The weapons are 1 to 4 like a card's symbol, wild follows them, and the two
	/// scatters are 111 and 112 (slot tables, story data and SlotRenderer's 113 animation slots
	/// use these numbers). kScatter is the generic scatter SlotRenderer shows as a random icon.
	/// </summary>
	public enum SlotType
	{
		kInvalid = 0,
		kHammer = 1,				// 해머
		kSword = 2,					// 소드
		kBow = 3,					// 보우
		kWand = 4,					// 완드
		kWild = 5,					// 와일드
		kScatter = 110,
		kScatterLuck = 111,			// 럭키
		kScatterDeath = 112,		// 데스
	}

	/// <summary>
	/// Kind of a slot machine data row; also the key UserManager uses for the machine it builds.
	/// </summary>
	public enum SlotMachineType
	{
		kInvalid = 0,
		kNormal,
		kFever,
		kPvP,
	}

	public enum SpinModuleType
	{
		kInvalid = 0,
		kNormal,
	}

	public enum WheelType
	{
		kInvalid = 0,
		kNormal,
		kEvent,
	}

	/// <summary>
	/// Weapon symbols, numbered as their SlotType and a card's symbol.
	/// </summary>
	public enum WeaponType
	{
		kInvalid = 0,
		kHammer = 1,
		kSword = 2,
		kBow = 3,
		kWand = 4,
	}

	/// <summary>
	/// Pay line kinds kept in PayLineInfo.comboType beside the symbols: CrossCombo is a SlotType
	/// value no symbol has (SlotType's own values are iterated as the board's symbols).
	/// </summary>
	public static class PayLineComboType
	{
		public const SlotType CrossCombo = (SlotType)(-1);
	}
}
