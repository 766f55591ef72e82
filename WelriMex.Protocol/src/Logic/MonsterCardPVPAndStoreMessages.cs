/*
 * Request and result message classes, each a protobuf contract that reports a fixed MessageType
 * through Type. Classes with payload implement IMessage directly, and their Encode hands the
 * instance to ProtobuffUtil<T>.Serialize, closed over that same class. Classes with no payload
 * derive from NullMessage and only override Type. The instances hold no shared state: a caller
 * fills the public fields or properties, and the ProtoMember tag numbers decide where each value
 * sits in the protobuf encoding. Several classes have the same member layout, so Type is what
 * tells them apart.
 */
namespace WelriMex.Logic {
    /// <summary>
    /// MissionDataResult has a single repeated MissionInfo member, so its whole payload is that
    /// list. Each element is encoded as a nested, length-prefixed protobuf message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MissionDataResult : global::WelriMex.Network.IMessage {
        /// <summary>
        /// Tag 1 is the field number in the protobuf encoding, not the declaration order.
        /// Renumbering it, or reusing it for another type, makes data encoded with the old contract
        /// decode into the wrong member. An empty list adds no bytes for the tag, so a receiver
        /// can't tell it from an absent list and may find the field null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<MissionInfo> missionList;
        /// <summary>
        /// Type returns a constant, so every instance reports the same value whatever its fields
        /// hold.
        /// </summary>
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMissionDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MissionDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// MissionClearRequest carries one uint at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MissionClearRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// In the protobuf encoding, missionId 300 is the key byte 0x08 (tag 1 shifted left three
        /// bits, wire type 0 for varint) followed by the varint 0xAC 0x02, three bytes in all. Zero
        /// is the field's default, so a receiver reads 0 when no bytes for tag 1 are present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public uint missionId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMissionClearRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MissionClearRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// MissionClearResult holds two nested messages, at tags 1 and 2. Each is written as a
    /// length-prefixed block. A null member adds nothing for its tag, so the receiver finds that
    /// member null.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MissionClearResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public MissionInfo nextMission;
        [global::ProtoBuf.ProtoMember(2)]
        public RewardResultInfo rewardResult;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMissionClearResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MissionClearResult>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardEquipRequest carries three varint scalars: a uint at tag 1, a uint at tag 2 and a
    /// ulong at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardEquipRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// Worked encoding: deckId 1, pos 2 and cardId 5 give the pairs 08 01, 10 02 and 18 05.
        /// Each key byte is the tag times eight, since the varint wire type is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public uint deckId;
        [global::ProtoBuf.ProtoMember(2)]
        public uint pos;
        /// <summary>
        /// A ulong is encoded as an unsigned varint, so larger ids take more bytes: values below
        /// 128 take one byte, and ulong.MaxValue takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        public ulong cardId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardEquipRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardEquipRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardEquipResult declares no ProtoMember of its own. It differs from the other
    /// NullMessage subclasses here only in the value its Type override returns.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardEquipResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardEquipResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardEquipAllRequest pairs a uint at tag 1 with a repeated ulong at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardEquipAllRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint deckId;
        /// <summary>
        /// The elements of cardIds are written in list order, and protobuf decoding keeps that
        /// order, so a position in the list survives the round trip. A duplicate id is written once
        /// for each time it occurs; the contract removes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public global::System.Collections.Generic.List<ulong> cardIds;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardEquipAllRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardEquipAllRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardEquipAllResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardEquipAllResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardLevelUpRequest carries one ulong id plus two repeated members: one of scalar
    /// ulongs and one of nested ItemInfo messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardLevelUpRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong cardId;
        /// <summary>
        /// materialList holds bare ulong values, while itemUseList at tag 3 holds whole ItemInfo
        /// messages. Each ItemInfo is written length-prefixed, so its size depends on its own
        /// contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public global::System.Collections.Generic.List<ulong> materialList;
        [global::ProtoBuf.ProtoMember(3)]
        public global::System.Collections.Generic.List<ItemInfo> itemUseList;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardLevelUpRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardLevelUpRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardLevelUpResult is a NullMessage subclass and declares no payload members here.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardLevelUpResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardLevelUpResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardGradeUpgradeRequest holds two ulongs. Unlike MonsterCardLevelUpRequest, its
    /// second member at tag 2 is a single value, not a list, so one call carries exactly one
    /// material value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardGradeUpgradeRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong cardId;
        /// <summary>
        /// material shares tag 2 with materialList in MonsterCardLevelUpRequest but has a different
        /// shape. The two contracts are separate, and neither can decode the other's payload into
        /// the intended member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public ulong material;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardGradeUpgradeRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardGradeUpgradeRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardGradeUpgradeResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardGradeUpgradeResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardActiveSkillLevelUpRequest has the same layout as MonsterCardLockRequest's first
    /// member and nothing else: one ulong at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardActiveSkillLevelUpRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong cardId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardActiveSkillLevelUpRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardActiveSkillLevelUpRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardActiveSkillLevelUpResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardActiveSkillLevelUpResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardSellRequest and MonsterCardSynthesisRequest both declare only a List&lt;ulong&gt;
    /// at tag 1. Their protobuf layout is the same, so for the same list the field encoding is the
    /// same, and Type is the member that separates them.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSellRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<ulong> targetList;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSellRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardSellRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardSellResult carries a single signed int.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSellResult : global::WelriMex.Network.IMessage {
        /// <summary>
        /// earnedGold is a plain signed int, so protobuf writes it as a sign-extended varint. The
        /// value 100 takes one byte, 0x64, while a negative value such as -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public int earnedGold;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSellResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardSellResult>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardLockRequest carries a ulong at tag 1 and a bool at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardLockRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong cardId;
        /// <summary>
        /// With isLock true, the protobuf encoding of this member is 0x10 0x01. False is the
        /// default value, so a receiver seeing no bytes for tag 2 reads false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public bool isLock;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardLockRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardLockRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardLockResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardLockResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardSlotAddRequest is a request with no payload members of its own. Sending one
    /// carries only the MessageType its Type override returns.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSlotAddRequest : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSlotAddRequest;
            }
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSlotAddResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSlotAddResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardDeckAddRequest carries a single uint at tag 1, laid out like the deckId of the
    /// equip requests.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardDeckAddRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint deckId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardDeckAddRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardDeckAddRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardDeckAddResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardDeckAddResult;
            }
        }
    }
    /// <summary>
    /// MonsterCardSynthesisRequest has the same layout as MonsterCardSellRequest: one repeated
    /// ulong at tag 1, with elements kept in list order.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSynthesisRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<ulong> targetList;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSynthesisRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardSynthesisRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// MonsterCardSynthesisResult and PostBoxReceiveResult both declare one RewardResultInfo at tag
    /// 1. Their payload layouts match, and only Type differs.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterCardSynthesisResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public RewardResultInfo rewardResult;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kMonsterCardSynthesisResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<MonsterCardSynthesisResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PlatformChangeRequest and PlatformOverwriteRequest both declare one
    /// PlatformAuthenticationData at tag 1. The same authData gives the same field encoding, and
    /// the returned Type is what distinguishes them.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlatformChangeRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// authData is a nested message from the Auth namespace. Serialize can write it only if
        /// protobuf-net knows how to serialize PlatformAuthenticationData. A null authData adds no
        /// bytes for tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public global::WelriMex.Auth.PlatformAuthenticationData authData;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlatformChangeRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PlatformChangeRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PlatformChangeResult has no payload members and reports only its MessageType.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlatformChangeResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlatformChangeResult;
            }
        }
    }
    /// <summary>
    /// PlatformOverwriteRequest has the same shape as PlatformChangeRequest: one nested
    /// PlatformAuthenticationData at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlatformOverwriteRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::WelriMex.Auth.PlatformAuthenticationData authData;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlatformOverwriteRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PlatformOverwriteRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class PlatformOverwriteResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlatformOverwriteResult;
            }
        }
    }
    /// <summary>
    /// PostBoxReceiveRequest carries a repeated ulong at tag 1. Each value is written in list
    /// order, and duplicates are written as they occur.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PostBoxReceiveRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<ulong> posts;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPostBoxReceiveRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PostBoxReceiveRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PostBoxReceiveResult holds one nested RewardResultInfo at tag 1; when it is null, the
    /// payload is empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PostBoxReceiveResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public RewardResultInfo rewardResult;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPostBoxReceiveResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PostBoxReceiveResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PostBoxDataRequest has no payload members; its Type value is the whole content.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PostBoxDataRequest : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPostBoxDataRequest;
            }
        }
    }
    /// <summary>
    /// PostBoxDataResult returns a repeated PostInfo at tag 1, each element length-prefixed.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PostBoxDataResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<PostInfo> postList;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPostBoxDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PostBoxDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPDataRequest has no payload members and is answered in shape by PVPDataResult.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPDataRequest : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPDataRequest;
            }
        }
    }
    /// <summary>
    /// PVPDataResult combines a nested PVPInfo at tag 1 with two signed longs at tags 2 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPDataResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public PVPInfo pvpInfo;
        /// <summary>
        /// rank and length are signed longs encoded as plain varints. For example, rank 3 becomes
        /// 0x10 0x03, while a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public long rank;
        [global::ProtoBuf.ProtoMember(3)]
        public long length;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPRankingRequest declares its members as auto-properties rather than fields. protobuf-net
    /// serializes both the same way, so the encoding depends only on the tags and types.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPRankingRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// Worked values: with start 0 and stop 9, start is the default, so a receiver reads 0 even
        /// when no bytes for tag 1 appear, and stop encodes as 0x10 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public long start {
            get;
            set;
        }
        [global::ProtoBuf.ProtoMember(2)]
        public long stop {
            get;
            set;
        }
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPRankingRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPRankingRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPRankingResult and PVPUserRankingResult declare the same single member, a
    /// List&lt;RankingInfo&gt; at tag 1. Their protobuf layouts are the same, and Type tells them
    /// apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPRankingResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<RankingInfo> rankingInfos;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPRankingResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPRankingResult>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class PVPUserRankingRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// uids is a settable property that starts null. If it stays null or empty, nothing is
        /// written for tag 1, and the receiver sees no ids.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<ulong> uids {
            get;
            set;
        }
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPUserRankingRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPUserRankingRequest>.Serialize(this);
        }
    }
    [global::ProtoBuf.ProtoContract()]
    public class PVPUserRankingResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<RankingInfo> rankingInfos;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPUserRankingResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPUserRankingResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPMatchRequest carries only one bool property at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPMatchRequest : global::WelriMex.Network.IMessage {
        /// <summary>
        /// True encodes as 0x08 0x01. False is the default, so leaving the property unset and
        /// setting it to false look the same to a receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public bool isRematch {
            get;
            set;
        }
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPMatchRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPMatchRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPMatchResult carries a nested PVPMatchInfo at tag 1, a signed long at tag 2 and a uint at
    /// tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPMatchResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public PVPMatchInfo matchInfo;
        [global::ProtoBuf.ProtoMember(2)]
        public long ranking;
        /// <summary>
        /// point is unsigned, so it never takes the ten-byte form that a negative signed value
        /// would. A value of 200, for instance, encodes as 0x18 0xC8 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        public uint point;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPMatchResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPMatchResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPEnterRequest carries one ulong property at tag 1, the same tag and type that
    /// PVPClearRequest uses for its matchId field.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPEnterRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong matchId {
            get;
            set;
        }
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPEnterRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPEnterRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPEnterResult has no payload members of its own.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPEnterResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPEnterResult;
            }
        }
    }
    /// <summary>
    /// PVPClearRequest carries five members with tags 1 to 5. The key bytes are 0x08, 0x10, 0x18
    /// and 0x20 for the four varint members, and 0x2A (tag 5 shifted left three bits, plus wire
    /// type 2) for the nested validationInfo.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPClearRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong matchId;
        [global::ProtoBuf.ProtoMember(2)]
        public uint clearTurn;
        [global::ProtoBuf.ProtoMember(3)]
        public bool isSuccess;
        [global::ProtoBuf.ProtoMember(4)]
        public uint freeRespin;
        /// <summary>
        /// validationInfo is written as a length-prefixed DungeonValidationInfo block. When it is
        /// null, no bytes for tag 5 are written, and the receiver finds it null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5)]
        public DungeonValidationInfo validationInfo;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPClearRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPClearRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PVPClearResult holds two RewardResultInfo members, at tags 1 and 3, with earnedPoint at tag
    /// 2 between them. Decoding matches by tag, so reordering the declarations does not change the
    /// data, but swapping the tag numbers would.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PVPClearResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public RewardResultInfo rewardResult;
        /// <summary>
        /// earnedPoint is a signed int. A loss given as -5 takes ten bytes in the varint encoding,
        /// while +5 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public int earnedPoint;
        [global::ProtoBuf.ProtoMember(3)]
        public RewardResultInfo eventRewardResult;
        /// <summary>
        /// ranking and rankLength are signed longs at tags 4 and 5. A default of 0 for either reads
        /// back as 0 when the field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
        public long ranking;
        [global::ProtoBuf.ProtoMember(5)]
        public long rankLength;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPVPClearResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PVPClearResult>.Serialize(this);
        }
    }
    /// <summary>
    /// RankingRewardCheckRequest and RankingRewardRequest both declare only a uint at tag 1. For
    /// rankingType 7, both encode the member as 08 07, so Type is the only difference.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RankingRewardCheckRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint rankingType;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kRankingRewardCheckRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<RankingRewardCheckRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// RankingRewardCheckResult carries a bool, a uint and a signed long at tags 1 to 3. With
    /// isAvailable false and score 0, neither differs from its default value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RankingRewardCheckResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public bool isAvailable;
        [global::ProtoBuf.ProtoMember(2)]
        public uint score;
        [global::ProtoBuf.ProtoMember(3)]
        public long ranking;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kRankingRewardCheckResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<RankingRewardCheckResult>.Serialize(this);
        }
    }
    /// <summary>
    /// RankingRewardRequest has the same layout as RankingRewardCheckRequest; see above.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RankingRewardRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint rankingType;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kRankingRewardRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<RankingRewardRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// RankingRewardResult returns one signed int at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RankingRewardResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public int rewardPackageId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kRankingRewardResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<RankingRewardResult>.Serialize(this);
        }
    }
    /// <summary>
    /// PlayerDataRequest pairs a repeated ulong at tag 1 with a uint at tag 2. A single deckId
    /// applies to the whole request, not to each element of playerList.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlayerDataRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<ulong> playerList;
        [global::ProtoBuf.ProtoMember(2)]
        public uint deckId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlayerDataRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PlayerDataRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// PlayerDataResult returns a repeated PlayerInfo at tag 1. Protobuf keeps element order, but
    /// nothing in this contract ties an element to a position in the request's playerList.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlayerDataResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<PlayerInfo> playerInfos;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kPlayerDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<PlayerDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// SocialDataRequest has no payload members.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SocialDataRequest : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSocialDataRequest;
            }
        }
    }
    /// <summary>
    /// SocialDataResult returns a repeated FriendInfo at tag 1. An empty result and a missing list
    /// decode alike.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SocialDataResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<FriendInfo> friendInfos;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSocialDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<SocialDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// SpinboardUnlockRequest carries two uints. For example, dataId 3 and level 2 encode as 08 03
    /// 10 02.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SpinboardUnlockRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint dataId;
        [global::ProtoBuf.ProtoMember(2)]
        public uint level;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSpinboardUnlockRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<SpinboardUnlockRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// SpinboardUnlockResult returns one nested SpinboardInfo at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SpinboardUnlockResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public SpinboardInfo spinboardInfo;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSpinboardUnlockResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<SpinboardUnlockResult>.Serialize(this);
        }
    }
    /// <summary>
    /// SpinboardEquipRequest carries a single ulong at tag 1, which can take up to ten varint
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SpinboardEquipRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public ulong spinboardId;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSpinboardEquipRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<SpinboardEquipRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// SpinboardEquipResult has no payload members of its own.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SpinboardEquipResult : global::WelriMex.Network.NullMessage {
        public override global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kSpinboardEquipResult;
            }
        }
    }
    /// <summary>
    /// StoreDataRequest carries a signed int at tag 1, so a negative storeType takes ten bytes in
    /// the varint encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class StoreDataRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public int storeType;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kStoreDataRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<StoreDataRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// StoreDataResult returns a repeated StoreInfo at tag 1, each element a length-prefixed nested
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class StoreDataResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<StoreInfo> storeList;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kStoreDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<StoreDataResult>.Serialize(this);
        }
    }
    /// <summary>
    /// StoreUpdateRequest carries a uint and two bools at tags 1 to 3. With isForce true and isVip
    /// false, only isForce adds bytes for its tag, 0x10 0x01, and isVip reads back as false from
    /// its default.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class StoreUpdateRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint storeId;
        [global::ProtoBuf.ProtoMember(2)]
        public bool isForce;
        [global::ProtoBuf.ProtoMember(3)]
        public bool isVip;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kStoreUpdateRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<StoreUpdateRequest>.Serialize(this);
        }
    }
    /// <summary>
    /// StoreUpdateResult holds a single StoreInfo at tag 1, where StoreDataResult holds a list of
    /// them at the same tag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class StoreUpdateResult : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public StoreInfo storeInfo;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kStoreDataResult;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<StoreUpdateResult>.Serialize(this);
        }
    }
    /// <summary>
    /// StoreStockBuyRequest carries two uints and a bool at tags 1 to 3. For example, storeId 1,
    /// productId 4 and isCoupon true encode as 08 01 10 04 18 01.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class StoreStockBuyRequest : global::WelriMex.Network.IMessage {
        [global::ProtoBuf.ProtoMember(1)]
        public uint storeId;
        [global::ProtoBuf.ProtoMember(2)]
        public uint productId;
        [global::ProtoBuf.ProtoMember(3)]
        public bool isCoupon;
        public global::WelriMex.Network.MessageType Type {
            get {
                return global::WelriMex.Network.MessageType.kStoreStockBuyRequest;
            }
        }
        public byte[] Encode() {
            return global::WelriMex.Data.ProtobuffUtil<StoreStockBuyRequest>.Serialize(this);
        }
    }
}
