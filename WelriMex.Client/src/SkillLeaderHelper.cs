/*
 * Applies one leader skill to the current run. ApplyLeaderSkill uses the skill's target type to
 * pick cards from the user's current deck, sometimes with the friend card, and passes them to
 * monsterCardBuff, which applies the skill's option to each card. Probability target types skip
 * cards and add a slot-probability buff to the current dungeon. The death target type sends the
 * dungeon user's first creature to characterBuff. A current dungeon with a user whose creature
 * group is not empty must exist before the call, and the reduce-cool-time option also needs the
 * in-game UI.
 */
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class SkillLeaderHelper
{
    /// <summary>
    /// leaderMonster is read only by the three "lower than leader" cases and must be supplied for
    /// them. Every other case ignores it.
    /// </summary>
    public static void ApplyLeaderSkill(SkillLeader skillLeader, ClientMonsterCard leaderMonster = null)
    {
        // A null skill does nothing.
        if (skillLeader == null)
        {
            return;
        }

        // Starts empty. Single-type cases and kAllType replace it with a looked-up list, while
        // combined, grade, equipment and comparison cases append to it.
        List<ClientMonsterCard> targetCards = new List<ClientMonsterCard>();
        // Deck cards plus the friend card, if there is one. Only the three leader-comparison cases
        // below filter this list.
        List<ClientMonsterCard> cardsInCurrentDeck = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
        {
            cardsInCurrentDeck.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
        }

        switch (skillLeader.targetType)
        {
            // These cases and kAllType take cards straight from UserMonsterCardBag and do not add
            // FriendMonsterCard here. The fist case selects kHammer slot cards.
            case SkillLeaderTargetType.kAllFistType:
                targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer);
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kAllSwordType:
                targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword);
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kAllBowType:
                targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow);
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kAllMagicType:
                targetCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand);
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kAllType:
                targetCards = TMonoSingleton <UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
                monsterCardBuff(skillLeader, targetCards);
                break;
            // Probability cases change no card. Each adds a dungeon SlotProb buff for one slot
            // type, with -1 as the second argument and the skill's unscaled value.
            case SkillLeaderTargetType.kHammerProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kHammer, skillLeader.value);
                break;
            case SkillLeaderTargetType.kSwordProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kSword, skillLeader.value);
                break;
            case SkillLeaderTargetType.kBowProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kBow, skillLeader.value);
                break;
            case SkillLeaderTargetType.kWandProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kWand, skillLeader.value);
                break;
            case SkillLeaderTargetType.kWildProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kWild, skillLeader.value);
                break;
            case SkillLeaderTargetType.kLuckyProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kScatterLuck, skillLeader.value);
                break;
            case SkillLeaderTargetType.kDeathProb:
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddBuff(Dungeon.DungeonBuffType.SlotProb, -1, SlotType.kScatterDeath, skillLeader.value);
                break;
            // Combined cases append one lookup per slot type in order. A card returned by two
            // lookups would get the buff once for each list it appears in.
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Bow:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Bow:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Bow_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword_Bow:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Sword_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Hammer_Bow_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kHammer));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardSymbol_Sword_Bow_Wand:
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kSword));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kBow));
                targetCards.AddRange(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCardListOnCurrentDeck(SlotType.kWand));
                monsterCardBuff(skillLeader, targetCards);
                break;
            // Passes a count of 1 and the user's first creature cast to Character. A creature that
            // is not a Character arrives as null.
            case SkillLeaderTargetType.kCharacterDeath_1:
                characterBuff(skillLeader, 1, TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character);
                break;
            // Grade cases match the grade exactly. For example, grade 3 selects only deck or
            // friend cards whose Grade is 3, not grade 4 or higher.
            case SkillLeaderTargetType.kMonsterCardGrade_1:
                targetCards.AddRange(findMonsterCardGradeAt(1));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_2:
                targetCards.AddRange(findMonsterCardGradeAt(2));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_3:
                targetCards.AddRange(findMonsterCardGradeAt(3));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_4:
                targetCards.AddRange(findMonsterCardGradeAt(4));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_5:
                targetCards.AddRange(findMonsterCardGradeAt(5));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardGrade_6:
                targetCards.AddRange(findMonsterCardGradeAt(6));
                monsterCardBuff(skillLeader, targetCards);
                break;
            // Matches the grade of the equipped item, not the card's own grade. Cards with no
            // equipment are never selected.
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_1:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(1));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_2:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(2));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_3:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(3));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_4:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(4));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_5:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(5));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardEquipmentGrade_6:
                targetCards.AddRange(findMonsterCardEquippedItemGradeAt(6));
                monsterCardBuff(skillLeader, targetCards);
                break;
            // The comparison is strict. With a leader Attack of 100, a card at 99 is buffed and a
            // card at 100, including the leader itself if listed, is not.
            case SkillLeaderTargetType.kMonsterCardAttackPowerLowerThanLeader:
                targetCards.AddRange(cardsInCurrentDeck.FindAll(card => card.Attack < leaderMonster.Attack));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardDefencePowerLowerThanLeader:
                targetCards.AddRange(cardsInCurrentDeck.FindAll(card => card.Defence < leaderMonster.Defence));
                monsterCardBuff(skillLeader, targetCards);
                break;
            case SkillLeaderTargetType.kMonsterCardHealthPointLowerThanLeader:
                targetCards.AddRange(cardsInCurrentDeck.FindAll(card => card.Health < leaderMonster.Health));
                monsterCardBuff(skillLeader, targetCards);
                break;
        }
    }

    /// <summary>
    /// Builds a fresh deck-plus-friend list on each call and returns the cards whose Grade equals
    /// grade, or an empty list if none match.
    /// </summary>
    private static List<ClientMonsterCard> findMonsterCardGradeAt(int grade)
    {
        List<ClientMonsterCard> cardsInCurrentDeck = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
        {
            cardsInCurrentDeck.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
        }

        return cardsInCurrentDeck.FindAll(card => card.Grade == grade);  
    }

    /// <summary>
    /// Same deck-plus-friend list as above. The Equipment null check comes first so that unequipped
    /// cards are skipped before EquipmentData is read.
    /// </summary>
    private static List<ClientMonsterCard> findMonsterCardEquippedItemGradeAt(int grade)
    {
        List<ClientMonsterCard> cardsInCurrentDeck = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
        {
            cardsInCurrentDeck.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);
        }

        return cardsInCurrentDeck.FindAll(card => card.Equipment != null && card.Equipment.EquipmentData.grade == grade);
    }

    /// <summary>
    /// Applies the skill's option to every card in targetCards. An empty list adds no buffs, but
    /// for the stat options it still refreshes the leader character.
    /// </summary>
    private static void monsterCardBuff(SkillLeader skillLeader, List<ClientMonsterCard> targetCards)
    {
        // The user's first creature, or null when it is not a Character. Indexing [0] needs a
        // creature group that is not empty.
        Character leaderCharacter = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character;

        // Turns the integer percent into a fraction. For example, value 20 gives 0.2, and a card
        // with Attack 150 then gets an Attack buff of 30.
        float value = (float)skillLeader.value * 0.01f;
        switch (skillLeader.option)
        {
            case SkillLeaderOption.kAttackPer:
                {
                    foreach (ClientMonsterCard card in targetCards)
                    {
                        // The buff is computed from the card's Attack at the time of the call. All
                        // buffs here pass -1 as the first argument.
                        float finalValue = card.Attack * value;
                        card.AddBuff(-1, ClientMonsterCard.MonsterCardBuffType.Attack, finalValue);
                    }

                    // Runs once after every card is buffed, and is skipped when the first creature
                    // is not a Character.
                    if (leaderCharacter != null)
                    {
                        leaderCharacter.UpdateStat();
                    }
                }
                break;
            case SkillLeaderOption.kDefencePer:
                {
                    foreach (ClientMonsterCard card in targetCards)
                    {
                        float finalValue = card.Defence * value;
                        card.AddBuff(-1, ClientMonsterCard.MonsterCardBuffType.Defence, finalValue);
                    }

                    if (leaderCharacter != null)
                    {
                        leaderCharacter.UpdateStat();
                    }
                }
                break;
            case SkillLeaderOption.kHpPer:
                {
                    foreach (ClientMonsterCard card in targetCards)
                    {
                        float finalValue = card.Health * value;
                        card.AddBuff(-1, ClientMonsterCard.MonsterCardBuffType.Health, finalValue);
                    }

                    if (leaderCharacter != null)
                    {
                        leaderCharacter.UpdateStat();
                    }
                }
                break;
            // Sets each target card's slot cool time to the unscaled value, then calls
            // DisableMonsterCard on the view once. The in-game UI must be a UIInGame, and every
            // target card must have a slot in its monster card view.
            case SkillLeaderOption.kReduceSkillTurnAtStart:
                UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
                foreach(ClientMonsterCard card in targetCards)
                {
                    MonsterCardSlot targetSlot = inGameUI.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);
                    targetSlot.SetCoolTime(skillLeader.value);
                }
                inGameUI.GetMonsterCardView().DisableMonsterCard();
                break;
            // The buff amount is the fraction alone and does not depend on any card stat. Value 15
            // gives 0.15 to every card, and no UpdateStat follows.
            case SkillLeaderOption.kIncreaseTotalAttackPointForNormalMonster:
                {
                    foreach (ClientMonsterCard card in targetCards)
                    {
                        card.AddBuff(-1, ClientMonsterCard.MonsterCardBuffType.AttackPowerForNormalMonster, skillLeader.value * 0.01f);
                    }
                }
                break;
            case SkillLeaderOption.kIncreaseTotalAttackPointForBossMonster:
                {
                    foreach (ClientMonsterCard card in targetCards)
                    {
                        card.AddBuff(-1, ClientMonsterCard.MonsterCardBuffType.AttackPowerForBossMonster, skillLeader.value * 0.01f);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Only kHealOfMaxHealthPointPercent has an effect here. It calls
    /// SetAutoReviveHealthPointPercent countOfEffect times with value × 0.01, so 30 becomes 0.3,
    /// and other options leave the character unchanged.
    /// </summary>
    private static void characterBuff(SkillLeader skillLeader, int countOfEffect, Character character)
    {
        switch (skillLeader.option)
        {
            case SkillLeaderOption.kHealOfMaxHealthPointPercent:
                {
                    for (int i = 0; i < countOfEffect; i++)
                    {
                        character.SetAutoReviveHealthPointPercent(skillLeader.value * 0.01f);
                    }
                }
                break;
        }
    }
}
