namespace WelriMex.Logic
{
	/// <summary>
	/// Deck codes use gaps: 1 to 3 are regular decks, 11 is week, 21 and 22 are PvP.
	/// </summary>
	public enum MonsterCardDeckType
	{
		kInvalid = 0,
		kDeck1 = 1,		// 기본 덱 6개 [0, 0] ~ [1, 2]
		kDeck2 = 2,		// 6개 이상부터 사용. [2, 0] ~ [3, 2]
		kDeck3 = 3,		// 12개 이상부터 사용. [4, 0] ~ [5, 2]
		kWeek = 11,		// 하드모드 [0, 0] ~ [1, 2]
		kPVPAttack = 21,
		kPVPDefence = 22,
	}
}
