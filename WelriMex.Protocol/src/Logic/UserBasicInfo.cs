using System;
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{    
	[ProtoContract]
    public class UserBasicInfo
    {
		/// <summary>
		/// 계정 uid
		/// </summary>
		[ProtoMember(1)]
		public UInt64 uid;

		/// <summary>
		/// 닉네임
		/// </summary>
		[ProtoMember(2)]
		public string nickname;

		/// <summary>
		/// 유저 레벨
		/// </summary>
		[ProtoMember(3)]
		public uint level;

		/// <summary>
		/// 총 경험치
		/// </summary>
		[ProtoMember(4)]
		public uint exp;

		/// <summary>
		/// 본드
		/// </summary>
		[ProtoMember(5)]
		public ulong gold;

		/// <summary>
		/// 캐시
		/// </summary>
		[ProtoMember(6)]
		public uint cash;

		/// <summary>
		/// 스테미나
		/// </summary>
		[ProtoMember(7)]
		public uint stamina;

        /// <summary>
        /// 스테미나의 마지막 체크 시간
        /// </summary>
		[ProtoMember(8)]
		public long staminaLastCheckTimestamp;

		/// <summary>
		/// 우정점수
		/// </summary>
		[ProtoMember(9)]
		public uint friendPoint;

        /// <summary>
        /// 프로필 몬스터카드 uid
        /// </summary>
        [ProtoMember(10)]
        public UInt64 profileMonsterCard;

		/// <summary>
		/// 등록된 캐릭터(게임상 캐릭터) uid
		/// </summary>
		[ProtoMember(11)]
		public UInt64 gameCharacter;

		/// <summary>
		/// 등록된 스핀보드 uid
		/// </summary>
		[ProtoMember(12)]
		public UInt64 spinboard;

		/// <summary>
		/// 블랙마켓 보너스 표시만을 위한 값
		/// </summary>
		[ProtoMember(13)]
        public uint blackmarketAddGold;

		[ProtoMember(14)]
		public uint blackmarketAddCash;

		[ProtoMember(15)]
		public uint monstercardSlot;

		/// <summary>
		/// 이번주 무료로 지불할수있는 에너지 개수 (월은 0에 가깝게 계산됨)
		/// </summary>
		[ProtoMember(16)]
		public uint dayOfWeekEnergy;
		
		/// <summary>
		/// 마지막으로 에너지 지급체크한 날짜
		/// </summary>
		[ProtoMember(17)]
		public long dayOfWeekLastCheck;

		/// <summary>
		/// 캐쉬 누적 획득량 업적용 변수
		/// </summary>
		[ProtoMember(18)]
		public uint cashCumulative;

		/// <summary>
		/// VIP 계급
		/// </summary>
		[ProtoMember(19)]
		public uint vipGrade;

		/// <summary>
		/// 마지막 요청 시간
		/// </summary>
		[ProtoMember(20)]
		public long lastRequestTime;

        /// <summary>
        /// 장비창의 총 슬롯 개수
        /// </summary>
        [ProtoMember(21)]
        public uint equipmentSlot;

		/// <summary>
		/// 이번주 무료로 지불할 수있는 에너지 개수 (화-금 동일, 월, 토 각각 다름)
		/// </summary>
		[ProtoMember(22)]
		public uint battleWeekEnergy;

		/// <summary>
		/// 마지막으로 화-금요일 에너지 지급 체크한 날짜
		/// </summary>
		[ProtoMember(23)]
		public long battleWeekLastCheck;

        /// <summary>
        /// The parameterless constructor is needed for deserialization.
        /// </summary>
        public UserBasicInfo() { }

		/// <summary>
		/// Field-by-field copy; when you add a ProtoMember, add it here too or copies will silently
		/// drop it.
		/// </summary>
		public UserBasicInfo(UserBasicInfo baseInfo) {
			this.uid = baseInfo.uid;
			this.nickname = baseInfo.nickname;
			this.level = baseInfo.level;
			this.exp = baseInfo.exp;
			this.gold = baseInfo.gold;
			this.cash = baseInfo.cash;
			this.stamina = baseInfo.stamina;
			this.staminaLastCheckTimestamp = baseInfo.staminaLastCheckTimestamp;
			this.friendPoint = baseInfo.friendPoint;
			this.profileMonsterCard = baseInfo.profileMonsterCard;
			this.gameCharacter = baseInfo.gameCharacter;
			this.spinboard = baseInfo.spinboard;
			this.blackmarketAddGold = baseInfo.blackmarketAddGold;
			this.blackmarketAddCash = baseInfo.blackmarketAddCash;
			this.monstercardSlot = baseInfo.monstercardSlot;
			this.dayOfWeekEnergy = baseInfo.dayOfWeekEnergy;
			this.dayOfWeekLastCheck = baseInfo.dayOfWeekLastCheck;
			this.cashCumulative = baseInfo.cashCumulative;
			this.vipGrade = baseInfo.vipGrade;
			this.lastRequestTime = baseInfo.lastRequestTime;
			this.equipmentSlot = baseInfo.equipmentSlot;
			this.battleWeekEnergy = baseInfo.battleWeekEnergy;
			this.battleWeekLastCheck = baseInfo.battleWeekLastCheck;
		}
    }
}
