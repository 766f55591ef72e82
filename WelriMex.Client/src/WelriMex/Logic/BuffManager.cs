namespace WelriMex.Logic
{
	/// <summary>
	/// Group values are implicit, so kUser is 1, kGuild is 2 and kGlobal is 3. Inserting a member
	/// would renumber the rest.
	/// </summary>
	public enum BuffGroupType
	{
		kInvalid = 0,
		kUser,							// 유저
		kGuild,							// 길드
		kGlobal,						// 전체
	}
    public enum BuffPositionType
    {
        kInvalid = 0,
        kPlayerBuff,					// 보드판의 유저 버프
        kEnemyBuff,						// 보드판의 몬스터 버프
        kPvPUser,						// PvP 유저 버프
        kPvPEnemyUser,					// PvP 상대 유저 버프
    }

	/// <summary>
	/// kPlayer is 1, kCharacter is 2 and kStoryDungeon is 3. Stored data keeps these numbers, not
	/// the names.
	/// </summary>
	public enum BuffTargetType
	{
		kInvalid = 0,
		kPlayer,						// 플레이어(덱)에게 적용
		kCharacter,						// 던전 캐릭터에게 적용
		kStoryDungeon,					// 스토리 던전에서만 적용?
	}
	
	/// <summary>
	/// Codes are grouped by hundreds: 1xx monster card, 2xx repeat story, 3xx currency, 4xx VIP.
	/// They line up with ConditionEffectType.
	/// </summary>
	public enum BuffEffectType
	{
		kInvalid = 0,
		
		// 몬스터 카드
		kMonsterCardExpIncrease = 101,	// 몬스터 카드 경험치
		kMonsterCardAttackIncrease = 102,// 몬스터 카드 공격력
		kMonsterCardMaxHpIncrease = 103,// 몬스터 카드 체력
		
        

		// 반복 스토리
		kStoryDungeonPlayerExpIncrease = 201,	// 플레이어 경험치
		kStoryDungeonCharacterExpIncrease = 202,// 캐릭터 경험치
		kStoryDungeonGoldDropIncrease = 203,	// 드랍 골드
		kStoryDungeonEquipmentDropIncrease = 204,// 장비 드랍률
		kStoryDungeonMonsterCardDropIncrease = 205,// 몬스터 카드 드랍률

		// 재화
		kCurrencyRecoverEnergy = 301,	// 에너지 회복 시간

		// VIP
		kVipEffect = 401,				// VIP 효과
	}
}
