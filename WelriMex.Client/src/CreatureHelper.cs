using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Works out creature stats and the creature infos of a wave.
/// </summary>
public class CreatureHelper
{
    /// <summary>
    /// Slot key 9 of a wave holds its boss.
    /// </summary>
    public static CreatureInfo GenerateMonsterInfo(int pos, MonsterInfo monsterInfo, bool isBoss)
    {
        CreatureInfo info = new CreatureInfo();
        info.type = isBoss ? CreatureType.kBossMonster : CreatureType.kMonster;
        info.id = monsterInfo.dataId;
        info.pos = pos;
        info.level = 1;
        info.monsterInfo = monsterInfo;
        return info;
    }

    /// <summary>
    /// A card creature takes its card's stats, scaled in PvP by the attack or defence side's
    /// percentages; the character takes the sum of the deck it leads (the friend card too, outside
    /// PvP); a wave monster takes its wave info and its monster type.
    /// </summary>
    public static CreatureStat CalCulateCreatureStat(CreatureInfo info)
    {
        CreatureStat stat = new CreatureStat();
        stat.level = info.level;
        stat.exp = info.exp;

        if (info.monsterCard != null)
        {
            addCardStat(stat, info.monsterCard);
            stat.type = info.monsterCard.Data.symbol;

            GlobalValueData values = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
            if (info.type == CreatureType.kMonsterPvP)
            {
                scale(stat, values.pvp_atk_monstercard_status_attack, values.pvp_atk_monstercard_status_defense, values.pvp_atk_monstercard_status_hp);
            }
            else if (info.type == CreatureType.kMonsterPvPEnemy)
            {
                scale(stat, values.pvp_def_monstercard_status_attack, values.pvp_def_monstercard_status_defense, values.pvp_def_monstercard_status_hp);
            }
        }
        else if (info.type == CreatureType.kCharacter)
        {
            UserMonsterCardBag bag = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag;
            List<ClientMonsterCard> cards = bag.GetCurrentDeckCards();
            if (bag.FriendMonsterCard != null && TMonoSingleton<DungeonManager>.Instance.playType != PlayType.kPvP)
            {
                cards.Add(bag.FriendMonsterCard);
            }
            foreach (ClientMonsterCard card in cards)
            {
                if (card != null)
                {
                    addCardStat(stat, card);
                }
            }
        }
        else if (info.monsterInfo != null)
        {
            stat.life = info.monsterInfo.life;
            stat.def = info.monsterInfo.defence;
            stat.atk = info.monsterInfo.atk;
            stat.type = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[info.id].monster_type;
        }

        return stat;
    }

    static void addCardStat(CreatureStat stat, ClientMonsterCard card)
    {
        stat.life += card.Health;
        stat.atk += card.Attack;
        stat.def += card.Defence;
        stat.dodge += card.GetEquipmentDodgeStat();
        stat.lifeRegen += card.LifeRegenPerTurn;
        stat.hpDrain += card.GetEquipmentDrainStat();
    }

    /// <summary>
    /// Percentages of the card's stats; 0 leaves a stat as it is.
    /// </summary>
    static void scale(CreatureStat stat, int attack, int defence, int life)
    {
        if (attack > 0) stat.atk *= attack * 0.01f;
        if (defence > 0) stat.def *= defence * 0.01f;
        if (life > 0) stat.life *= life * 0.01f;
    }
}
