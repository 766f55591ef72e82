using WelriMex.Logic;

/// <summary>
/// Builds the creature a CreatureInfo describes, with its renderer.
/// </summary>
public class CreatureFactory
{
    public static Creature CreateCreature(CreatureInfo info)
    {
        switch (info.type)
        {
            case CreatureType.kCharacter:
                return new Character(new CharacterRenderer(info.id), info);

            case CreatureType.kMonster:
            case CreatureType.kBossMonster:
                {
                    Monster monster = new Monster(new MonsterRenderer(info.id), info);
                    monster.InitializePattern();
                    return monster;
                }

            default:
                // Cards, on the board or in PvP, use their card model.
                return new Monster(new MonsterRenderer(info.id, true), info);
        }
    }
}
