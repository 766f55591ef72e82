using ProtoBuf;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 무한의 탑 데이터 요청
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteDataRequest : Network.NullMessage
    {
        /// <summary>
        /// Inherits the null payload of NullMessage; only the Type identifies it.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteDataRequest; } }
    }

    /// <summary>
    /// 무한의 탑 데이터 결과
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteDataResult : Network.IMessage
    {
        /// <summary>
        /// 무한의 탑 정보
        /// </summary>
        [ProtoMember(1)]
        public BattleInfiniteInfo battleInfiniteInfo;

        /// <summary>
        /// 무한의 탑 랭킹 리스트
        /// </summary>
        [ProtoMember(2)]
        public List<RankingInfo> rankingInfos;

        /// <summary>
        /// 나의 랭킹
        /// </summary>
        [ProtoMember(3)]
        public long myRanking;

        /// <summary>
        /// 랭킹 수
        /// </summary>
        [ProtoMember(4)]
        public long rankLength;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteDataResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteDataResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 랭킹보기 요청
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteRankingRequest : Network.IMessage
    {
        /// <summary>
        /// 요청할 랭킹 시작
        /// </summary>
        [ProtoMember(1)]
        public long start { get; set; }

        /// <summary>
        /// 요청할 랭킹 끝
        /// </summary>
        [ProtoMember(2)]
        public long stop { get; set; }

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteRankingRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteRankingRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 랭킹보기 결과
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteRankingResult : Network.IMessage
    {
        /// <summary>
        /// 무한의 탑 랭킹 리스트
        /// </summary>
        [ProtoMember(1)]
        public List<RankingInfo> rankingInfos;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteRankingResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteRankingResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 상대 랭킹보기 요청
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteUserRankingRequest : Network.IMessage
    {
        /// <summary>
        /// 상대 Id 리스트
        /// </summary>
        [ProtoMember(1)]
        public List<ulong> uids { get; set; }

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteUserRankingRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteUserRankingRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 상대 랭킹보기 결과
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteUserRankingResult : Network.IMessage
    {
        /// <summary>
        /// 무한의 탑 랭킹 리스트
        /// </summary>
        [ProtoMember(1)]
        public List<RankingInfo> rankingInfos;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteUserRankingResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteUserRankingResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 입장 요청
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteEnterRequest : Network.IMessage
    {
        /// <summary>
        /// 헬퍼
        /// </summary>
        [ProtoMember(1)]
        public ulong helper { get; set; }

        /// <summary>
        /// 출격유닛 Id
        /// </summary>
        [ProtoMember(2)]
        public uint deckId { get; set; }

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteEnterRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteEnterRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 입장 결과
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteEnterResult : Network.IMessage
    {
        /// <summary>
        /// 던전 정보
        /// </summary>
        [ProtoMember(1)]
        public DungeonInfo dungeonInfo;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteEnterResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteEnterResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 클리어 요청
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteClearRequest : Network.IMessage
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
        /// Same field layout as the day of week and week clear requests.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteClearRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteClearRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 무한의 탑 클리어 결과
    /// </summary>
    [ProtoContract]
    public class BattleInfiniteClearResult : Network.IMessage
    {
        /// <summary>
        /// 보상 결과 정보몀
        /// </summary>
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        /// <summary>
        /// 현재 랭킹
        /// </summary>
        [ProtoMember(2)]
        public long ranking;

        /// <summary>
        /// 랭킹 수
        /// </summary>
        [ProtoMember(3)]
        public long rankLength;

        /// <summary>
        /// 획득할 경험치
        /// </summary>
        [ProtoMember(4)]
        public int earnedExp;

        /// <summary>
        /// 이벤트 보상 결과 정보
        /// </summary>
        [ProtoMember(5)]
        public RewardResultInfo eventRewardResult;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kBattleInfiniteClearResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleInfiniteClearResult>.Serialize(this); }

        #endregion
    }
}
