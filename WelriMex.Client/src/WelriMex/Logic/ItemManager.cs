/*
 * Item craft kinds at 101 and 102, and item use kinds numbered from 0.
 */
namespace WelriMex.Logic
{
	public enum ItemCraftType
	{
		kInvalid = 0,
		kUpgradeGrade = 101,
		kCraft = 102,
	}

	public enum ItemUseType
	{
		kInvalid = 0,
		kEquipment,
		kConsumable,
		kMaterial,
		kMonsterCard,
	}
}
