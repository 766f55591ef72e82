namespace WelriMex.Logic
{
	/// <summary>
	/// kDaily is 1, kAchivement is 2 and kMainQuest is 3.
	/// </summary>
	public enum MissionType
	{
		kInvalid = 0,
		kDaily = 1,
		kAchivement = 2,
		kMainQuest = 3,
	}

	/// <summary>
	/// Every value is explicit and runs from 1 to 34 with no gaps. New clear kinds should take 35
	/// and above, so existing stored values keep their meaning.
	/// </summary>
	public enum MissionClearType
	{
		kInvalid = 0,
		kStageEnter = 1,        //스테이지 진입
		kStageClear = 2,        //스테이지 클리어
		kItemEnhance = 3,       //장비 강화
		kEquipmentEquip = 4,    //장비장착
		kItemSell = 5,          //아이템 판매
		kPlayerLevel = 6,       //유저의 레벨
		kMonsterDefeat = 7,     //몬스터 퇴치
		kMonsterCardCollect = 8,//몬스터카드 입수
		kFriendPoint = 9,       //우정의 증표
		kVip = 10,              //VIP
		kGuildJoin = 11,        //아스가르드 단입
		kFriendAdd = 12,        //만나서 반가워요
		kStoreBuy = 13,         //인기 품목 구매
		kExploreClear = 14,     //탐험 완료
		kExploreStart = 15,     //탐험 시작
		kRespin = 16,			//리스핀
		kCharacterUnlock = 17,	//동료 등장
		kDayOfWeekEnter = 18,	//요일던전 입장
		kDayOfWeekClear = 19,	//요일던전 클리어
		kFieldRaidEnter = 20,	//필드 레이스 입장
		kFieldRaidClear = 21,	//필드 레이스 클리어
		kInfiniteEnter = 22,	//인피니트 입장
		kInfiniteClear = 23,	//인피니트 클리어
		kMonsterCardEnhance = 24,// 몬스터 카드 강화
		kMonsterCardGradeUpgrade = 25,//몬스터 카드 등급업
		kMonsterCardSkillLevelUp = 26,//몬스터 카드 스킬 레벨업
		kStoryMission = 27,	//스토리 미션
		kWeekEnter = 28,	//주간 던전 입장
		kWeekClear = 29,	//주간 던전 클리어
		kStoreSummon = 30,	//상점에서 소환하기
		kPVPEnter = 31,		//PVP 입장
		/// <summary>
		/// Despite the name, its comment marks this value as a PvP win.
		/// </summary>
		kPVPDefeat = 32,	//PVP 승리
		kMonsterCardSynthesis = 33,	//몬스터 카드 등급업(합성으로)
		kGuildRaidEnter = 34,//길드 레이드 입장
	}
}
