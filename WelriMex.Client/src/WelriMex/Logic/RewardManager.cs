namespace WelriMex.Logic
{
	/// <summary>
	/// kOnce and kDaily may not repeat, while kLevel may. The same rule applies in
	/// RewardContentGiveType.
	/// </summary>
	public enum RewardConditionGiveType
	{
		kInvalid = 0,
		kOnce,				// 1회만 지급 - 중복불가
		kDaily,				// 매일 지급 - 중복불가
		kLevel,				// 레벨 - 중복 허용.
	}

	public enum RewardContentGiveType
	{
		kInvalid = 0,
		kOnce,				// 1회만 지급 - 중복불가
		kDaily,				// 매일 지급 - 중복불가
		kLevel,				// 레벨 - 중복 허용.
	}

    /// <summary>
    /// Values are explicit and have gaps: 13, 15 and 16 are unused. kGeneratedRandomTable is 17.
    /// </summary>
    public enum RewardType
    {
        kInvalid = 0,
        kPlayerExp = 1,					// 유저 경험치
        kGold = 2,						// 골드
        kCash = 3,						// 캐쉬
        kStamina = 4,					// 스테미나
        kMonsterCard = 5,				// 몬스터 카드
        kFriendPoint = 6,				// 우정포인트
		kGuildPoint = 7,				// 길드포인트
		kPackageTable = 8,				// 패키지 테이블 지급
		kRandomTable = 9,				// 랜덤 테이블 지급
		kConsumable = 10,				// 소모품(정해진 것만)
		kItem = 11,						// 아이템(재료 또는 재료로만 쓰이는 상자. 아이템의 확장 테이블을 지급함.)
		kEquipment = 12,				// 장비(정해진 것)
        kRandomGift = 14,               // 하루 2개의 랜덤 아이템
		kGeneratedRandomTable = 17,		// 생성 랜덤 테이블 지급(테이블 생성해서 리턴만 함)
    }

}
