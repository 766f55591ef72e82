/*
 * Equipment stat kinds and equipment slots; stats start at kAttack (1) after kNone, slots at
 * kWeapon (1) after kInvalid.
 */
namespace WelriMex.Logic
{
    public enum EquipStatType
    {
        kNone = 0,

        kAttack = 1,
        kDefence,
        kCritical,
        kDefenceBreak,
        kMaxHp,
        kLifeRegen,
    }

    public enum EquipSlotType
    {
        kInvalid = 0,
        kWeapon,
        kArmor,
        kAccessory,
    }
}
