/// <summary>
/// Every screen has an explicit value from 1 to 55. New screens take 56 and above, and existing
/// numbers must not change.
/// </summary>
public enum UIType
{
	//============== UI INTERFACE TABLE START ==========================================
	kInvalid = 0,
	
	kMain = 1,						// 메인
	kTower = 2,						// 타워
	kPostBox = 3,					// 우편함
	kInGame = 4,					// 인게임
	kResult = 5,                    // 인게임 결과 화면

	kUserInformation = 6,			// 유저 정보
	kAdventureGuild = 7,			// 모험가 길드
	kInventory = 8,					// 인벤토리
	kLogin = 9,						// 로그인
	kEquipView = 10,				// 장비 보기

	kCharacterInfo = 11,			// 캐릭터 정보보기
	kCraftItem = 12,				// 아이템 제조 화면
	kCave = 13,						// 던전 선택
	kShop = 14,						// 상점
	kMission = 15,					// 미션

	kMonsterCard = 16,				// 몬스터 카드
	kFriend = 17,					// 친구 목록
	kGuild = 18,					// 길드 정보
	kCurrencyShop = 19,				// 화폐구입 상점
    kRank = 20,                     // 랭킹

	kHouse = 21,                    // 하우스 Scene
    kStoryMission = 22,             // 스토리 미션.
    kCurrency = 23,                 // 재화 정보

    kMonsterGacha = 24,             // 몬스터 뽑기 확률
	kBlackMarket = 25,				// 암시장
	kMonsterCardDeck = 26,			// 몬스터 덱 구성
    kMonsterCardBook = 27,          // 몬스터 카드 도감
    kMonsterCardDetail = 28,        // 몬스터 카드 정보
    kMonsterCardGradeUp = 29,       // 몬스터 카드 승급
	kMonsterCardGrowUp = 30,        // 몬스터 카드 육성
	kSelectFriendCard = 31,			// UIDungeonSetting에서 카드조합 선택할때 띄우는 친구 카드선택 UI창
	kOtherMonsterCardInformation = 32,// 다른 유저의 몬스터 카드덱 정보

	kInfiniteDungeon = 33,			// 인피니트 던전
    kFieldRaid = 34,				// 필드 레이드 던전
	kDayOfWeekDungeon = 35,			// 요일 던전
	kEquipInfo = 36,				// UIInfoEquipment
	kEquipmentLevelUp = 37,			// UIEquipmentLevelUp
    kEquipEquipment = 38,           // 장비 착용

    kWeekDungeon = 39,              // 주간 던전
	kSpinboardInformation = 40,		// 캐릭터 판 정보
	kSpinboardLevelUp = 41,			// 캐릭터 판 레벨업
    kSellMonsterCard = 42,          // 몬스터 카드 판매
    kGachaResultView = 43,          // 뽑기 결과 연출 페이지 2014.12.16

    kPackageShop = 44,              // 패키지 상점
	kChat = 45,						// 월드 뷰 채팅창
    kSellEquipment = 46,            // 아이템 판매

	kMonsterCardSynthesis = 47,		// 몬스터 카드 합성
    
	kEventList = 48,				// 이벤트 리스트 정보
	kEventLetter = 49,				// 이벤트 레터
	
	kPvPMain = 50, // PvP 메인
	kPvPReady = 51, // PvP 준비중
	kCompetition = 52, // PvP 경쟁 리스트
	kPvPRank = 53, // PvP 랭킹

	kPvPResult = 54, // PvP 승리 결과창
	kPvPDefeatResult = 55,//PvP 패배 결과창
	//============== UI INTERFACE TABLE END ==========================================
};
