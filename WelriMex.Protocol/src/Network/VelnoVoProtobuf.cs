namespace WelriMex.Network
{
    /// <summary>
    /// Each code is a number shared by client and server. Changing or reusing a value makes the two
    /// sides read a packet as a different kind, so new kinds need numbers not used anywhere in this
    /// enum.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Zero is the value an unset enum field takes, so a message whose type was never filled in
        /// reads as this member and not as a real request.
        /// </summary>
        kNotRequestType = 0,    // 리퀘스트 ID 가 없는 패킷은 항상 클라이언트가 요청하도록 한다.
        kNull = 1,              // 이프가 없을 때 사용한다.
        kRequest = 2,           // 이것은 수신 받은 리퀘스트를 개별 핸들러에게 넘기기 위해서 공용으로 사용할 때 필요하다.
        kJoin = 3,              // 조인은 서버에게 가입하고 게임 인증을 받기 위해 클라이언트가 보내는 패킷이다.
        /// <summary>
        /// Request codes and their result codes come in pairs, with the result one higher than its
        /// request (for example, 100 and 101, or 201 and 202). Code that maps a result from its
        /// request by adding one depends on that pairing.
        /// </summary>
        kGameLandingUserDataRequest = 100,   //유저 정보 리퀘스트
        kGameLandingUserDataResult = 101,    //유저 정보 결과
        /// <summary>
        /// Each feature gets its own block of hundreds (dungeon 2xx, item 3xx, equipment 4xx, and
        /// so on). New kinds for a feature go inside its block so the ranges stay apart.
        /// </summary>
        kDungeonEnterRequest = 201,          //던전 진입 리퀘스트
        kDungeonEnterResult = 202,           //던전 진입 결과
        kDungeonClearRequest = 203,          //던전 클리어 리퀘스트
        kDungeonClearResult = 204,           //던전 클리어 결과
        kDungeonClaimTresureBoxRewardRequest = 205,          //던전 보물상자 리퀘스트
        kDungeonClaimTresureBoxRewardResult = 206,           //던전 보물상자 결과
        kDungeonRespinRequest = 207,         //던전 리스핀 리퀘스트
        kDungeonRespinResult = 208,          //던전 리스핀 결과
        kDungeonUseClearTicketRequest = 209,            //던전 클리어 티켓 리퀘스트
        kDungeonUseClearTicketResult = 210,             //던전 클리어 티켓 결과
        kDungeonContinueRequest = 211,  //던전 이어하기 리퀘스트
        kDungeonContinueResult = 212,   //던전 이어하기 결과
        kDungeonHelperRequest = 213,    //던전 도우미 리퀘스트
        kDungeonHelperResult = 214,     //던전 도우미 결과
        kItemSellRequest = 301,      //아이템 판매 리퀘스트
        kItemSellResult = 302,       //아이템 판매 결과
        kItemUseRequest = 303,          //아이템 사용 리퀘스트
        kItemUseResult = 304,           //아이템 사용 결과
        kItemCraftRequest = 305,        //아이템 제작 리퀘스트
        kItemCraftResult = 306,         //아이템 제작 결과
        /// <summary>
        /// This block starts at 403, and 407 to 410 are not assigned. The numbers within a block do
        /// not have to be contiguous.
        /// </summary>
        kEquipmentEquipRequest = 403,     //장비 장착 리퀘스트
        kEquipmentEquipResult = 404,      //장비 장착 결과
        kEquipmentEnhanceRequest = 405,   //장비 강화 리퀘스트
        kEquipmentEnhanceResult = 406,    //장비 강화 결과
        kEquipmentSellRequest = 411,      //장비 판매 리퀘스트
        kEquipmentSellResult = 412,       //장비 판매 결과
        kEquipmentSlotAddRequest = 413,   //장비 슬롯 추가 리퀘
        kEquipmentSlotAddResult = 414,    //장비 슬롯 추가 결과
        kPostBoxReceiveRequest = 501,   //우편함 받기 리퀘스트
        kPostBoxReceiveResult = 502,    //우편함 받기 결과
        kPostBoxReceiveAllRequest = 503,    //우편함 모두 받기 리퀘스트
        kPostBoxReceiveAllResult = 504,     //우편함 모두 받기 결과
        kPostBoxDataRequest = 505,  //우편함 리퀘스트
        kPostBoxDataResult = 506,   //우편함 결과
        kStoreDataRequest = 701,     //매장 리퀘스트
        kStoreDataResult = 702,      //매장 결과
        kStoreUpdateRequest = 703,   //매장 갱신 리퀘스트
        kStoreUpdateResult = 704,    //매장 갱신 결과
        kStoreStockBuyRequest = 705, //매장 구매 리퀘스트
        kStoreStockBuyResult = 706,  //매장 구매 결과
        kStoreSlotUnlockRequest = 707,   //매장 슬롯 해제 리퀘스트
        kStoreSlotUnlockResult = 708,    //매장 슬롯 해제 결과
        kMissionDataRequest = 801,   //미션 리퀘스트
        kMissionDataResult = 802,    //미션 결과
        kMissionClearRequest = 803,  //미션 클리어 리퀘스트
        kMissionClearResult = 804,   //미션 클리어 결과
        /// <summary>
        /// Monster card codes take the 10xx block. Features from here on use blocks of a hundred
        /// numbered by thousands and hundreds, so 1001 is a different block from the 1xx dungeon
        /// range.
        /// </summary>
        kMonsterCardEquipRequest = 1001,     //몬스터 카드 장착 리퀘스트
        kMonsterCardEquipResult = 1002,      //몬스터 카드 장착 결과
        kMonsterCardLevelUpRequest = 1003,   //몬스터 카드 레벨업 리퀘스트
        kMonsterCardLevelUpResult = 1004,    //몬스터 카드 레벨업 결과
        kMonsterCardSellRequest = 1005,      //몬스터 카드 판매 리퀘스트
        kMonsterCardSellResult = 1006,       //몬스터 카드 판매 결과
        kMonsterCardActiveSkillLevelUpRequest = 1007,    //몬스터 카드 액티브 스킬 레벨업 리퀘스트
        kMonsterCardActiveSkillLevelUpResult = 1008,     //몬스터 카드 액티브 스킬 레벨업 결과
        kMonsterCardGradeUpgradeRequest = 1009,          //몬스터 카드 등급 업그레이드 리퀘스트
        kMonsterCardGradeUpgradeResult = 1010,           //몬스터 카드 등급 업그레이드 결과
        kMonsterCardLockRequest = 1011,                  //몬스터 카드 잠금 리퀘스트
        kMonsterCardLockResult = 1012,                   //몬스터 카드 잠금 결과
        kMonsterCardSlotAddRequest = 1013,               //몬스터 카드 슬롯 추가 리퀘스트
        kMonsterCardSlotAddResult = 1014,                //몬스터 카드 슬롯 추가 결과
        kMonsterCardDeckAddRequest = 1015,      //몬스터 카드 덱 추가 리퀘스트
        kMonsterCardDeckAddResult = 1016,       //몬스터 카드 덱 추가 결과
        kMonsterCardSynthesisRequest = 1017,    //몬스터 합성 리퀘스트
        kMonsterCardSynthesisResult = 1018,     //몬스터 합성 결과
        kMonsterCardEquipAllRequest = 1019,     //몬스터 모두 장착 리퀘스트
        kMonsterCardEquipAllResult = 1020,      //몬스터 모두 장착 결과
        kTutorialClearRequest = 1101,   //튜토리얼 클리어 리퀘스트
        kTutorialClearResult = 1102,    //튜토리얼 클리어 결과
        kTutorialStartRequest = 1103,   //튜토리얼 시작 리퀘스트
        kTutorialStartResult = 1104,    //튜토리얼 시작 결과
        kTutorialSkipRequest = 1105,    //튜토리얼 스킵 리퀘스트
        kTutorialSkipResult = 1106,     //튜토리얼 스킵 결과
        kCharacterUnlockRequest = 1201,     //캐릭터 잠금 해제 리퀘스트
        kCharacterUnlcokResult = 1202,      //캐릭터 잠금 해제 결과
        kCharacterChangeRequest = 1203,     // 캐릭터 변경 리퀘
        kCharacterChangeResult = 1204,      // 캐릭터 변경 결과
        kUserChangeProfileMonsterCardRequest = 1301,    //유저 프로필 몬스터 카드 변경 리퀘스트
        kUserChangeProfileMonsterCardResult = 1302,     //유저 프로필 몬스터 카드 변경 결과
        kUserSkillLevelUpRequest = 1303,    //유저 스킬 레벨업 리퀘스트
        kUserSkillLevelUpResult = 1304,     //유저 스킬 레벨업 결과
        kExploreStartRequest = 1401,    //탐험 시작 리퀘스트
        kExploreStartResult = 1402,     //탐험 시작 결과
        kExploreFinishRequest = 1403,   //탐험 종료 리퀘스트
        kExploreFinishResult = 1404,    //탐험 종료 결과
        kExploreDataRequest = 1405,     //탐험 데이터 리퀘스트
        kExploreDataResult = 1406,      //탐험 데이터 결과
        kSpinboardUnlockRequest = 1407, //훗판 해금 리퀘스트
        kSpinboardUnlockResult = 1408,  //훗판 해금 결과
        kSpinboardEquipRequest = 1409,  //훗판 장착 리퀘스트
        kSpinboardEquipResult = 1410,   //훗판 장착 결과
        kBattleInfiniteEnterRequest = 1501,     //인피니트 배틀 진입 리퀘스트
        kBattleInfiniteEnterResult = 1502,      //인피니트 배틀 진입 결과
        kBattleInfiniteClearRequest = 1503,     //인피니트 배틀 클리어 리퀘스트
        kBattleInfiniteClearResult = 1504,      //인피니트 배틀 클리어 결과
        kBattleInfiniteDataRequest = 1505,      //인피니트 배틀 데이터 리퀘스트
        kBattleInfiniteDataResult = 1506,       //인피니트 배틀 데이터 결과
        kBattleInfiniteRankingRequest = 1507,   //인피니트 배틀 랭킹 리퀘스트
        kBattleInfiniteRankingResult = 1508,    //인피니트 배틀 랭킹 결과
        kBattleInfiniteUserRankingRequest = 1509,       //인피니트 배틀 유저 랭킹 리퀘스트
        kBattleInfiniteUserRankingResult = 1510,        //인피니트 배틀 유저 랭킹 결과
        kPlayerDataRequest = 1601,      //플레이어 정보 리퀘스트
        kPlayerDataResult = 1602,      //플레이어 정보 결과
        kSocialDataRequest = 1603,      //소셜 정보 리퀘스트
        kSocialDataResult = 1604,      //소셜 정보 결과
        kFriendSearchRequest = 1701,        //친구 찾기 리퀘스트
        kFriendSearchResult = 1702,         //친구 찾기 결과
        kFriendRequestReqeust = 1703,       //친구 요청 리퀘스트
        kFriendRequestResult = 1704,        //친구 요청 결과
        kFriendAcceptRequest = 1705,        //친구 수락 리퀘스트
        kFriendAcceptResult = 1706,         //친구 수락 결과
        kFriendSendFriendPointRequest = 1707,   //친구 포인트 보내기 리퀘스트
        kFriendSendFriendPointResult = 1708,    //친구 포인트 보내기 결과
        kFriendDeleteRequest = 1709,    //친구 삭제 리퀘스트
        kFriendDeleteResult = 1710,     //친구 삭제 결과
        kFriendRecommendRequest = 1711,     //친구 추천 리퀘스트
        kFriendRecommendResult = 1712,      //친구 추천 결과
        kBattleDayOfWeekEnterRequest = 1801,        //요일 배틀 진입 리퀘스트
        kBattleDayOfWeekEnterResult = 1802,         //요일 배틀 진입 결과
        kBattleDayOfWeekClearRequest = 1803,        //요일 배틀 클리어 리퀘스트
        kBattleDayOfWeekClearResult = 1804,         //요일 배틀 클리어 결과
        kBattleFieldRaidEnterRequest = 1901,        //필드 레이드 진입 리퀘스트
        kBattleFieldRaidEnterResult = 1902,         //필드 레이드 진입 결과
        kBattleFieldRaidClearRequest = 1903,        //필드 레이드 클리어 리퀘스트
        kBattleFieldRaidClearResult = 1904,         //필드 레이드 클리어 결과
        kBattleFieldRaidDataRequest = 1905,     //필드 레이드 정보 리퀘스트
        kBattleFieldRaidDataResult = 1906,      //필드 레이드 정보 결과
        kGuildCreateRequest = 2001,     //길드 생성 리퀘스트
        kGuildCreateResult = 2002,      //길드 생성 결과
        kGuildJoinRequest = 2003,       //길드 가입 리퀘스트
        kGuildJoinResult = 2004,        //길드 가입 결과
        kGuildJoinAcceptRequest = 2005, //길드 가입 수락 리퀘스트
        kGuildJoinAcceptResult = 2006,  //길드 가입 수락 결과
        kGuildDataRequest = 2007,       //길드 정보 리퀘스트
        kGuildDataResult = 2008,        //길드 정보 결과
        kGuildMemberDataRequest = 2009, //길드 맴버 정보 리퀘스트
        kGuildMemberDataResult = 2010,  //길드 맴버 정보 결과
        kGuildAttendanceRequest = 2011, //길드 출석 리퀘스트
        kGuildAttendanceResult = 2012,  //길드 출석 결과
        kGuildAttendanceRewardReqeust = 2013,   //길드 출석 보상 리퀘스트
        kGuildAttendanceRewardResult = 2014,    //길드 출석 보상 결과
        kGuildDeleteRequest = 2015,     //길드 삭제 리퀘스트
        kGuildDeleteResult = 2016,      //길드 삭제 결과
        kGuildNoticeDataRequest = 2017, //길드 공지사항 정보 리퀘스트
        kGuildNoticeDataResult = 2018,  //길드 공지사항 정보 결과
        kGuildNoticeRequest = 2019,     //길드 공지사항 리퀘스트
        kGuildNoticeResult = 2020,      //길드 공지사항 결과
        kGuildJoinDataRequest = 2021,   //길드 신청자 정보 리퀘스트
        kGuildJoinDataResult = 2022,    //길드 신청자 정보 결과
        kGuildNameChangeRequest = 2023, //길드 이름 변경 리퀘스트
        kGuildNameChangeResult = 2024,  //길드 이름 변경 결과
        kGuildEmblemChangeRequest = 2025,   //길드 문장 변경 리퀘스트
        kGuildEmblemChangeResult = 2026,    //길드 문장 변경 결과
        kGuildLeaveRequest = 2027,          //길드 탈퇴 리퀘스트
        kGuildLeaveResult = 2028,           //길드 탈퇴 결과
        kGuildBanRequest = 2029,            //길드 밴 리퀘스트
        kGuildBanResult = 2030,             //길드 밴 결과
        kGuildAdminChangeRequest = 2031,    //길드 관리자 변경
        kGuildAdminChangeResult = 2032,     //길드 관리자 변경 결과
        kGuildSubAdminChangeRequest = 2033,     //길드 부 관리자 변경 리퀘스트
        kGuildSubAdminChangeResult = 2034,      //길드 부 관리자 변경 결과
        kGuildSearchRequest = 2035,             //길드 검색 리퀘스트
        kGuildSearchResult = 2036,              //길드 검색 결과
        kGuildRecommendRequest = 2037,          //길드 추천 리퀘스트
        kGuildRecommendResult = 2038,           //길드 추천 결과
        kGuildJoinRequestDataRequest = 2039,    //길드 가입 목록 리퀘스트
        kGuildJoinRequestDataResult = 2040,     //길드 가입 목록 결과
        kGuildUserDataRequest = 2041,       //길드에 가입한 유저 정보 리퀘스트
        kGuildUserDataResult = 2042,        //길드에 가입한 유저 정보 결과
        kGuildDescChangeRequest = 2043,     //길드 설명 변경 리퀘스트
        kGuildDescChangeResult = 2044,      //길드 설명 변경 결과
        kGuildRaidDataRequest = 2045,       //길드 레이드 정보 리퀘스트
        kGuildRaidDataResult = 2046,        //길드 레이드 정보 결과
        kGuildRaidEnterRequest = 2047,      //길드 레이드 진입 리퀘스트
        kGuildRaidEnterResult = 2048,       //길드 레이친 진입 결과
        kGuildRaidClearRequest = 2049,      //길드 레이드 클리어 리퀘스트
        kGuildRaidClearResult = 2050,       //길드 레이드 클리어 결과
        kGuildRankingRequest = 2051,        //길드 랭킹 리퀘스트
        kGuildRankingResult = 2052,         //길드 랭킹 결과
        kGuildRankingRangeRequest = 2053,   //길드 랭킹 범위 리퀘스트
        kGuildRankingRangeResult = 2054,    //길드 랭킹 범위 결과
        kGuildJoinCancelRequest = 2055,     //길드 가입 취소 리퀘스트
        kGuildJoinCancelResult = 2056,      //길드 가입 취소 결과
        kGuildRaidRewardRequest = 2057,     //길드 레이드 보상 리퀘스트
        kGuildRaidRewardResult = 2058,      //길드 레이드 보상 결과
        kGuildRaidAllRewardRequest = 2059,  //길드 레이드 전체 보상 리퀘스트
        kGuildRaidAllRewardResult = 2060,   //길드 레이드 전체 보상 결과
        kVipDataRequest = 2101,     //Vip 정보 리퀘스트
        kVipDataResult = 2102,      //Vip 정보 결과
        kVipBenefitUseRequest = 2103,   //Vip 혜택 사용 리퀘스트
        kVipBenefitUseResult = 2104,    //Vip 혜택 사용 결과
        kAttendanceRewardRequest = 2201,    //출석 보상 리퀘스트
        kAttendanceRewardResult = 2202,     //출석 보상 결과
        kBattleWeekEnterRequest = 2301,     //주간 배틀 진입 리퀘스트
        kBattleWeekEnterResult = 2302,      //주간 배틀 진입 결과
        kBattleWeekClearRequest = 2303,     //주간 배틀 클리어 리퀘스트
        kBattleWeekClearResult = 2304,      //주간 배틀 클리어 결과
        kBattleWeekDataRequest = 2305,      //주간 배틀 정보 리퀘스트
        kBattleWeekDataResult = 2306,       //주간 배틀 정보 결과
        kStoreSummonDataRequest = 2401,     //매장 소환 정보 리퀘스트
        kStoreSummonDataResult = 2402,      //매장 소환 정보 결과
        kStoreSummonStockBuyRequest = 2403, //매장 소환 구매 리퀘스트
        kStoreSummonStockBuyResult = 2404,  //매장 소환 구매 결과
        kStorePackageDataRequest = 2501,    //매장 패키지 정보 리퀘스트
        kStorePackageDataResult = 2502,     //매장 패키지 정보 결과
        kEpisodeClearRewardRequest = 2601,  //에피소드 클리어 보상 리퀘스트
        kEpisodeClearRewardResult = 2602,   //에피소드 클리어 보상 결과
        kPVPEnterRequest = 2701,        //PvP 진입 리퀘스트
        kPVPEnterResult = 2702,         //PvP 진입 결과
        kPVPClearRequest = 2703,        //PvP 클리어 리퀘스트
        kPVPClearResult = 2704,         //PvP 클리어 결과
        kPVPDataRequest = 2705,         //PvP 정보 리퀘스트
        kPVPDataResult = 2706,          //PvP 정보 결과
        kPVPRankingRequest = 2707,      //PvP 랭킹 리퀘스트
        kPVPRankingResult = 2708,       //PvP 랭킹 결과
        kPVPUserRankingRequest = 2709,  //PvP 유저 랭킹 리퀘스트
        kPVPUserRankingResult = 2710,   //PvP 유저 랭킹 결과
        kPVPMatchRequest = 2711,        //PvP 매치 리퀘스트
        kPVPMatchResult = 2712,         //PvP 매치 결과
        /// <summary>
        /// Platform account codes sit far above the feature blocks, starting at 10003. They must
        /// not be folded into a lower range where they could collide with a feature block.
        /// </summary>
        kPlatformChangeRequest = 10003,     //플랫폼 변경 리퀘스트
        kPlatformChangeResult = 10004,      //플랫폼 변경 결과
        kPlatformOverwriteRequest = 10005,  //플랫폼 덮어쓰기 리퀘스트
        kPlatformOverwriteResult = 10006,   //플랫폼 덮어쓰기 결과
        /// <summary>
        /// Coupon and event codes use the 20xxx range, with one hundred numbers for each kind of
        /// coupon or event.
        /// </summary>
        kCBTCouponRequest = 20001,      //CBT 쿠폰 리퀘스트
        kCBTCouponResult = 20002,       //CBT 쿠폰 결과
        kCouponUseRequest = 20101,      //쿠폰 사용 리퀘스트
        kCouponUseResult = 20102,       //쿠폰 사용 결과
        /// <summary>
        /// This request has no paired result code in this enum, so 20202 is still unassigned.
        /// </summary>
        kLoginEventRequest = 20201,      //외부 이벤트 리퀘스트
        kEventWordCollectRewardRequest = 20301,     //단어 모으기 보상 리퀘스트
        kEventWordCollectRewardResult = 20302,      //단어 모으기 보상 결과
        kRankingRewardCheckRequest = 20401,     //랭킹 보상 체크 리퀘스트
        kRankingRewardCheckResult = 20402,      //랭킹 보상 체크 결과
        kRankingRewardRequest = 20403,  //랭킹 보상 리퀘스트
        kRankingRewardResult = 20404,   //랭킹 보상 결과
        /// <summary>
        /// The 50xxx range holds this one pair and keeps clear of the 20xxx event codes.
        /// </summary>
        kBattleComicsCouponRequest = 50101, //배틀코믹스 쿠폰 받기 리퀘스트
        kBattleComicsCouponResult = 50102,  //배틀코믹스 쿠폰 받기 결과
        /// <summary>
        /// Purchase codes begin at 100001. The same number is also used by kPurchaseNotCompleted in
        /// RequestErrorType. The two enums have separate number spaces, so a value means something
        /// only when you know which field it came from.
        /// </summary>
        kPurchaseReadyRequest = 100001,     //구매 준비 리퀘스트
        kPurchaseReadyResult = 100002,      //구매 준비 결과
        /// <summary>
        /// This validation code is sent after the ready pair and is numbered to follow it (100001,
        /// 100002, then 100003, 100004).
        /// </summary>
        kPurchaseValidationRequest = 100003,    //구매 검증 리퀘스트
        kPurchaseValidationResult = 100004,     //구매 검증 결과
    }

    /// <summary>
    /// These are the error codes carried back in a result. The numbers are blocked by feature, but
    /// the blocks do not line up with the MessageType ranges: dungeon errors are 1xx here, while
    /// dungeon messages are 2xx.
    /// </summary>
    public enum RequestErrorType
    {
        /// <summary>
        /// Zero is the default for an unset enum field, so a result that carries no error value
        /// reads as success.
        /// </summary>
        kNoError = 0,                                               // 에러 없음
        /// <summary>
        /// Codes 1 to 43 are general failures that any request can return, whatever its feature.
        /// </summary>
        kInvalidRequestData = 1,                                    // 요청 패킷의 데이타 형식이 올바르지 않음.
        /// <summary>
        /// A client version that is too old needs an app update. A data version that is too old
        /// (the next code) needs a bundle update. The two are kept separate so the client can tell
        /// which one is required.
        /// </summary>
        kLowClientVersion = 2,                                      // 클라이언트 버전이 낮음 앱 업데이트가 필요함.
        kLowDataVersion = 3,                                        // 데이터 버전이 낮음 번들 업데이트가 필요함.
        kAuthenticationFailed = 11,                                 // 인증 실패
        /// <summary>
        /// Codes 21 to 23 cover the three ways a serial number can be out of order. It may already
        /// be processed, a number before it may be missing, or it may be ahead of the next expected
        /// number. Only a number equal to the next expected one passes.
        /// </summary>
        kProcessedSerialNumber = 21,                                // 이미 처리된 시리얼 넘버가 들어온 경우
        kMissingSerialNumber = 22,                                  // 중간에 처리되지 않은 시리얼 넘버가 있는 경우
        kSerialNumberOverflow = 23,                                 // 처리되어야 하는 시리얼 넘버보다 더 높은 시리얼 넘버가 들어온 경우
        /// <summary>
        /// Code 31 means the message_id itself is not valid. Code 32 means the id is valid, but no
        /// handler is registered for it.
        /// </summary>
        kInvalidRequestMessage = 31,                                // message_id 가 잘못된 경우
        kErrorNoHandler = 32,                                       // message_id 를 가지는 리퀘스트 핸들러가 등록되지 않은 경우
        kErrorUnknownLogicError = 33,                               // 특정 서버에서 정해지지 않은 로직에러가 발생한 경우
        kErrorDBError = 34,                                         // 특정 서버에서 정의되지 않은 DB에러가 발생한 경우
        kErrorRankingDBError = 35,                                  // 특정 서버에서 잘못된 랭킹을 요청한 경우
        kErrorRecommendDBError = 36,
        kErrorLowVersion = 41,                                      // 잘못된 버전 이용
        kErrorNotHavePermission = 42,                               // 어드민 권한 없음
        kErrorPlatformLimit = 43,
        /// <summary>
        /// Dungeon errors start at 101, and 103 is not assigned.
        /// </summary>
        kDungeonEnterInvalidChapter = 101,                          // 잘못된 던전 챕터 값이 있는 경우
        kDungeonEnterInvalidStage = 102,                            // 잘못된 던전 스테이지 값이 있는 경우
        kDungeonEnterInvalidMonsterGroupId = 104,                   // 몬스터 그룹 ID 가 잘못된 경우
        kDungeonEnterInvalidMonsterId = 105,                        // 몬스터 ID 가 잘못된 경우
        kDungeonEnterInvalidMonsterGroupData = 106,                 // 몬스터 그룹 데이터를 DB 에서 가져오는데 실패한 경우
        kDungeonEnterInvalidMonsterData = 107,                      // 몬스터 데이터를 DB 에서 가져오는데 실패한 경우
        kDungeonInsertFailed = 108,                                 // 던전 데이터를 DB 에 새로 저장하지 못한 경우
        /// <summary>
        /// This code stands for a currency change that failed when entering a dungeon. The comment
        /// beside it describes the case as not having enough currency.
        /// </summary>
        kDungeonUpdateCurrencyFailed = 109,                         // 던전 진입시 사용하는 재화가 부족한 경우
        kDungeonClearInvalidId = 110,                               // 잘못된 던전 클리어 ID 값이 들어온 경우
        kDungeonClearInvalidPlayType = 111,                         // 잘못된 던전 클리어 플레이 타입이 들어온 경우
        kDungeonRemoveFailed = 112,                                // 던전 요청 데이터 삭제 실패
        kDungeonClearInsertFailed = 113,                            // 던전 클리어 데이터를 DB 에 새로 저장하지 못한 경우
        kDungeonUpdateFailed = 114,                                // DB 갱신 실패
        kDungeonInvalidState = 115,                                 // 잘못된 던전 상태, 확인 처리 중 실패한 경우로 추가함.
        /// <summary>
        /// This is sent when the respin count in a reward request does not match the count the
        /// server holds.
        /// </summary>
        kDungeonInvalidRespinCount = 116,                           // 던전 보상 요청시 횟수가 서버 데이터와 다를 때 전송.
        kDungeonNotExits = 117,
        kDungeonInvalidPlayType = 118,                              // 잘못된 던전 플레이 타입
        kDungeonContinueNotAllow = 119,                             // 던전 이어하기를 할수 없음
        kDungeonHelperNotExists = 120,                              // 던전 도우미 없음
        kDungeonHelperUpateFailed = 121,                            // 던전 도우미 정보 갱신 실패
        kDungeonHelperInsertFailed = 122,                           // 던전 도우미 정보 추가 실패
        kDungeonHelperExpired = 123,                                // 던전 도우미 보상 가능 시간이 아닌 경우.       
        kDungeonHelperRemoveFailed = 124,                           // 던전 도우미 정보 삭제 실패
        kDungeonNotOpened = 125,                                    // 열려있지 않은 던전임
        kDungeonInvalidEpisode = 126,                               // 잘못된 에피소드
        kDungeonInvalidRespinTurn = 127,                            // 잘못된 리스핀 턴 수

        /// <summary>
        /// User errors take the 2xx block. 210, 211 and 214 are not assigned.
        /// </summary>
        kUserStaminaNotEnough = 201,                                // 체력이 부족한 경우
        kUserCashNotEnough = 202,                                   // 캐시가 부족한 경우
        kUserGoldNotEnough = 203,                                   // 골드가 부족한 경우
        kUserChangeCashFailed = 204,                                // 유저 캐시 갱신 실패
        kUserChangeGoldFailed = 205,                                // 유저 골드 갱신 실패
        kUserChangeStaminaFailed = 206,                             // 유저 스테미너 갱신 실패
        kUserChangeFriendPointFailed = 207,                         // 유저 친구 포인트 갱신 실패
        kUserNotExists = 208,                                       // 유저가 존재하지 않음
        kUserLevelUpFailed = 209,                                   // 레벨업 실패
        kUserLevelInvalidId = 212,                                  // 유저 레벨 데이터 미존재
        kUserFriendPointNotEnough = 213,                            // 유저 친구 포인트 부족
        kUserLevelNotEnough = 215,                                  // 레벨이 부족한 경우
        kUserProfileMonsterCardChangeFailed = 216,                  // 유저 프로필 몬스터 카드 변경 실패
        kUserSkillNotExists = 217,                                  // 잘못된 유저 스킬
        kUserSkillInvalidLevel = 218,                               // 잘못된 유저 스킬 레벨
        kUserSkillUpdateFailed = 219,                               // DB 업데이트 실패
        kUserSkillInvalidId = 220,                                  // 잘못된 유저 스킬 ID
        kUserCostNotEnough = 221,                                   // 유저 코스트가 부족함
        kUserMonsterCardSlotNotEnough = 222,                        // 유저 몬스터 카드 슬롯이 부족함
        kUserUpdateDayOfWeekEnergyFailed = 223,                     // 유저 요일 배틀 에너지 변경 실패
        kUserCurrencyNotSupprot = 224,                              // 지원하지 않는 유저 재화 타입
        kUserGuildPointNotEnough = 225,                             // 길드 포인트가 부족
        kUserExploreEnergyChangeFailed = 226,                       // 탐색 에너지 변경 실패.
        kUserVipGradeUpdateFailed = 227,                            // 유저 vip 등급 갱신.
        kUserStaminaUpdateFailed = 228,                             // 유저 스테미너 업데이트 실패


        /// <summary>
        /// Item codes run 301 to 308 and then continue at 332. 351 to 353 cover abilities inside
        /// the same hundreds block.
        /// </summary>
        kItemInvalidId = 301,                                       // 잘못된 아이템 ID 값이 들어온 경우
        kItemNotExists = 302,                                       // DB 에 존재하지 않는 아이템 ID 값이 들어온 경우
        kItemNotEnough = 303,                                       // DB 에 아이템이 충분하지 않은 경우
        kItemRemoveFailed = 304,                                    // DB 에서 아이템을 삭제하지 못한 경우
        kItemChangeFailed = 305,                                    // DB 에서 아이템 갯수를 줄이기/늘리기 실패한 경우
        kItemGiveFailed = 306,                                      // DB 에서 아이템을 지급하다가 실패한 경우
        kItemUseNotAllowed = 307,                                   // DB 에서 false 인 사용 불가능한 아이템 사용 시도
        kItemInvalidCraftId = 308,                                  // 아이템 제작 테이블에서 잘못된 아이템 ID를 가진 아이템을 조회한 경우
        kItemLevelInvalidId = 332,                                  // 아이템 사용시 잘못된 타입의 레벨 아이템이 조회된 경우
        kItemCraftInvalidResult = 333,                              // 아이템을 제작하려다 실패한 경우
        kAbilityInvalidId = 351,                                    // 가지고 있는 어빌리티가 아닌 어빌리티 ID 로 어빌리티 조회를 시도한 경우
        kAbilityInvalidData = 352,                                  // 잘못된 Ability 데이타
        kAbilityModInvalidId = 353,                                   // 잘못된 AbilityMod Id를 가지고 있음
        kEquipmentInsertFailed = 401,                               // 장비를 생성하지 못한 경우
        kEquipmentNotExists = 402,                                  // 장비가 존재하지 않는 경우
        /// <summary>
        /// Equipment error numbers overlap MessageType numbers (for example, 411 is both
        /// kEquipmentSellRequest and kEquipmentUpdateFailed). This is allowed because the two enums
        /// are read from different fields.
        /// </summary>
        kEquipmentGradeUpgradeInvalidResult = 407,                  // 장비 등급 업그레이드 실패
        kEquipmentInvalidId = 408,                                  // 잘못된 장비 아이디로 검색한 경우
        kEquipmentInvalidLevel = 409,                               // 잘못된 장비 레벨
        kEquipmentInvalidEnhanceId = 410,                           // 잘못된 장비 강화 데이터
        kEquipmentUpdateFailed = 411,                               // 장비 UPDATE 실패
        kEquipmentAbilityInvalidId = 412,                           // 잘못된 장비 ability 데이터
        kEquipmentLevelMax = 413,                                   // 장비가 최고 레벨 임
        kEquipmentLevelNotEnough = 414,
        kEquipmentInvalidCraftId = 415,                             // 장비 제작 선결 조건 오류
        /// <summary>
        /// The enhance and grade-upgrade "not available" codes share the comment "maximum grade",
        /// but they are separate values. The client has to compare against the specific code.
        /// </summary>
        kEquipmentEnhanceNotAvailable = 416,                        // 장비가 최고 등급 임
        kEquipmentGradeUpgradeNotAvailable = 417,                   // 장비가 최고 등급 임
        kEquipmentChangeGradeNotAvailable = 418,                    // 장비 등급을 변경 할 수 없는 상태
        kEquipmentAlreadyEquiped = 419,                             // 이미 장착된 상태임
        kEquipmentDeleteFailed = 420,                               // 장비 삭제 실패.
        kEquipmentSlotAddFailed = 421,                              // 재화 부족 등의 이유로 슬롯 추가 실패
        kEquipmentSlotAddMaxLimit = 422,                            // 슬롯 최대 수량 도달

        kCharacterNotExists = 501,                                  // 캐릭터가 존재하지 않음
        kCharacterDataNotExists = 502,                              // 캐릭터 데이터가 존재하지 않음
        kCharacterAlreadyExists = 503,                              // 이미 존재하는 캐릭터
        kCharacterInsertFailed = 504,
        kCharacterFreeAlreadyGiven = 505,                           // 이미 캐릭터 지급됨
        kCharacterFreeGiveNotAllow = 506,                           // 캐릭터를 무료로 지급할 수 없음
        kCharacterUnlockInvalidCurrency = 507,                      // 캐릭터 해금시 지원하지 않는 재화 타입
        kCharacterNotGiven = 508,                                   // 지급받지 않은 캐릭터 선택
        kCharacterAlreadyEquiped = 509,                             // 이미 장착된 캐릭터 선택
        kCharacterChangeFailed = 510,                               // 캐릭터 변경 실패

        kPostNotExists = 601,                                       // 우편이 존재하지 않음
        kPostExpired = 602,                                         // 우편이 만료됨
        kPostRemoveFailed = 603,                                    // 우편이 삭제되지 못함 (Internal error)
        kPostInsertFailed = 604,                                    // 우편 삽입 실패

        kPackageTableInvalidId = 701,                               // 잘못된 패키지 테이블 ID 가 들어온 경우
        kRandomTableInvalidId = 702,                                // 잘못된 랜덤 테이블 ID 가 들어온 경우

        /// <summary>
        /// Store errors take the 9xx block. The 8xx block has no error codes.
        /// </summary>
        kStoreNotExists = 901,                                       // 매장 타입에 미노출 데이터가 존재하지 않음
        kStoreInsertFailed = 902,                                    // 매장 갱신 실패
        kStoreDeleteFailed = 903,                                    // 매장 삭제 실패
        kStoreInvalidId = 904,                                       // 매장 ID 잘못됨
        kStoreExpired = 905,                                         // 매장 만료됨
        kStoreNotExpired = 906,                                      // 매장 만료되지 않음
        kStoreRenewCostInvalid = 907,                                // 매장 갱신을 위한 비용이 부족함.
        kStoreInvalidCurrencyType = 908,                             // 매장에서 지원하지 않은 재화 타입.
        kStoreStockNotExists = 909,                                  // 매장에서 요청한 Stock 없음.
        kStoreStockSoldOut = 910,                                    // 매장에서 요청한 Stock 이 모두 판매됨.
        kStoreInvalidType = 911,                                     // 매장의 잘못된 타입.
        kStoreSlotUnlockInvaliPrice = 912,                           // 매장의 잘못된 언락 비용.
        kStoreInvalidSlot = 913,                                     // 잘못된 매장 슬롯 ID.

        kMissionNotExists = 1001,                                   // 미션이 존재하지 않음
        kMissionInvalidId = 1002,                                   // 미션 ID 가 유효하지 않음
        kMissionInvalidNextMissionId = 1003,                        // 다음 미션ID가 유효하지 않음
        kMissionUpdateFailed = 1004,                                // 미션 갱신 실패
        kMissionRemoveFailed = 1005,                                // 미션 삭제 실패
        kMissionAlreadyCleared = 1006,                              // 미션을 이미 클리어함
        kMissionNotCleared = 1007,                                  // 미션을 클리어하지 못함

        /// <summary>
        /// Monster card errors start at 1201, leaving 1101 to 1199 unassigned, even though tutorial
        /// messages use 11xx in MessageType.
        /// </summary>
        kMonsterCardNotExists = 1201,                               // 몬스터 카드가 존재하지 않는 경우
        kMonsterCardDeckNotExists = 1202,                           // 몬스터 카드 덱 정보가 존재하지 않는 경우
        kMonsterCardDeckUpdateFailed = 1203,                        // 몬스터 카드 덱 정보를 갱신하지 못한 경우
        kMonsterCardAlreadyExists = 1204,                           // 존재하는 몬스터 카드에 대해서 추가 생성 시도하는 경우
        kMonsterCardInvalidId = 1205,                               // 잘못된 몬스터 카드 ID 값이 들어온 경우
        kMonsterCardInvalidLevel = 1206,                            // 잘못된 몬스터 카드 최대 레벨 값이 들어온 경우
        kMonsterCardInsertFailed = 1207,                            // 몬스터 카드 DB 저장 실패
        kMonsterCardUpdateFailed = 1208,                            // 몬스터 카드 정보 변경 실패
        kMonsterCardSymbolNotMatched = 1209,                        // 같은 기사단이 아님
        kMonsterCardInvalidGrade = 1210,                            // 잘못된 몬스터 카드 Grade
        kMonsterCardMaterialNotExists = 1211,                       // 몬스터 카드 재료가 DB 에 존재하지 않음
        kMonsterCardStatusInvalidTable = 1212,                      // 몬스터 카드 능력치 테이블 값이 이상함
        kMonsterCardDeleteFailed = 1213,                            // 몬스터 카드 삭제 실패
        kMonsterCardGradeUpgradeNotEnoughLevel = 1214,              // 몬스터 카드 등급 업그레이드 레벨이 부족함
        kMonsterCardActiveSkillInvalidId = 1215,                    // 잘못된 Active Skill ID
        kMonsterCardActiveSkillInvalidLevel = 1216,                 // 잘못된 Active Skill 레벨
        kMonsterCardLockAlreadyStated = 1217,                       // 이미 잠금 된 상태.
        kMonsterCardLocked = 1218,                                  // 몬스터 카드가 잠김.
        kMonsterCardAlreadyEquiped = 1219,                          // 이미 장착한 몬스터 카드.
        kMonsterCardSlotAddFailed = 1220,                           // 재화 부족 등의 이유로 슬롯 추가 실패
        kMonsterCardSlotAddMaxLimit = 1221,                         // 슬롯 최대 수량 도달
        kMonsterCardInExplore = 1222,                               // 몬스터 카드를 탐색중
        kMonsterCardInProfile = 1223,                               // 대표 몬스터 카드
        kMonsterCardEquiped = 1224,                                 // 장착중
        kMonsterCardAlreadyEquipedEquip = 1225,                     // 스킬 등급이 이미 장착된경우
        kMonsterCardDeckInsertFailed = 1226,                        // 덱 생성 실패
        kMonsterCardDeckAlreadyExists = 1227,                       // 이미 존재하는 덱
        kMonsterCardDeckMax = 1228,                                 // 더 이상 덱을 생성할 수 없음
        kMonsterCardNotMatch = 1229,                                // 일치하지 않는 몬스터카드
        kMonsterCardSynthesisMaterialCountInvalid = 1230,           // 잘못된 합성 재료 수
        kMonsterCardSynthesisInvalidGrade = 1231,                   // 잘못된 합성 재료 등급
        kMonsterCardSynthesisInvalidLevel = 1232,                   // 잘못된 합성 재료 레벨

        kEffectInvalidId = 1301,                                  // 잘못된 이펙트 ID
        kEffectInvalidType = 1302,                                // 잘못된 이펙트 Type
        kEffectInvalidApply = 1303,                               // 잘못된 이펙트 적용 대상

        kBuffInsertFailed = 1401,                                   // 버프 추가 실패

        kTutorialInvalidId = 1501,                                  // 잘못된 튜토리얼 ID 가 들어온 경우
        kTutorialInsertFailed = 1502,                               // DB 에 튜토 리얼 데이터를 생성하기 실패한 경우
        kTutorialInvalidState = 1503,                                // DB 에 잘못된 튜토 리얼 데이터인 경우
        kTutorialUpdateFailed = 1504,                                // DB 갱신 실패
        kTutorialAlreadyStart = 1505,                                // 이미 시작된 튜토리얼

        kExploreNotExists = 1601,                                // 존재하지 않는 탐색 데이터
        kExploreInvalidId = 1602,                                // 잘못된 탐색 ID
        kExploreInsertFailed = 1603,                                // 탐색 추가 실패
        kExploreUpdateFailed = 1604,                                // 탐색 갱신 실패
        kExploreDeleteFailed = 1605,                                // 탐색 삭제 실패
        kExploreInvalidState = 1606,                                // 잘못된 상태
        kExploreNotFinish = 1607,                                   // 완료하지 않음.
        kExploreExpired = 1608,                                     // 만료
        kExploreEnergNotEnough = 1609,                              // 에너지가 부족함
        kExploreAlreadyFinished = 1610,                             // 이미 완료함

        kSpinboardAlreadyExists = 1701,                          // 이미 존재하는 훗판
        kSpinboardAlreadyEquiped = 1702,                         // 이미 장착 상태임
        kSpinboardInvalidDataId = 1703,                          // 훗판 데이터 Id가 서버 데이터테이블에 없음.
        kSpinboardNotExsits = 1704,                              // 해금하지 않은 훗판임.
        kSpinboardInsertFailed = 1705,
        kSpinboardChangeFailed = 1706,                              // 훗판 장착 실패.
        kSpinboardLevelNotMatched = 1707,                              // 훗판 장착
        kSpinboardInvalidLevel = 1708,                              // 훗판 레벨 Invalid
        kSpinboardUpdateFailed = 1709,                              // 훗판 레벨업 실패.

        /// <summary>
        /// This is returned when entry is tried at a level whose earlier stages are not cleared.
        /// The shown note refers to the third stage.
        /// </summary>
        kBattleInfiniteInvalidLevel = 1801,                         // 잘못된 레벨로 진입 (3스테이지가 클리어 되지 않음)
        kBattleInfiniteUpdateStaminaFailed = 1802,                  // 입장시 스테미나 차감 실패
        kBattleInfiniteUpdateFailed = 1803,                         // 인피니티 무한 유저 정보 업데이트 실패
        kBattleInfiniteClosed = 1804,                               // 인피니트 배틀 닫힘
        kBattleInfiniteStaminaNotEnough = 1805,                     // 인피니트 배틀 스태미나 부족
        kBattleInfiniteStaminaAlreadyMax = 1806,                    // 이미 스태미너가 충전되어있음.

        kFriendNicknameNotAvailable = 1901,                         // 검색할 수 없는 유저 이름입니다.
        kFriendAlreadyAccepted = 1902,                              // 이미 수락된 친구에게 다시 요청함
        kFriendRequestNotAllow = 1903,                              // 현재 친구 신청이 허용되지 않는 상태
        kFriendCountLimit = 1904,                                   // 친구 최대수에 도달해서 더 이상 친구 신청할 수 없음.
        kFriendTargetFriendCountLimit = 1905,                       // 상대방 친구 최대수에 도달해서 더 이상 친구 신청할 수 없음.
        kFriendInsertFailed = 1906,                                 // DB에 데이터 삽입 실패
        kFriendUpdateFailed = 1907,                                 // DB에 데이터 갱신 실패
        kFriendInfoNotExists = 1908,                                // 친구 데이터 찾을 수 없음.
        kFriendNotRequested = 1909,                                 // 친구 요청을 받은적이 없음.
        kFriendNotFriend = 1910,                                    // 친구가 아님.
        /// <summary>
        /// Friend codes jump from 1911 to 1922. The numbers in between are not assigned.
        /// </summary>
        kFriendPointMax = 1911,                                     // 서버에서 보유할 수 있는 친구 포인트 최대수에 도달함
        kFriendTargetFriendPointMax = 1922,                         // 상대방 친구 포인트 최대수에 도달함
        kFriendAlreadySendPoint = 1923,                             // 이미 친구 포인트를 보냄
        kFriendAlreadyRequested = 1924,                             // 이미 친구 요청을 함
        kFriendAlreadyReceiveReqeust = 1925,                        // 이미 친구 요청을 수신함
        kFriendNotAllow = 1926,                                     // 친구 보낸/대기 인원이 꽉 차서 더이상 요청 할수없음



        // 요일 배틀
        kBattleDayOfWeekEnergyNotEnough = 2001,                     // 에너지가 부족함

        // 필드 레이드
        kBattleFieldRaidNotExists = 2002,                           // 필드 레이드 정보가 존재하지 않는 경우
        kBattleFieldRaidNotOpened = 2003,                           // 열려있지 않은 필드 레이드임
        kBattleFieldRaidClosed = 2004,                              // 닫혀있는 필드 레이드임
        kBattleFieldRaidInsertFailed = 2005,                        // 필드 레이드 데이터 삽입 실패
        kBattleFieldRaidUpdateFailed = 2006,                        // 필드 레이드 데이터 갱신 실패
        kBattleFieldRaidAlreadyCleared = 2007,                      // 필드 레이드 보상을 이미 받았음
        kBattleDayOfWeekEnergyAlreadyMax = 2008,                    // 에너지가 최대로 충전되어있음
        

        /// <summary>
        /// Guild errors take 2101 onward. 2134 to 2143 are not assigned, and guild raid codes
        /// continue at 2144.
        /// </summary>
        kGuildAlreadyJoined = 2101,                                 // 이미 길드에 가입한 상태임
        kGuildInsertFailed = 2102,                                  // DB 에 길드 정보를 삽입 실패
        kGuildNotJoined = 2103,                                     // 유저가 길드에 가입되어있지 않음
        kGuildNotAdmin = 2104,                                      // 길드장이 맞지 않음
        kGuildMemberDeleteFailed = 2105,                            // 길드 맴버 삭제 실패
        kGuildDeleteFailed = 2106,                                  // 길드 삭제 실패
        kGuildNotExists = 2107,                                     // 길드가 없음
        kGuildRequestInsertFailed = 2108,                           // 길드 요청 데이터 삽입 실패
        kGuildJoinNotRequested = 2109,                              // 가입 요청한 길드가 아님
        kGuildMemberInsertFailed = 2110,                            // 길드 맴버 삽입 실패
        kGuildJoinDeleteFailed = 2111,                              // 길드 요청 삭제 실패
        kGuildMemberIncreaseFailed = 2112,                          // 길드 맴버 정보 갱신 실패
        kGuildMemberDecreaseFailed = 2113,                          // 길드 맴버 정보 갱신 실패
        kGuildNotMember = 2114,                                     // 맴버가 아님
        kGuildNoticeInsertFailed = 2115,                            // 길드 공지사항 등록 실패
        kGuildNameChangeFailed = 2116,                              // 길드 이름 변경 실패
        kGuildNameAlreadyExists = 2117,                             // 이미 사용중인 이름
        kGuildEmblemChangeFailed = 2118,                            // 문장 변경 실패
        kGuildAdminChangeFailed = 2119,                             // 길드장 변경 실패
        kGuildMemberTypeChangeFailed = 2120,                        // 길드 타입 변경 실패
        /// <summary>
        /// This is returned when the sub-admin cannot be changed. It is kept apart from the general
        /// member type change failure at 2120.
        /// </summary>
        kGuildSubAdminAlreadyChanged = 2121,                        // 길드 부마스터 변경할 수 없음
        kGuildDescChangeFailed = 2122,                              // 길드 설명 변경 실패
        /// <summary>
        /// A guild admin cannot leave the guild. This code is returned for the leave request rather
        /// than being a general permission error.
        /// </summary>
        kGuildAdmin = 2123,                                         // 길드 마스터임, 탈퇴 할 수 없음
        kGuildAttendanceInsertFailed = 2124,                        // 출석 데이터를 삽입하지 못함
        kGuildNotAttendance = 2125,                                 // 출석하지 않음.
        kGuildAttendanceRewardAlreadyGive = 2126,                   // 이미 출석 보상 받음
        kGuildAttendanceDeleteFailed = 2127,                        // 출석 데이터 삭제 실패
        kGuildAttendanceRewardUpdateFailed = 2128,                  // 출석 보상 데이터 업데이트 실패
        kGuildNoticeDeleteFailed = 2129,                            // 길드 공지사항 삭제 실패
        kGuildRaidEnergyNotEnough = 2130,                           // 길드 레이드 에너지가 부족함
        kGuildRaidNotExists = 2131,                                 // 길드 레이드는 존재하지 않음
        kGuildRaidAlreadyCleared = 2132,
        kGuildRaidEnergyChangeFailed = 2133,                        // 길드 레이드 에너지 변경 실패
        kGuildRaidUpdateFailed = 2144,                              // 길드 레이드 갱신
        kGuildRaidDeleteFailed = 2145,                              // 길드 레이드 삭제
        kGuildRaidInsertFailed = 2146,                              // 길드 레이드 추가
        kGuildRaidNotOpened = 2147,                                 // 길드 레이드 열리지 않음
        kGuildNameOverflow = 2148,                                  // 길드 이름 길이가 한도를 초과함
        kGuildDescOverflow = 2149,                                  // 길드 설명 길이가 한도를 초과함
        kGuildNoticeOverflow = 2150,                                // 길드 공지사항 길이가 한도를 초과함
        kGuildRaidInsertRewardPostFailed = 2151,                    // 길드 보상 입력 실패
        kGuildRaidClosed = 2152,                                    // 닫힌 길드 레이드
        kGuildInvalidName = 2153,                                   // 유효하지 않은 길드명
        kGuildInvalidNotice = 2154,                                 // 유효하지 않은 길드 공지사항
        kGuildInvalidDesc = 2155,                                   // 유효하지 않은 길드 정보
        kGuildRaidDamageUpdateFailed = 2156,                        // 길드 레이드 대미지 갱신 실패
        kGuildRaidCurrentDamageUpdageFailed = 2157,                 // 길드 레이드 현재 대미지 갱신 실패
        kGuildRaidCurrentDamageResetFailed = 2158,                  // 길드 레이드 현재 대미지 초기화 실패
        kGuildRaidRewardAlreadyReceived = 2159,                     // 길드 레이드 보상을 이미 받았음
        kGuildRaidRewardNotClear = 2160,                            // 길두 레이드 보상을 받을 수 없음
        kGuildRaidNotCleared = 2161,                                // 길드 레이드가 클리어되지 않음
        kGuildRewardInsertFailed = 2162,                            // 길드 보상 입력 실패
        kGuildMemberMax = 2163,                                     // 길드 정원이 초과함
        kGuildPointClearFailed = 2164,                              // 길드 포인트를 초기화하지 못함
        kGuildPointIncreaseFailed = 2165,                           // 길드 포인트를 업데이트하지 못함

        // Vip Daily Reward
        kVipInsertFailed = 2201,                                    // Vip 테이블에 추가 실패
        /// <summary>
        /// VIP codes 2201 to 2205 sit after the guild block. 2205 means the benefit quantity has
        /// already been used up.
        /// </summary>
        kVipUpdateFailed = 2202,                                    // Vip 테이블 갱신 실패
        kVipNotExists = 2203,                                       // Vip 데이터 없음
        kVipInvalidId = 2204,                                       // 잘못된 Vip Id
        kVipBenefitValueNotEnough = 2205,                           // Vip 혜택을 받을 수 있는 수량이 다 채워짐

        // 출석 보상
        kAttendanceNotExists = 2301,                             // 출석 데이터가 존재하지 않음
        kAttendanceInvalidId = 2302,                             // 잘못된 출석 보상 ID
        kAttendanceInvalidDay = 2303,                             // 잘못된 출석 일수
        kAttendanceUpdateFailed = 2304,                             // 출석 보상 갱신 실패
        kAttendanceInsertFailed = 2305,                             // 출석 보상 추가 실패
        /// <summary>
        /// This is returned while the wait time before the next reward has not yet passed.
        /// </summary>
        kAttendanceNotTime = 2306,                             // 보상 대기 시간이 아직 아님.

        kBattleWeekScheduleNotExists = 2401,                     // 스케쥴 데이터가 존재하지 않음
        kBattleWeekChanged = 2402,                               // 주간 몬스터가 변경됨
        kBattleWeekEnergyNotEnough = 2403,                       // 주전 몬스터 에너지가 부족함
        kBattleWeekNotAllowMonsterCard = 2404,
        kBattleWeekEnergyChangeFailed = 2405,                    // 주전 몬스터 에너지 변경 실패
        kBattleWeekEnergyAlreadyMax = 2406,                      // 배틀위크 소환석 이미 최대치로 충전 되어있음.



        /// <summary>
        /// Summon codes run 2501 to 2503 and then continue at 2514. 2504 to 2513 are not assigned.
        /// </summary>
        kStoreSummonInvalidId = 2501,                               // 잘못된 소환 ID
        kStoreSummonExpired = 2502,                                 // 소환이 만료됨
        kStoreSummonStockNotExists = 2503,                          // 소환 스톡이 없음
        kStoreSummonInvalidType = 2514,                             //  지원하지 않는 소환 타입 (캐시 또는 재화)
        kStoreSummonFreeNotAllow = 2515,                            // 무료 없음
        kStoreSummonFreeNotTime = 2516,                             // 무료 소환 까지 시간이 아직 남음.
        kStoreSummonFreeUpdateFailed = 2517,                        // 무료 소환 시간 갱신 실패

        /// <summary>
        /// Reward content codes share the 26xx block with the one episode-specific code, 2605.
        /// </summary>
        kRewardContentInsertFailed = 2601,                          // 에피소드 보상 수령 실패
        kRewardContentDeleteFailed = 2602,                          // 에피소드 보상 데이터 삭제 실패
        kRewardContentGiveFailed = 2603,                            // 에피소드 보상 지급 실패
        kRewardContentUpdateFailed = 2604,                          // 에피소드 보상 업데이트 실패
        kEpisodeClearRewardAlreadyClaimed = 2605,                   // 이미 보상 받은 에피소드


        kEventWordCollectInvalidId = 2701,                          // 잘못된 이벤트 단어 모으기 ID
        kEventWordCollectInvalidWord = 2702,                        // 잘못된 단어
        kEventWordCollectAlreadyReceivedMax = 2703,                 // 이미 보상 그룹 최대치
        kEventWordCollectRewardInsertFailed = 2704,                 // 단어 모으기 보상 획득 정보 추가 실패


        /// <summary>
        /// PvP errors are in the 28xx block, while PvP messages use 27xx in MessageType.
        /// </summary>
        kPVPInsertFailed = 2801,                                // PVP 데이터 삽입 실패.
        kPVPUpdateStaminaFailed = 2802,                         // PVP 스테미나 갱신 실패.
        kPVPUpdateFailed = 2803,                                // PVP 유저 정보 갱신 실패.
        kPVPClosed = 2804,                                      // PVP 콘텐츠가 닫힘.
        kPVPStaminaNotEnough = 2805,                            // PVP용 스테미나가 부족
        kPVPDeckNotCompleted = 2806,                            // PVP 출전용 덱을 다 채우지 못함
        kPVPDeckEmptyNotAvailable = 2807,                       // PVP용 덱은 비어있으면 안됨.
        kPVPMatchingFailed = 2808,                              // PVP 매칭 실패
        kPVPInfoNotExists = 2809,                               // PVP 유저 정보가 존재하지 않음
        kPVPMatchInsertFailed = 2810,                           // PVP 매칭 등록 실패
        kPVPMatchAlreadyExpired = 2811,
        kPVPMatchDeleteFailed = 2812,                           // PVP 매칭 정보 지우기 실패
        kPVPStartFailed = 2813,                                 // PVP 경기 시작 실패.
        kPVPStaminaAlreadyMax = 2814,                           // PVP 갱신 스테미나 이미 최대됨.

        
        /// <summary>
        /// Platform account errors use 5xxx, which is a different range from the 10003+ platform
        /// message codes.
        /// </summary>
        kPlatformInvalid = 5001,                                    // 잘못된 플랫폼 유형
        kPlatformRemoveFailed = 5002,                               // 플랫폼 정보 삭제 실패
        kPlatformInvalidId = 5003,                                  // 잘못된 플랫폼 ID
        kPlatformInvalidPassword = 5004,                            // 잘못된 플랫폼 패스워드
        kPlatformUpdateFailed = 5005,                               // 플랫폼 정보 갱신 실패
        kPlatformInsertFailed = 5006,                               // 플랫폼 정보 추가 실패
        kPlatformAlreadyJoined = 5007,                              // 이미 가입된 플랫폼
        kPlatformDisabledFaield = 5008,                             // 계정 이전 실패

        
        kLoginEventInsertFailed = 6001,                             // 로그인 이벤트 실패
        kPurchaseEventInsertFailed = 6002,                          // 구매 이벤트 실패

        
        kRankingRewardNotAvailable = 7001,
        kRankingInvalidType = 7002,

        
        /// <summary>
        /// Code 30001 stands alone in its range, separate from all the server logic blocks.
        /// </summary>
        kNetworkError = 30001,
        
        
        /// <summary>
        /// CBT coupon errors use 40xxx, while coupon messages use 20001 in MessageType.
        /// </summary>
        kCBTCouponAlreadyRequested = 40001,                         // CBT 쿠폰은 한번만 받을 수 있음
        kCBTCouponInsertFailed = 40002,                             // CBT 쿠폰을 받기 실패함

        kStorePackageExpired = 50001,                               // 패키지가 만료됨
        kStorePackageCountLimit = 50002,                            // 수량 초과

        /// <summary>
        /// The shown note says the game server does not use this code. A client may still receive
        /// it from other purchase handling, so it stays reserved at this value.
        /// </summary>
        kPurchaseNotCompleted = 100001,                                     // -, 게임 서버에서는 쓰지 않음 (구매 완료되지 않음 - 유저에 의해서 취소?)
        /// <summary>
        /// Codes 100002 to 100004 describe different outcomes from the Google Play check: the token
        /// failing validation, the token not being consumed, and Google Play itself returning an
        /// invalid result.
        /// </summary>
        kPurchaseTokenInvalid = 100002,                                     // 구글 Play 로부터 받은 토큰값이 검증시 유효하지 않은 값 (우리의 Key 값을 조작? 환불된 토큰값?)
        kPurchaseNotConsumed = 100003,                                      // 구글 Play 에서 토큰값에 대해서 Consume 되지 않았으며 Consume 하지 못함
        kPurchaseInvalid = 100004,                                          // 구글 Play 로부터 직접 검증한 값이 무효하다는 리턴값을 받음.
        /// <summary>
        /// The purchase flow goes in this order: store the ready transaction, log it after
        /// completion, then delete the ready record. Codes 100005, 100006 and 100011 mark failure
        /// at each of those steps.
        /// </summary>
        kPurchaseTransactionInsertFailed = 100005,                          // 구매 준비 후 구매 진행시 데이터베이스에 정보 저장 실패
        kPurchaseLogInsertFailed = 100006,                                  // 구매 완료 후 데이터베이스 안에 있는 구매 준비 데이터에 대한 로그 테이블 저장 실패
        kPurchaseTransactionNotExists = 100007,                             // 없는 구매 준비 데이터 - 우리가 받지 못한 구매 정보
        /// <summary>
        /// Codes 100008 to 100010 and 100016 each reject a purchase whose product ID, package name,
        /// platform or developerPayload differs from what was recorded at the ready step.
        /// </summary>
        kPurchaseIdNotMatch = 100008,                                       // 구매하기 전 정보와 구매한 정보의 상품 ID 가 맞지 않음
        kPurchaseBundleIdNotMatch = 100009,                                 // 구매하기 전 정보와 구매한 정보의 패키지명이 맞지 않음
        kPurchasePlatformNotMatch = 100010,                                 // 구매하기 전 정보와 구매한 정보의 플랫폼이 맞지 않음
        kPurchaseTransactionDeleteFailed = 100011,                          // 구매 로그 테이블 저장 후 구매 준비 데이터 삭제 실패
        kPurchaseRewardInvalid = 100012,                                    // 구매 처리과정에서 잘못된 구매 보상 데이터 오류
        kPurchaseTransactionAlreadyFinished = 100013,                       // 이미완료된 구매 요청
        kPurchaseTransactionInvalidState = 100014,                          // 유효하지 않은 상품 상태
        kPurchasePackageInsertFailed = 100015,                              // 구매후 매장 패키지 추가 실패
        kPurchaseDeveloperPayloadNotMatch = 100016,                         // 구매하기 전 정보와 구매한 정보의 developerPayload가 맞지 않음
        kPurchaseInvalidReceipt = 100017,                                   // 유효하지 않은 구매 영수증

        /// <summary>
        /// Coupon errors use the 200xxx range. A key can be refused because it was already used on
        /// the server (200002) or because its group was already used (200003).
        /// </summary>
        kCouponInvalidKey = 200001,                                         // 잘못된 쿠폰 키
        kCouponAlreadyUsedKey = 200002,                                     // 이미 서버에서 사용한 키
        kCouponAlreadyUsedGroup = 200003,                                   // 이미 해당 그룹에서 사용되었던 쿠폰 키
        kCouponExpired = 200004,                                            // 쿠폰 만료됨
        kCouponGroupUsedInsertFailed = 200005,                              // 이미 사용중인 쿠폰 등록 실패
        kCouponUpdateFailed = 200006,                                       // 이미 사용중인 쿠폰 정보 갱신 실패

        /// <summary>
        /// Battle comics coupon errors use 300101, which matches the xx101 pattern of its message
        /// codes (50101).
        /// </summary>
        kBattleComicsCouponNotExists = 300101,                              // 배틀 코믹스 쿠폰이 존재하지 않음
        kBattleComicsCouponAlreadyReceivedByDevice = 300102,                // 이미 배틀 코믹스 쿠폰을 받았음

        /// <summary>
        /// Names the client's error receivers handle (session, time-out, ban, maintenance,
        /// refresh and relogin cases...), numbered from 400001 after every code above.
        /// </summary>
        kSessionExpired = 400001, kTimeOut = 400002, kDoNotBuy = 400003, kResourcePriceDifferent = 400004,
        kServerInteralError = 400005, kGoogleServerVersionLow = 400006, kCashServerVersionLow = 400007,
        kServerRunningMaintenance = 400008, kValidationExpired = 400009, kBlocked = 400010,
        kPrePostInfoDifferent = 400011, kPostInfoDifferent = 400012, kDB_FieldRaidDefNotExist = 400013,
        kDB_FieldRaidPhaseNotExist = 400014, kDB_FieldRaidPhaseRewardNotExist = 400015, kDBFriendPointExpired = 400016,
        kDB_GuildRaidDefNotExist = 400017, kDB_GuildRaidPhaseNotExist = 400018, kDB_GuildRaidMonsterHPNotExist = 400019,
        kDB_GuildRaidPhaseRewardNotExist = 400020, kDB_GuildRaidUserLogNotExist = 400021,
        kDB_GuildRaidMemberBuffDefNotExist = 400022, kDB_GuildRaidGuildBuffNotExist = 400023,
        kProgressIncorrect = 400024, kValueNotEnough = 400025, kTooFewNumber = 400026, kTooManyNumber = 400027,
        kDBDungeonPointLocked = 400028, kDBDungeonPointNotPurchasable = 400029, kDBDungeonPointNotExist = 400030,
        kDBDungeonPointOver = 400031, kDBDungeonPointWrongDate = 400032, kDBDungeonPointWaveOver = 400033,
        kDBDungeonPointMonsterOver = 400034, kDBDungeonPointMonsterAverageOver = 400035, kDBDungeonPointWaveSizeOver = 400036,
        kDBDungeonPointMonsterSizeOver = 400037, kAdventureLocked = 400038, kAdventureNotExist = 400039,
        kAdventureNotPurchasable = 400040, kAdventureNotWithdraw = 400041, kAdventureOver = 400042,
        kAdventureTimeSync = 400043, kAdventureWrongDate = 400044, kAdventureWrongDay = 400045,
        kAdventurePurchased = 400046, kMailDoesnot_Exist = 400047, kMailPointDifferent = 400048,
        kMailResourceAddFail = 400049, kMailResourceLack = 400050, kGuildRaid_MemberNotExist = 400051,
        kGuildRaidMemberNotParticipated = 400052, kGuildRank_NotExist = 400053, kGuildReward_NotExist = 400054,
        kGuildReward_AlreadyReceived = 400055, kGuildReward_OverFlow = 400056, kGuildReward_ValueDifferent = 400057,
        kTournament_CurrentPhaseNotWithdraw = 400058, kSocial_FriendShipQuitInDeletedState = 400059,
        kSocial_FIND_FRIENDSHIP_COUNT_ZERO = 400060, kTournament_LastPhaseNotInJoingStage = 400061,
        kTournament_LastPhaseNotWithdraw = 400062, kTournament_StageOver = 400063, kTournament_TargetNotExist = 400064,
        kModifyWithOutTool = 400065, kModifyWithTool = 400066, kNanoCacheDeserializedFail = 400067,
        kNanoError_GreaterEqualCachedTimestamp = 400068, kNoUserInformation = 400069, kNoFullLoginhistoryuser = 400070,
        kCashResponseFailed = 400071, kGeneral = 400072, kNoParameter = 400073, kCountOver = 400074,
        kDB_OrderItemListEmpty = 400075, kDB_ItemListEmpty = 400076, kDB_UserResourceInfoEmpty = 400077,
        kExidElement_Or_TransitionFail = 400078, k_update_userSummaryData_415 = 400079, kNotFoundShardPointData = 400080,
        kShardPointMonsterAverageOver = 400081, kShardPointCharacterDeathOver = 400082, kUserSummaryNotExist = 400083,
        kSum_AdventurePassNotExist = 400084, kDB_DailyMissionGroupEmpty = 400085, kDB_WeeklyMissionGroupEmpty = 400086,
        kDB_AchievementGroupEmpty = 400087, kSum_InfestDataNotFound = 400088, kNotFoundMissionBoxReward = 400089,
        kDB_TournamentRewardNotFound = 400090, kinfinity_dungeon_difficult_no_exist = 400091,
        kRedis_SetNanoCache = 400092, kRedis_GetNanoCache = 400093, kSocial_OppositeUserNotExist = 400094,
        kSocial_OppositeUidNotExist = 400095, kSocial_FriendShipAlreadyExist = 400096, kSocial_MyFriendShipListMaxSizeOver = 400097,
        kSocial_OppositeFriendShipListMaxSizeOver = 400098, kSameSocialFriendshipRequestedRegister = 400099,
        kAlreadyFriendship_In_DeleteState = 400100, kCantRequest_ByDisconn_In_UserData = 400101,
        kSameDeletedFriendshipRequestedRegister = 400102, kSameFriendListWriteData = 400103,
        kGuildRechargeCheckFail = 400104, kGuildLeaveCheckFail = 400105, kGuildRaidUserLogWriteFail = 400106,
        kGuildRaidGuildClear = 400107, kGuildDefenseLineUpWriteFail = 400108, kGuild_AssistTrial = 400109,
        kGuild_PlayPermissionDenied = 400110, kGuild_JoinRequestCancel = 400111, kGuildRecharge_Not_equal_sum_number = 400112,
        kGuildRecharge_Not_equal_supportStatus = 400113, kGuildRechargeWriteFail = 400114,
        kGuildLeaveCheck_over_sum_number = 400115, kGuildLeaveWriteFail = 400116, kGuild_NotParticipatedUser = 400117,
        kGuildMaxUserScoreNotExist = 400118, kGuild_NotLastPhase = 400119, kDBPromotionCode_RegisterRewardError = 400120,
        kDB_PromotionCode_RewardCountOverFlow = 400121, kPost_ReadNotExist = 400122, kPost_AlreadyReceived = 400123,
        kPost_DividedOverFlow = 400124, kGuildName_InvalidCharacters = 400125, kGuildName_NotAvailable = 400126,
        kGuildRechargeCheckAlreadyRecharged = 400127, kGuildRechargeCheckFull = 400128, kGuildLeaveCheckUnderMemberRankFail = 400129,
        kGuildLeaveCheckTarget = 400130, kGuildLeaveCheckOwner = 400131, kGuildLeaveCheckFatigue = 400132,
        kGuildLeaveCheckReadyState = 400133, kGuildLeaveCheckPlaying = 400134, kGuildRewardWriteFail = 400135,
        kGuild_NotEnoughtAccountLevel = 400136, kGuild_JoinRequestRefuse = 400137, kGuild_JoinRequestFull = 400138,
        kGuild_JoinRequestSearchFail = 400139, kGuild_JoinRequested = 400140, kDB_GuildRaidMaxDamageUserNotExist = 400141,
        kLogin_NotFollow = 400142, kLogin_NotCurrentUserLog = 400143, kLogin_DataDifferWithLastLogout = 400144,
        kLoginH_DoesnotLogOut = 400145, kLoginH_Doesnot_FullLogin = 400146, kLoginH_ShutDown_Required = 400147,
        k_userSummary_Error_1209 = 400148, kTransaction_RetryExceeded = 400149, kTransaction_RetryOverFlow_by_Validate_Error = 400150,
        kTransaction_RetryOverFlow_by_Server_Error = 400151, kTransaction_DB_OldId = 400152,
        kTransaction_DB_111 = 400153, kNotFoundUser_Who_May_Be_compensation = 400154, kInvalidProtocol = 400155,
        k_DB_Update_Get_Error = 400156, kInvalidGlobalServerIp = 400157, kIDGeneratorMaxSizeOver = 400158,
        kPracticeParty_Player_Loss = 400159, kCachingFailureByEmptyTSMemory = 400160, kBilling_RequestValidationBeforeCache = 400161,
        k_Insert_userResourceInfo_Error = 400162, k_update_UserDailyData_For_LastLoginDate_Error = 400163,
        k_update_userDailyData_Error = 400164, k_insert_userDailyLogData_Error = 400165, k_insert_IDGenerator_Error = 400166,
        k_update_IDGenerator_Error = 400167, k_update_UsersIncompleteProgress_Error_207 = 400168,
        k_update_DS_Equipment_Error = 400169, k_insert_DS_Costume_Error = 400170, k_insert_DS_Rune_Error = 400171,
        k_DB_Update_Error_213 = 400172, k_insert_DS_Scroll_Error = 400173, k_update_DS_Character_Error = 400174,
        k_update_DS_Pet_Error = 400175, k_DB_Update_Error_222 = 400176, k_DB_Update_Error_223 = 400177,
        k_insert_UsersIncompleteProgress_Error_224 = 400178, k_insert_DS_Scroll_Error_225 = 400179,
        k_insert_DS_AccessoryList_Error_226 = 400180, k_insert_DS_Costume_Error_227 = 400181,
        kSocial_FriendShipRequestListMaxSizeOver = 400182, kSocial_MyFriendShipRequestListMaxSizeOver = 400183,
        k_update_userSummary_Error_1908 = 400184, k_update_userSummary_Error_108 = 400185,
        k_delete_Invent_Error_109 = 400186, k_insert_updateDS_110 = 400187, k_delete_DS_Equipment_Error_111 = 400188,
        k_delete_DS_Rune_Error_112 = 400189, k_delete_DS_Scroll_Error_113 = 400190, k_delete_Invent_Error_115 = 400191,
        k_updata_DS_Equipment_Error_116 = 400192, k_delete_DS_Equipment_Error_117 = 400193,
        k_insert_DS_Costume_Error_118 = 400194, k_updata_DS_Costume_Error_119 = 400195, k_updata_DS_Rune_Error_120 = 400196,
        k_delete_DS_Rune_Error_121 = 400197, k_update_DS_Scroll_Error_122 = 400198, k_delete_DS_Scroll_Error_123 = 400199,
        k_update_DS_Equipment1_Error_124 = 400200, k_update_DS_Costume1_Error_125 = 400201,
        k_update_UsersInCompleteProgress_Error_21 = 400202, k_update_UsersInCompleteProgress_Error_22 = 400203,
        k_update_UsersInCompleteProgress_Error_23 = 400204, k_update_NonRecoveryData_Error = 400205,
        k_delete_IDGenerator_Error = 400206, k_Update_userSummary_Error_401 = 400207, k_update_userResource_Error = 400208,
        k_userResourceInfo_Error_407 = 400209, k_userResourceInfo_Error = 400210, k_asset_setup_failed = 400211,
        k_Insert_userResourceInfo_Error_414 = 400212, k_update_userDailyData_Error_416 = 400213,
        k_update_userDailyData_E417 = 400214, k_insert_userPromotionData_Error_418 = 400215,
        k_insert_userSummaryData_501 = 400216, k_update_userDailyLogData_503 = 400217, k_update_userAchievementData_504 = 400218,
        k_update_userNotificationData_Error_505 = 400219, k_insert_userDailyLogData_Error_506 = 400220,
        k_update_userDailyLogData_Error_507 = 400221, k_update_Fullleveluser_Error_508 = 400222,
        k_insert_DB_userBanInfo_Error_509 = 400223, k_update_Fullleveluser_Error_510 = 400224,
        k_Insert_UsersInframeMission_Error_1701 = 400225, k_update_UsersInframeMission_Error_1702 = 400226,
        k_update_userAchievementData_Error_1704 = 400227, k_insert_userAchievementData_Error_1705 = 400228,
        k_update_userAchievementData_Error_1706 = 400229, k_update_userDailyMissionData_Error_1709 = 400230,
        k_update_UserSummaryEventData_Error_302 = 400231, k_insert_UserSummaryEventData_Error_303 = 400232,
        k_update_UserDailyEventData_Error_304 = 400233, k_insert_UserDailyEventData_Error_305 = 400234,
        k_update_UserWeeklyEventData_Error_306 = 400235, k_insert_UserWeeklyEventData_Error_307 = 400236,
        k_DB_UpdateSumForInfinityDungeonMatch_Error_308 = 400237, k_Insert_DB_UsersInframePromotionData_Error_2001 = 400238,
        k_isnert_userDailyMissionData_Error = 400239, k_insert_weekly_userDailyMissionData_Error = 400240,
        k_update_weekly_userDailyMissionData_Error = 400241, k_insert_userAchievementData_Error = 400242,
        k_update_UsersIncompleteProgress_Error_2305 = 400243, k_update_UsersIncompleteProgress_Error_5001 = 400244,
        k_update_userAchievementData_Error = 400245, k_insert_userResourceLogData_Error = 400246,
        k_insert_PurchaseHistory_Error = 400247, k_update_userDailyData_0005 = 400248, k_update_userSummary_01_Error_5006 = 400249,
        k_update_UsersInCompleteProgress_Error_1502 = 400250, k_update_UsersInCompleteProgress_Error_1503 = 400251,
        k_update_UsersInCompleteProgress_Error_1504 = 400252, k_update_UsersInCompleteProgress_Error_1505 = 400253,
        k_insert_userSummary_Error = 400254, k_update_userSummary_Error = 400255, k_update_DCCharacterDataSetList_Error = 400256,
        k_Insert_userBill_Error = 400257, k_DB_Insert_SumSterilizeTelephone_Error_2205 = 400258,
        k_update_UsersIncompleteprogress_Error_1802 = 400259, k_update_userSummaryEventData_Error_1301 = 400260,
        k_insert_UserEventData_Error_1302 = 400261, k_DB_Update_SumGuildUser_Error_1303 = 400262,
        k_Update_userSummary_Error_332 = 400263, k_insert_userSummaryData_Error_333 = 400264,
        k_update_UsersInCompleteProgress_Error_1401 = 400265, k_update_userDailyData_2022_04_26_34 = 400266,
        k_update_UsersIncompleteProgress_Error_35 = 400267, k_insert_update_userDsData_Error_36 = 400268,
        kErrorPacket_PayloadTooLargeException = 400269, kErrorPacket_InvalidProtocolBufferException = 400270,
        kErrorPacket_InvalidWireTypeException = 400271, kErrorPacket_InvalidEndGroup = 400272,
        k_update_UsersIncompleteProgress_Error_100005 = 400273, k_update_userResource_Error_100006 = 400274,
        k_update_userResource_Error_100007 = 400275, k_updata_userResource_Error_100008 = 400276,
        kErrorPacket_InvalidDataTypeException = 400277, k_updata_userResoure_Error_100010 = 400278,
        kErrorPacket_InvalidMessageTypeException = 400279, k_update_UserSummary_Error_100012 = 400280,
        k_updata_userDailyData_100013 = 400281, k_updata_userSummaryData_100014 = 400282,
        k_delete_IDGenerator_Error_100015 = 400283, k_update_userResourceInfo_Error_100016 = 400284,
        kLogin_Success_Really_DataDiffer = 400285, kLoginH_getValidationObject_Fail = 400286,
        kLoginH_DoAfterLogin_Fail = 400287, kForcedQuitDataCheckInvalid = 400288, k_insert_DS_Rune_Error_228 = 400289,
        kCachingFailure = 400290, kFacebookProfileNotMatched = 400291, kFacebookTokenExpired = 400292,
        kFacebookWebViewAbort = 400293, kInvalidNickName = 400294, kInvalidSelectedFacebookId = 400295,
        kAdjustWebViewAbort = 400296, kAdjust_RequestTrackerToken_Fail = 400297, kAdjust_RequestTrackerToken_Fail_InvalidFormat = 400298,
        kNotFoundUser_OR_PostHis = 400299, kBilling_CacheRegisterFailed = 400300, kBilling_ForceRequestValidationResponse = 400301,
        kDB_TransactionNotExist = 400302, kBilling_DeveloperPayloadIsNotFound = 400303, kDB_Credid_Production_History_Failed = 400304,
        kCachingDeserializeFailure = 400305, kMainCacheWriteIsFailed = 400306, kForce_Relogin_Equip_Max_Over = 400307,
        kInvalid_Email = 400308, kNotFound_AccessToken = 400309, kDB_CouldNotFind_RaceInfinityData = 400310,
        kIDGeneratorNotExistsById_On_DB_Error = 400311, kDB_IdGenerator_GlobalId_InitialValueCreationFail = 400312,
        kTransaction_0_Duplicated = 400313, k_update_userSummary_2502 = 400314, k_userSummary_Error_2503 = 400315,
        kMatch_Rival_Not_Found = 400316, kMatching_State_Already_Matched = 400317,
    }
}
