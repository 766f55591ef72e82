/*
 * Creature kinds numbered from kInvalid (0) to kMonsterPvPEnemy (6) in order.
 */
namespace WelriMex.Logic
{
	public enum CreatureType
	{
		kInvalid = 0,
		kCharacter,
		kMonster,
		kBossMonster,
		kMonsterCard,
		kMonsterPvP,
		kMonsterPvPEnemy,
	}
}
