using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    public static class LogicConstant
    {
        /// <summary>
        /// 레벨업 경험치 아이템 ID
        /// </summary>
        public const int kExpItemId_1 = 300087;
        public const int kExpItemId_2 = 300086;
        public const int kExpItemId_3 = 300085;

        public const int kMonsterCardNormalCouponItemId = 300083;
        public const int kMonsterCardPremiumCouponItemId = 300084;
        
        /// <summary>
        /// 리더 룰렛 몬스터 위치
        /// </summary>
        public const int kLeaderMonsterCardIndex = 0;

        /// <summary>
        /// 룰렛 총 칸 개수 (=스캐터 개수)
        /// </summary>
        public const int kScatterCount = 10;

        /// <summary>
        /// 버프 총 개수
        /// </summary>
        public const int kSlotCount = 4;

        /// <summary>
        /// 한번에 돌릴 개수
        /// </summary>
        public const int kWheelCount = 5;

        /// <summary>
        /// 필드레이드 한번에 돌릴 개수
        /// </summary>
        public const int kFeverWheelCount = 3;

        /// <summary>
        /// 맨처음 버프 값
        /// </summary>
        public const int kHitEffectValue = 2;

        /// <summary>
        /// 콤보어택 추가해주는 버프 값
        /// </summary>
        public const int kComboEffectValue = 1;

        /// <summary>
        /// 부활 증가 버프 값
        /// </summary>
        public const int kTurnReviveValue = 20;

        /// <summary>
        /// 기본 부활 값
        /// </summary>
        public const int kDefaultReviveValue = 2;

        /// <summary>
        /// 기본 단일 콤보어택 대미지 -> 부활 보충값
        /// </summary>
        public const int kSingleComboReviveValue = 5;

        /// <summary>
        /// 더블 콤보어택 대미지 -> 부활 보충값
        /// </summary>
        public const int kDoubleComboReviveValue = 8;

        /// <summary>
        /// 트리플 콤보어택 대미지 -> 부활 보충값
        /// </summary>
        public const int kTripleComboReviveValue = 15;

        /// <summary>
        /// 쿼드러플 콤보어택 대미지 -> 부활 보충값
        /// </summary>
        public const int kQuadrupleComboReviveValue = 30;

        /// <summary>
        /// 꾸엔튜플 콤보어택 대미지 -> 부활 보충값
        /// </summary>
        public const int kQuintupleComboReviveValue = 60;


        /// <summary>
        /// 몬스터 보스 index - 8스테이지
        /// </summary>
        public const int kBossIndex = 9;

        /// <summary>
        /// maximum reward discover count - 한 필드레이드에 얻을수 있는 최대 리워드 박스 갯수
        /// </summary>
        public const int kMaxRewardGetCount = 9;

        /// <summary>
        /// 1번 스핀에 나오는 reward box = attack
        /// </summary>
        public const int kRewardCount = 3;

        // 종류별 룰렛 개수
        public static readonly int[] kBonusAttackFactor =   {1, 3,  5,  7,  10};        // 추가 공격력 룰렛 기본.
        public static readonly int[] kBonusBettingFactor =  {1, 3,  5,  7,  10};        // 추가 베팅 금액 룰렛 기본.

        /// <summary>
        /// Multipliers are indexed by combo count. Index 0 and 1 both give 1x, so a single hit has
        /// no bonus.
        /// </summary>
        public static readonly float[] kComboAttackFactor = { 1f, 1f, 2f,  4f,  7f, 20f, 40f, 100f };
        /// <summary>
        /// Four damage thresholds, in ascending order, that set the combo grade.
        /// </summary>
        public static readonly float[] kComboAttackGrade = { 300f, 2000f, 7000f, 15000f };
        /// <summary>
        /// This array is sized to kMaxRewardGetCount and starts as all zeros, with nothing shown
        /// assigning it.
        /// </summary>
        public static readonly int[] kRewardNeedCash = new int[ kMaxRewardGetCount ];

        /// <summary>
        /// 리스핀이 가능한 보스 스테이지
        /// </summary>
        public const int kRespinStoryNumber = 101;

        /// <summary>
        /// 몬스터 능력치 개수 = 장착슬롯 개수
        /// </summary>
        public const int kMonsterCardEquipAbilityCount = 4;

    }

    ////////////////////////////////////////////////////////
    //   데이터스토리지: 계정 데이터
    ////////////////////////////////////////////////////////
    [Serializable]
    public class AccountDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "account";

        private Dictionary<int, AccountData> m_accountDataDict;

        private int m_maxLevel;

        public AccountDataStorage(string path)
        {
            this.Load<AccountDataStorage>( path + m_kPlistFileName, true );
        }

        public Dictionary<int, AccountData> AccountDataDict { get { return m_accountDataDict; } }
        public int MaxLevel { get { return m_maxLevel; } }

        /// <summary>
        /// Keys are level numbers as strings. A duplicate or non-numeric key throws. MaxLevel is
        /// the highest key, not the count, so gaps are possible.
        /// </summary>
        public override void Load(PList plist)
        {
            m_accountDataDict = new Dictionary<int, AccountData>();

            int maxLevel = 0;

            foreach (KeyValuePair<string, object> pair in plist)
            {
                int level = int.Parse(pair.Key);

                m_accountDataDict.Add( level, AccountData.LoadFromPlist((PList)pair.Value) );

                maxLevel = Math.Max(maxLevel, level );
            }

            m_maxLevel = maxLevel;
        }
    }

    [Serializable]
    public class AccountData
    {
        public List< string > lock_contents;
        public List< string > open_contents;

        public int exp
        {
            get;
            set;
        }

        public int energy
        {
            get;
            set;
        }

        public int friend_point
        {
            get;
            set;
        }

        public int card_cost
        {
            get;
            set;
        }

        public int reward_item
        {
            get;
            set;
        }

        /// <summary>
        /// Every listed key has to be present with the matching type, otherwise the indexer or cast
        /// throws. Both content lists are required arrays.
        /// </summary>
        public static AccountData LoadFromPlist (PList plist)
        {
            AccountData accountData = new AccountData ();
            accountData.exp = (int)plist ["exp"];
            accountData.energy = (int)plist ["energy"];
            accountData.friend_point = (int)plist ["friend_point"];
            accountData.card_cost = (int)plist ["card_cost"];
            accountData.reward_item = (int)plist ["reward_item"];

            accountData.lock_contents = new List< string >( );
            accountData.open_contents = new List< string >( );
            foreach( object open_contents in (List< object >)plist["open_contents"] )
            {
                accountData.open_contents.Add( open_contents.ToString() );
            }

            foreach( object lock_contents in (List< object >)plist["lock_contents"] )
            {
                accountData.lock_contents.Add( lock_contents.ToString() );
            }

            return accountData;
        }
    }
}
