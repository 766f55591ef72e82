/// <summary>
/// Grade a monster card is built with; kNormal is the sequence number 0 that match cards take.
/// </summary>
public enum CardGradeType
{
	kNormal = 0,
}

/// <summary>
/// Deck numbers of the PvP decks in the card bag, the MonsterCardDeckType codes 21 and 22.
/// </summary>
public enum DeckBagNumber
{
	kPvPOffence = 21,
	kPvPDefence = 22,
}

public enum MonsterCardDeckSlot
{
	kConstCount = 4,			// 덱 슬롯 수
}

/// <summary>
/// Symbol kinds as the skill tables count them: hammer 1 to wand 4, wild 5, luck 6, death 7.
/// </summary>
public enum CardType
{
	kInvalid = 0,
	kDeath = 7,
}
