using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 4제(대전) 던전 입장 요청
    /// </summary>
    [ProtoContract]
    public class BattleWeekEnterRequest : Network.IMessage
    {
        /// <summary>
        /// 이주Id
        /// </summary>
        [ProtoMember(1)]
        public uint weekId;

        /// <summary>
        /// 장
        /// </summary>
        [ProtoMember(2)]
        public uint chapter;

        /// <summary>
        /// 스테이지
        /// </summary>
        [ProtoMember(3)]
        public uint stage;

        #region interface

        /// <summary>
        /// Unlike the other enter requests, this one sends no deckId or helper fields.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleWeekEnterRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleWeekEnterRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 4제(대전) 던전 입장 결과
    /// </summary>
    [ProtoContract]
    public class BattleWeekEnterResult : Network.IMessage
    {
        /// <summary>
        /// 던전 정보
        /// </summary>
        [ProtoMember(1)]
        public DungeonInfo dungeonInfo;

        #region interface

        /// <summary>
        /// Returns the same DungeonInfo that the matching clear request draws its instanceId from.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleWeekEnterResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleWeekEnterResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 4제(대전) 던전 클리어 요청
    /// </summary>
    [ProtoContract]
    public class BattleWeekClearRequest : Network.IMessage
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
        /// Same five field layout as the infinite tower and day of week clear requests.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleWeekClearRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleWeekClearRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 4제(대전) 던전 클리어 결과
    /// </summary>
    [ProtoContract]
    public class BattleWeekClearResult : Network.IMessage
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

        /// <summary>
        /// Fields are numbered like the day of week clear result: reward, exp, then the event
        /// reward.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleWeekClearResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleWeekClearResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 4제(대전) 던전 데이터 요청
    /// </summary>
    [ProtoContract]
    public class BattleWeekDataRequest : Network.NullMessage
    {
        /// <summary>
        /// A payload-free request; the result carries the current weekId and the chapter for each
        /// difficulty.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kBattleWeekDataRequest; } }
    }

    /// <summary>
    /// 4제(대전) 던전 데이터 결과
    /// </summary>
    [ProtoContract]
    public class BattleWeekDataResult : Network.IMessage
    {
        /// <summary>
        /// 현재 이주Id
        /// </summary>
        [ProtoMember(1)]
        public uint weekId;

        /// <summary>
        /// 쉬움 난이도 장
        /// </summary>
        [ProtoMember(2)]
        public uint easyChapter;

        /// <summary>
        /// 어려움 난이도 장
        /// </summary>
        [ProtoMember(3)]
        public uint hardChapter;

        /// <summary>
        /// 오픈일
        /// </summary>
        [ProtoMember(4)]
        public long startDate;

        /// <summary>
        /// 종료일
        /// </summary>
        [ProtoMember(5)]
        public long endDate;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleWeekDataResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleWeekDataResult>.Serialize(this); }

        #endregion
    }
}
