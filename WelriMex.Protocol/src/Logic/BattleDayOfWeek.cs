using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 요일 던전 입장 요청
    /// </summary>
    [ProtoContract]
    public class BattleDayOfWeekEnterRequest : Network.IMessage
    {
        /// <summary>
        /// 장
        /// </summary>
        [ProtoMember(1)]
        public uint chapter { get; set; }

        /// <summary>
        /// 스테이지
        /// </summary>
        [ProtoMember(2)]
        public uint stage { get; set; }

        /// <summary>
        /// 출격유닛 Id
        /// </summary>
        [ProtoMember(3)]
        public uint deckId { get; set; }

        /// <summary>
        /// 헬퍼
        /// </summary>
        [ProtoMember(4)]
        public ulong helper { get; set; }

        #region interface

        /// <summary>
        /// Properties and public fields both serialize the same way under ProtoMember, so switching
        /// between them does not change the wire format.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleDayOfWeekEnterRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleDayOfWeekEnterRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 요일 던전 입장 결과
    /// </summary>
    [ProtoContract]
    public class BattleDayOfWeekEnterResult : Network.IMessage
    {
        /// <summary>
        /// 던전 정보
        /// </summary>
        [ProtoMember(1)]
        public DungeonInfo dungeonInfo;

        #region interface

        /// <summary>
        /// The same DungeonInfo payload comes back for every dungeon kind that has an enter result.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleDayOfWeekEnterResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleDayOfWeekEnterResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 요일 던전 클리어 요청
    /// </summary>
    [ProtoContract]
    public class BattleDayOfWeekClearRequest : Network.IMessage
    {
        /// <summary>
        /// 던전 Id(enter시 받은 미발급정보)
        /// </summary>
        [ProtoMember(1)]
        public ulong instanceId;

        /// <summary>
        /// 클리어 턴
        /// </summary>
        [ProtoMember(2)]
        public uint clearTurn;

        /// <summary>
        /// 클리어?
        /// </summary>
        [ProtoMember(3)]
        public bool isSuccess;

        /// <summary>
        /// 프리리스핀
        /// </summary>
        [ProtoMember(4)]
        public uint freeRespin;

        /// <summary>
        /// 검증 정보
        /// </summary>
        [ProtoMember(5)]
        public DungeonValidationInfo validationInfo;

        #region interface

        /// <summary>
        /// The field layout from 1 to 5 matches the infinite tower and week clear requests, but
        /// each is a separate contract with its own MessageType.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleDayOfWeekClearRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleDayOfWeekClearRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 요일 던전 클리어 결과
    /// </summary>
    [ProtoContract]
    public class BattleDayOfWeekClearResult : Network.IMessage
    {
        /// <summary>
        /// 보상 결과 정보
        /// </summary>
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        /// <summary>
        /// 획득할 경험치
        /// </summary>        
        [ProtoMember(2)]
        public int earnedExp;

        /// <summary>
        /// 이벤트 보상 결과 정보
        /// </summary>
        [ProtoMember(3)]
        public RewardResultInfo eventRewardResult;
        
        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleDayOfWeekClearResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleDayOfWeekClearResult>.Serialize(this); }

        #endregion
    }
}
