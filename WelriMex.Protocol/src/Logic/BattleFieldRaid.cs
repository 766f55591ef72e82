using ProtoBuf;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 필드 레이드 던전 입장 요청
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidEnterRequest : Network.IMessage
    {
        /// <summary>
        /// 필드레이드Id
        /// </summary>
        [ProtoMember(1)]
        public uint fieldRaidId;

        /// <summary>
        /// 스테이지
        /// </summary>
        [ProtoMember(2)]
        public uint stage;

        /// <summary>
        /// 출격유닛 Id
        /// </summary>
        [ProtoMember(3)]
        public uint deckId;

        /// <summary>
        /// 헬퍼
        /// </summary>
        [ProtoMember(4)]
        public ulong helper;

        #region interface

        /// <summary>
        /// Fields 1 to 4 mirror the day of week enter request, with fieldRaidId in the place of
        /// chapter.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidEnterRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleFieldRaidEnterRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 필드 레이드 던전 입장 결과
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidEnterResult : Network.IMessage
    {
        /// <summary>
        /// 던전 정보
        /// </summary>
        [ProtoMember(1)]
        public DungeonInfo dungeonInfo;

        /// <summary>
        /// 최근 레이드한 유저의 데미지 계산을 위한 피해량(HP)
        /// </summary>
        [ProtoMember(2)]
        public uint damage;

        #region interface

        /// <summary>
        /// Unlike other enter results, this one also carries a damage value as field 2.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidEnterResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleFieldRaidEnterResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 필드 레이드 클리어 요청
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidClearRequest : Network.IMessage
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
        /// 매직(MAG) 합(유닛 상성 체크)
        /// </summary>
        [ProtoMember(4)]
        public uint magSum;

        /// <summary>
        /// 데미지(HP)
        /// </summary>
        [ProtoMember(5)]
        public uint damage;

        /// <summary>
        /// 프리리스핀
        /// </summary>
        [ProtoMember(6)]
        public uint freeRespin;

        /// <summary>
        /// 검증 정보
        /// </summary>
        [ProtoMember(7)]
        public DungeonValidationInfo validationInfo;

        #region interface

        /// <summary>
        /// Adds magSum and damage as fields 4 and 5, which moves freeRespin and validationInfo to 6
        /// and 7 compared with the other clear requests.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidClearRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleFieldRaidClearRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 필드 레이드 클리어 결과
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidClearResult : Network.IMessage
    {
        /// <summary>
        /// 보상 결과 정보
        /// </summary>
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        /// <summary>
        /// 이벤트 보상 결과 정보
        /// </summary>
        [ProtoMember(2)]
        public RewardResultInfo eventRewardResult;

        #region interface

        /// <summary>
        /// This result has no earnedExp field, unlike the other dungeon clear results.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidClearResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleFieldRaidClearResult>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 필드 레이드 데이터 요청
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidDataRequest : Network.NullMessage
    {
        /// <summary>
        /// Needs no fields, so it inherits NullMessage's null Encode and overrides only the Type.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidDataRequest; } }
    }

    /// <summary>
    /// 필드 레이드 데이터 결과
    /// </summary>
    [ProtoContract]
    public class BattleFieldRaidDataResult : Network.IMessage
    {
        /// <summary>
        /// 필드 레이드 정보 리스트
        /// </summary>
        [ProtoMember(1)]
        public List<BattleFieldRaidInfo> raidInfos;

        #region interface

        /// <summary>
        /// A null or empty raidInfos list writes nothing, so the receiver cannot tell the two
        /// apart.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleFieldRaidDataResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleFieldRaidDataResult>.Serialize(this); }

        #endregion
    }
}
