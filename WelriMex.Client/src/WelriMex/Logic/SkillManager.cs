using System;


namespace WelriMex.Logic
{
	// 액티브 스킬 종류
	public enum SkillActiveOption
	{
		kInvalid = 0,
		kCurrentDamagePer = 1,						// 현재 데미지의 n%		
		kMonsterCardDamagePer = 2,					// 몬스터 카드 공격력의 n%		
		kMaxHpPerHeal = 3,							// 몬스터 최대 HP의 n%만큼 회복		
		kMonsterCardHpPerHeal = 4,					// 몬스터 카드 최대 HP의 n%만큼 회복		
		/// <summary>
		/// This shares value 6 with SkillActiveTarget.kRespinCount.
		/// </summary>
		kRespinCount = 6,							// 리스핀 횟수
		kAttackEnermyFromMonsterCardOffencePower = 7,// 몬스터 카드 공격력에 의존하여 몬스터를 공격
		kDamageReductionRatePerDuration = 8,		// 지속 동안(1회) 받는 데미지 감소율
		kAttackEnermyAndLifeSteal = 9,				// 몬스터를 공격하고 데미지의 일정 비율만큼 체력 회복
		kDamagePerDuration = 11,					// 지정한 턴 동안 몬스터 카드의 Damage 증가
		kDefencePerDuration = 12,					// 지정한 턴 동안 몬스터 카드의 Defence 증가
		kReduceSkillTurn = 13,						// 스칼렛에서 스킬 턴을 감소
		kDodgePerDuration = 14,						// 회피율 증가(확률)
		kLifeRegenPerDuration = 15,					// 라이프 리젠		
		kAttackTurn = 21,							// 공격 턴
		kDamageReducePerDuration = 31,				// 데미지 감경
        kDefenceReducePerDuration = 32,				// 방어력 감소
		kBeHammer = 41,								// 해머 속성
		kBeSword = 42,								// 소드 속성
		kBeBow = 43,								// 보우 속성
		kBeWand = 44,								// 완드 속성
		kBeWild = 45,								// 와일드 속성
		kDamageReflection = 51,						// 데미지 반사
		kSlotProbDuration = 61,						// 슬롯 타겟 확률 증가			
		kPatternReset = 71,							// 반복 스핀 기회 증가		
		kOneMoreSpin = 81,							// 한 판 더
	}

	// 액티브 스킬 타겟
	public enum SkillActiveTarget
	{
		kInvalid = 0,			
		kTotalDamage = 1,							// 누적 데미지		
		kPlayerHp = 2,								// 유저 HP		
		kSelfCharacter = 4,							// 자신			
		kMonsterHp = 5,								// 몬스터 HP		
		kRespinCount = 6,							// 리스핀 횟수		
		kAllHammerCard = 11,						// 해머 카드		
		kAllSwordCard = 12,							// 소드 카드		
		kAllBowCard = 13,							// 보우 카드		
		kAllWandCard = 14,							// 완드 카드		
		kAllMonsterCard = 15,						// 몬스터 카드 전체 카드		
		kFrontEnemyAttackCount = 21,				// 전방 적 공격 횟수			
		kBackEnemyAttackCount = 22,					// 후방 적 공격 횟수		
		kAllEnemyAttackCount	= 23,				// 전체 공격 횟수		
		kAllHammerEnemy = 31,						// 모든 해머 적군		
		kAllSwordEnemy = 32,						// 모든 소드 적군		
		kAllBowEnemy = 33,							// 모든 보우 적군	
		kAllWandEnemy = 34,							// 모든 완드 적군		
		kAllEnemy = 35,								// 모든 적군				
		kFirstWheelSymbols = 41,					// 첫번째 줄 심볼		
		kSecondWheelSymbols = 42,					// 두번째 줄 심볼		
		kThirdWheelSymbols = 43,					// 세번째 줄 심볼		
		kFourthWheelSymbols = 44,					// 네번째 줄 심볼		
		kFifthWheelSymbols = 45,					// 다섯번째 줄 심볼		
		kAllHammerSymbols = 46,						// 모든 해머 줄 심볼		
		kAllSwordSymbols = 47,						// 모든 소드 줄 심볼		
		kAllBowSymbols = 48,						// 모든 보우 줄 심볼		
		kAllWandSymbols = 49,						// 모든 완드 줄 심볼		
		kRandomSymbols = 51,						// 심볼 랜덤으로		
		kHammerProb = 61,							// 해머 확률		
		kSwordProb = 62,							// 소드 확률		
		kBowProb = 63,								// 보우 확률		
		kWandProb = 64,								// 완드 확률		
		kWildProb = 65,								// 와일드 확률		
		kLuckyProb = 66,							// 럭키 확률		
		kDeathProb = 67,							// 데스 확률		
		kNumberOfHammerSymbol = 71,					// 해머 심볼 갯수		
		kNumberOfSwordSymbol = 72,					// 소드 심볼 갯수		
		kNumberOfBowSymbol = 73,					// 보우 심볼 갯수		
		kNumberOfWandSymbol = 74,					// 완드 심볼 개수		
		/// <summary>
		/// Board symbols matching a card: kMatchSlotSimbol + n - 1 stands for SlotType n, up to
		/// kMatchSlotAll (SlotType 4).
		/// </summary>
		kMatchSlotSimbol = 81,
		kMatchSlotAll = 84,
	}

	// 액티브 스킬 타겟 타입
	public enum SkillActiveTargetType
	{
		kInvalid = 0,
		kMonsterCard = 1,						// 몬스터 카드		
		kMonster = 2,							// 몬스터			
		kBoard = 3,								// 보드			
		kSelfCharacter = 4,						// 자기자신			
		kTotalDamage = 11,						// 누적 데미지		
		kPlayerHp = 12,							// 플레이어 Hp		
		kRespinCount = 13,						// 리스핀 횟수		
		kSlotProb = 14,							// 슬롯 확률		
		kTurn = 15,								// 턴		
	}


	// 리더 스킬 종류
	public enum SkillLeaderOption
	{
		kInvalid = 0,									
		kAttackPer = 1,							// 공격력 상향
		kDefencePer = 2,						// 방어력 상향		
		kHpPer = 3,								// 체력 상향		
		kReduceSkillTurnAtStart = 4,			// 전투 시작 시 스킬 터턴 감소		
		kHealOfMaxHealthPointPercent = 21,		// 체력 회복 재설정	
		kIncreaseTotalAttackPointForNormalMonster = 31,	// 전체 공격 횟수 증가(일반 몬스터)	
		kIncreaseTotalAttackPointForBossMonster = 32,	// 전체 공격 횟수 증가(보스 몬스터)
	}

	// 리더 스킬 타겟
	public enum SkillLeaderTargetType
	{
		kInvalid = 0,	
		kAllFistType = 1,						// 해머 몬스터 카드		
		kAllSwordType = 2,						// 소드 몬스터 카드		
		kAllBowType = 3,						// 보우 몬스터 카드		
		kAllMagicType = 4,						// 완드 몬스터 카드		
		kAllType = 5,							// 몬스터 카드 전체 		
		kHammerProb = 11,						// 해머 확률		
		kSwordProb = 12,						// 소드 확률		
		kBowProb = 13,							// 보우 확률		
		kWandProb = 14,							// 완드 확률		
		kWildProb = 15,							// 와일드 확률		
		kLuckyProb = 16,						// 럭키 확률		
		kDeathProb = 17,						// 데스 확률		
		kMonsterCardSymbol_Hammer_Sword = 21,	// 해머와 소드 카드만 		
		kMonsterCardSymbol_Hammer_Bow = 22,		// 해머와 보우 카드만		
		kMonsterCardSymbol_Hammer_Wand = 23,	// 해머와 완드 카드만		
		kMonsterCardSymbol_Sword_Bow = 24,		// 소드와 보우 카드만		
		kMonsterCardSymbol_Sword_Wand = 25,		// 소드와 완드 카드만		
		kMonsterCardSymbol_Bow_Wand = 26,		// 보우와 완드 카드만		
		kMonsterCardSymbol_Hammer_Sword_Bow = 27,// 해머와 소드와 보우 카드만		
		kMonsterCardSymbol_Hammer_Sword_Wand = 28,// 해머와 소드와 완드 카드만		
		kMonsterCardSymbol_Hammer_Bow_Wand = 29,// 해머와 보우와 완드 카드만		
		kMonsterCardSymbol_Sword_Bow_Wand = 30,	// 소드와 보우와 완드 카드만		
		kCharacterDeath_1 = 31,					// 캐릭터 1명 사망		
		/// <summary>
		/// The suffix number runs from 1 to 6 and maps to grades D, C, B, A, S, R in order.
		/// </summary>
		kMonsterCardGrade_1 = 41,				// D등급 몬스터 카드		
		kMonsterCardGrade_2 = 42,				// C등급 몬스터 카드		
		kMonsterCardGrade_3 = 43,				// B등급 몬스터 카드		
		kMonsterCardGrade_4 = 44,				// A등급 몬스터 카드		
		kMonsterCardGrade_5 = 45,				// S등급 몬스터 카드		
		kMonsterCardGrade_6 = 46,				// R등급 몬스터 카드		
		kMonsterCardEquipmentGrade_1 = 51,		// D등급 장비착용 몬스터 카드		
		kMonsterCardEquipmentGrade_2 = 52,		// C등급 장비착용 몬스터 카드		
		kMonsterCardEquipmentGrade_3 = 53,		// B등급 장비착용 몬스터 카드		
		kMonsterCardEquipmentGrade_4 = 54,		// A등급 장비착용 몬스터 카드		
		kMonsterCardEquipmentGrade_5 = 55,		// S등급 장비착용 몬스터 카드		
		kMonsterCardEquipmentGrade_6 = 56,		// R등급 장비착용 몬스터 카드		
		kMonsterCardAttackPowerLowerThanLeader = 61,// 리더 스킬에 등록된 몬스터 카드보다 공격력 낮은 카드라면		
		kMonsterCardDefencePowerLowerThanLeader = 62,// 리더 스킬에 등록된 몬스터 카드보다 방어력 낮은 카드라면		
		kMonsterCardHealthPointLowerThanLeader = 63,// 리더 스킬에 등록된 몬스터 카드보다 체력 낮은 카드라면		
	}

	// 몬스터 스킬 종류
	public enum SkillMonsterOption
	{
		kInvalid = 0,
		kNone = 1,								// 아무 일 없음			
		kMonsterMaxHpPer = 2,					// 몬스터 Max HP 증가			
		kAttackPerDuration = 11,					// 지정한 턴 동안 몬스터 카드의 Damage 감소			
		kDefencePerDuration = 12,					// 지정한 턴 동안 몬스터 카드의 Defence 감소			
		kChangeTypeToHammer = 13,				// 몬스터 타입을 해머로 변경			
		kChangeTypeToSword = 14,				// 몬스터 타입을 소드로 변경			
		kChangeTypeToBow = 15,					// 몬스터 타입을 보우로 변경			
		kChangeTypeToWand = 16,					// 몬스터 타입을 완드로 변경			
		kReduceAttackPerDuration = 21,			// 몬스터의 공격력 감소율			
		kReduceDefencePerDuration = 22,			// 몬스터의 방어력 감소율			
		kIncreaseSkillTurn = 23,				// 몬스터의 스킬턴 증가			
		kCannotUseCard = 24,					// 몬스터 카드 사용 금지			
		kBuffRemove = 25,						// 현재 등록된 버프 리스트 해제			
		kEquipmentStatRemove = 26,				// 장비 착용 효과 해제			
		kCannotUseActiveSkill = 27,				// 몬스터 액티브 스킬 봉인			
		kReduceSlotProbDuration = 31,			// 몬스터 액티브 스킬을 사용하면 특정 심볼의 확률을 감소시킴			
		kCannotUseRespin = 41,					// 리스핀 권한을 봉인			
		kPlayerMaxHpPerReduce = 51,				// 플레이어 Max Hp 감소			
		kPlayerHpPerReduce = 52,				// 다음 턴 시작 시 플레이어 Hp를 끄 양만큼 감소(현재 체력)			
		kPlayerHpPerReflect = 53,				// 받은 데미지만큼 몬스터의 HP 회복 ( 현재체력 받는데미지 - 즉 다음턴 시작시 체력회복 시켜주는 방식 이라 그렇묵ㅁ )			
		kReduceDamagePerHp = 54,				// 플레이어 HP가 n 퍼센트 이하일 경우 가하는 데미지를 n 퍼센트로 감소시킴			
		kFixSlot = 61,							// 슬롯 심볼 고정			
		kFixSlotColumn = 62,					// 슬롯 열(코스) 고정			
		kFixSlotLine = 63,						// 슬롯 행(라인) 고정			
		kLockSlot = 64,							// 슬롯 특정 위치 고정			
	}

	// 몬스터 스킬 타겟
	public enum SkillMonsterTarget
	{
		kInvalid = 0,							
		kNone = 1,								// 대상 없음			
		kFrontMonster = 2,						// 앞칸 몬스터			
		kAllHammerMonster = 11,					// 해머 몬스터 전체			
		kAllSwordMonster = 12,					// 소드 몬스터 전체			
		kAllBowMonster	 = 13,					// 보우 몬스터 전체			
		kAllWandMonster  = 14,					// 완드 몬스터 전체			
		kAllMonster		 = 15,					// 몬스터 전체			
		kUseMonster		 = 16,					// 몬스터 자기 자신			
		kAllHammerCard = 21,					// 해머 몬스터 카드 전체			
		kAllSwordCard = 22,						// 소드 몬스터 카드 전체			
		kAllBowCard = 23,						// 보우 몬스터 카드 전체			
		kAllWandCard = 24,						// 완드 몬스터 카드 전체			
		kAllMonsterCard = 25,					// 몬스터 카드 전체			
		kRandomOneCard = 26,					// 몬스터 카드 랜덤 1개			
		kRandomTwoCard = 27,					// 몬스터 카드 랜덤 2개			
		kRandomThreeCard = 28,					// 몬스터 카드 랜덤 3개			
		kHammerProb = 31,						// 해머 확률			
		kSwordProb = 32,						// 소드 확률			
		kBowProb = 33,							// 보우 확률			
		kWandProb = 34,							// 완드 확률			
		kWildProb = 35,							// 와일드 확률			
		kLuckyProb = 36,						// 럭키 확률			
		kDeathProb = 37,						// 사망 확률			
		kBoardHammer = 61,						// 보드 해머 몬스터			
		kBoardSword = 62,						// 보드 소드 몬스터			
		kBoardBow = 63,							// 보드 보우 몬스터			
		kBoardWand = 64,						// 보드 완드 몬스터			
		kBoardFirstColumn = 71,					// 보드 1 열(코스)과 덱 제일 앞칸 몬스터			
		kBoardSecondColumn = 72,				// 보드 2 열(코스)과 덱 2번째 앞칸 몬스터			
		kBoardThirdColumn = 73,					// 보드 3 열(코스)과 덱 3번째 앞칸 몬스터			
		kBoardFourthColumn = 74,				// 보드 4 열(코스)과 덱 4번째 앞칸 몬스터			
		kBoardLastColumn = 75,					// 보드 5 열(코스)과 덱 마지막 몬스터			
		/// <summary>
		/// Each line holds three board numbers, so line n covers numbers 3n-2 to 3n. For example,
		/// line 2 covers 4, 5 and 6, and 12 cells in all.
		/// </summary>
		kBoardFirstLine = 81,					// 보드 1라인(No 1, 2, 3)			
		kBoardSecondLine = 82,					// 보드 2라인(No 4, 5, 6)			
		kBoardThirdLine = 83,					// 보드 3라인(No 7, 8, 9)			
		kBoardLastLine = 84,					// 보드 5라인(No 10, 11, 12)			
		kBoardRandom = 91,						// 보드 무작위로 선택(No=1~12)			
	}

	// 몬스터 스킬 타겟 타입
	public enum SkillMonsterTargetType
	{
		kInvalid = 0,
		kNone = 1,								// 아무 일 없음			
		kMonsterHp = 2,							// 몬스터 Hp			
		kMonsterStat = 3,						// 몬스터 Stat			
		kMonsterType = 4,						// 몬스터 Type			
		kPlayerCardStat = 11,					// 플레이어 카드 스텟			
		kPlayerCardSkill = 12,					// 플레이어 카드 스킬			
		kPlayerCardBuff = 13,					// 플레이어 카드 버프			
		kPlayerCardEquipment = 14,				// 플레이어 카드 장비			
		kSlotProb = 21,							// 슬롯 확률			
		kRespinUse = 31,						// 리스핀 사용			
		kPlayerHp = 41,							// 플레이어 Hp 			
		kBoardSlotType = 51,					// 보드 슬롯 의 종류
	}

	/// <summary>
	/// Passive skill conditions as skill_passive numbers them. A weapon symbol t (1 to 4) on wheel
	/// w (0 to 4) is (t - 1) * 5 + w + 1, so the first wheel's number also stands for the whole
	/// symbol; luck and death scatters count from 21 and 26 the same way. Rate conditions are
	/// above 300.
	/// </summary>
	public enum SkillPassiveCondition
	{
		kInvalid = 0,
		kLuckCombo = 21,
		kScatterCombo = 26,
		kDamagedByFist = 31,
		kDamagedBySword = 32,
		kDamagedByBow = 33,
		kDamagedByMagic = 34,
		kLifeLessThan75 = 41,
		kLifeLessThan50 = 42,
		kLifeLessThan25 = 43,
		kHammerRate = 301,
		kSwordRate = 302,
		kBowRate = 303,
		kWandRate = 304,
		kSlotRate = 305,
	}

	// 패시브 스킬 종류
	public enum SkillPassiveOption
	{
		kInvalid = 0,
		kDamagePer = 1,							// 데미지 증가
		kHealPer = 2,							// 체력 회복
		kSkillTurnReduce = 3,					// 스킬 턴 감소
		kDamageReduce = 4,						// 받는 데미지 감소
	}
}
