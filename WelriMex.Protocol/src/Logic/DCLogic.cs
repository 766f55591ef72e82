/*
 * Declares the protobuf contracts for part of the client-server protocol: request and result
 * message pairs for store stock, slot unlocks, package and summon lists, tutorials, the profile
 * card, skill level-up and VIP benefits, followed by data records with no message type of their
 * own. Each message class reports its MessageType through Type and serializes itself through
 * ProtobuffUtil specialized on its own class. Classes deriving from NullMessage declare no fields
 * and only override Type. The numbers in the ProtoMember attributes are the wire tags, so they
 * must stay stable once payloads exist, and a new member needs a number not yet used in its class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex;
using WelriMex.Data;
using WelriMex.Network;

namespace WelriMex.Logic
{
#region StoreStockBuy
/// <summary>
/// Carries the reward outcome of a stock purchase as one nested message at tag 1. A null
/// rewardResult writes nothing to the payload.
/// </summary>
[ProtoContract()]
	public class StoreStockBuyResult : IMessage
	{
		[ProtoMember(1)]		public RewardResultInfo rewardResult;

		#region IRequestMessage

		/// <summary>
		/// The MessageType returned here is what identifies the payload. If a block is copied, this
		/// value must be changed too, or two classes would report the same type.
		/// </summary>
		public MessageType Type { get { return MessageType.kStoreStockBuyResult; } }
		/// <summary>
		/// Encode hands this instance to ProtobuffUtil specialized on this class. Every message
		/// class below with fields repeats the pattern with its own type argument.
		/// </summary>
		public byte[] Encode() { return ProtobuffUtil<StoreStockBuyResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region StoreSlotUnlock
/// <summary>
/// Names the slot by storeId and slotPos. A false isCash equals the default, so it is left off the
/// wire and reads back as false.
/// </summary>
[ProtoContract()]
	public class StoreSlotUnlockRequest : IMessage
	{
		[ProtoMember(1)]		public uint storeId;
		[ProtoMember(2)]		public uint slotPos;
		[ProtoMember(3)]		public bool isCash;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStoreSlotUnlockRequest; } }
		public byte[] Encode() { return ProtobuffUtil<StoreSlotUnlockRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class StoreSlotUnlockResult : IMessage
	{
		/// <summary>
		/// The reply is a single StoreStockInfo record at tag 1, not a list.
		/// </summary>
		[ProtoMember(1)]		public StoreStockInfo storeStock;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStoreSlotUnlockResult; } }
		public byte[] Encode() { return ProtobuffUtil<StoreSlotUnlockResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region StorePackageData
/// <summary>
/// Needs no parameters, so it derives from NullMessage and overrides only Type.
/// </summary>
[ProtoContract()]
	public class StorePackageDataRequest : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kStorePackageDataRequest; } }
		#endregion
	}
	[ProtoContract()]
	public class StorePackageDataResult : IMessage
	{
		/// <summary>
		/// protobuf-net writes nothing for an empty list. On the receiving side this member can
		/// then stay null rather than empty, so readers should check for null before iterating.
		/// </summary>
		[ProtoMember(1)]		public List<StorePackageInfo> storePackageList;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStorePackageDataResult; } }
		public byte[] Encode() { return ProtobuffUtil<StorePackageDataResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region StoreSummonData
/// <summary>
/// Like the package request, it has no payload of its own.
/// </summary>
[ProtoContract()]
	public class StoreSummonDataRequest : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kStoreSummonDataRequest; } }
		#endregion
	}
	[ProtoContract()]
	public class StoreSummonDataResult : IMessage
	{
		/// <summary>
		/// Subject to the same null-versus-empty rule as storePackageList.
		/// </summary>
		[ProtoMember(1)]		public List<StoreSummonInfo> storeSummonList;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStoreSummonDataResult; } }
		public byte[] Encode() { return ProtobuffUtil<StoreSummonDataResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region StoreSummonStockBuy
/// <summary>
/// Picks an entry by storeSummonId and a numeric button. Both travel as unsigned 32-bit values at
/// tags 1 and 2.
/// </summary>
[ProtoContract()]
	public class StoreSummonStockBuyRequest : IMessage
	{
		[ProtoMember(1)]		public uint storeSummonId;
		[ProtoMember(2)]		public uint button;
		/// <summary>
		/// Tag 3 is serialized like any other member. The trailing marker is kept as written.
		/// </summary>
		[ProtoMember(3)]		public bool isFree;	//DBG_UNDER

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStoreSummonStockBuyRequest; } }
		public byte[] Encode() { return ProtobuffUtil<StoreSummonStockBuyRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class StoreSummonStockBuyResult : IMessage
	{
		[ProtoMember(1)]		public RewardResultInfo rewardResult;
		/// <summary>
		/// coolTime is 64-bit, the same width the records below use for their timestamps.
		/// </summary>
		[ProtoMember(2)]		public long coolTime;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kStoreSummonStockBuyResult; } }
		public byte[] Encode() { return ProtobuffUtil<StoreSummonStockBuyResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region Tutorial
[ProtoContract()]
	public class TutorialStartRequest : IMessage
	{
		[ProtoMember(1)]		public uint tutorialId;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kTutorialStartRequest; } }
		public byte[] Encode() { return ProtobuffUtil<TutorialStartRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class TutorialStartResult : IMessage
	{
		/// <summary>
		/// The tutorial record and a RewardResultInfo named material travel side by side at tags 1
		/// and 2.
		/// </summary>
		[ProtoMember(1)]		public TutorialInfo tutorial;
		[ProtoMember(2)]		public RewardResultInfo material;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kTutorialStartResult; } }
		public byte[] Encode() { return ProtobuffUtil<TutorialStartResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region TutorialClear
[ProtoContract()]
	public class TutorialClearRequest : IMessage
	{
		[ProtoMember(1)]		public uint tutorialId;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kTutorialClearRequest; } }
		public byte[] Encode() { return ProtobuffUtil<TutorialClearRequest>.Serialize(this); }
		#endregion
	}
	/// <summary>
	/// The reply carries no fields, only its type, so the receiver learns the outcome from which
	/// class arrives.
	/// </summary>
	[ProtoContract()]
	public class TutorialClearResult : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kTutorialClearResult; } }
		#endregion
	}
	
#endregion

#region TutorialSkip
/// <summary>
/// Skipping takes no tutorial id, unlike start and clear.
/// </summary>
[ProtoContract()]
	public class TutorialSkipRequest : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kTutorialSkipRequest; } }
		#endregion
	}
	[ProtoContract()]
	public class TutorialSkipResult : IMessage
	{
		/// <summary>
		/// Returns every TutorialInfo the reply marks as cleared. It is an empty-or-null list under
		/// the same protobuf rule as the lists above.
		/// </summary>
		[ProtoMember(1)]		public List<TutorialInfo> clearTutorialInfos;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kTutorialSkipResult; } }
		public byte[] Encode() { return ProtobuffUtil<TutorialSkipResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region UserChangeProfileMonsterCard
[ProtoContract()]
	public class UserChangeProfileMonsterCardRequest : IMessage
	{
		/// <summary>
		/// A 64-bit id, unlike the 32-bit ids the requests above send.
		/// </summary>
		[ProtoMember(1)]		public ulong monsterCardId;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kUserChangeProfileMonsterCardRequest; } }
		public byte[] Encode() { return ProtobuffUtil<UserChangeProfileMonsterCardRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class UserChangeProfileMonsterCardResult : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kUserChangeProfileMonsterCardResult; } }
		#endregion
	}
	
#endregion

#region UserSkillLevelUp
[ProtoContract()]
	public class UserSkillLevelUpRequest : IMessage
	{
		/// <summary>
		/// Sends both the skill id and the target level. The reply is an empty NullMessage.
		/// </summary>
		[ProtoMember(1)]		public uint skillId;
		[ProtoMember(2)]		public uint level;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kUserSkillLevelUpRequest; } }
		public byte[] Encode() { return ProtobuffUtil<UserSkillLevelUpRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class UserSkillLevelUpResult : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kUserSkillLevelUpResult; } }
		#endregion
	}
	
#endregion

#region Vip
[ProtoContract()]
	public class VipDataRequest : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kVipDataRequest; } }
		#endregion
	}
	[ProtoContract()]
	public class VipDataResult : IMessage
	{
		/// <summary>
		/// grade, the benefit list and the isNew flag arrive in one reply. A false isNew or a zero
		/// grade is omitted on the wire and reads back as the default.
		/// </summary>
		[ProtoMember(1)]		public uint grade;
		[ProtoMember(2)]		public List<VipBenefitInfo> vipInfos;
		[ProtoMember(3)]		public bool isNew;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kVipDataResult; } }
		public byte[] Encode() { return ProtobuffUtil<VipDataResult>.Serialize(this); }
		#endregion
	}
	
#endregion

#region VipBenefitUse
[ProtoContract()]
	public class VipBenefitUseRequest : IMessage
	{
		/// <summary>
		/// The benefit is chosen by a uint code rather than an enum, so any value passes
		/// serialization unchanged.
		/// </summary>
		[ProtoMember(1)]		public uint benefitType;

		#region IRequestMessage

		public MessageType Type { get { return MessageType.kVipBenefitUseRequest; } }
		public byte[] Encode() { return ProtobuffUtil<VipBenefitUseRequest>.Serialize(this); }
		#endregion
	}
	[ProtoContract()]
	public class VipBenefitUseResult : NullMessage
	{
		#region IRequestMessage

		public override MessageType Type { get { return MessageType.kVipBenefitUseResult; } }
		#endregion
	}
	
#endregion



#region id info
/// <summary>
/// From here on, classes are data only, with no Type or Encode. They are serialized as members of a
/// message or by an explicit ProtobuffUtil call, as DungeonInfo does. Members are auto-properties
/// or public fields, and protobuf-net maps both alike.
/// </summary>
[ProtoContract()]
	public class AttendanceInfo
	{
		[ProtoMember(1)]		public uint attendanceId { get; set; }
		[ProtoMember(2)]		public uint day { get; set; }
		[ProtoMember(3)]		public uint continuous { get; set; }
		[ProtoMember(4)]		public long rewardLastcheck { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class BattleComicsCouponInfo
	{
		/// <summary>
		/// String members such as couponKey and deviceId stay null when absent from the payload.
		/// </summary>
		[ProtoMember(1)]		public string couponKey { get; set; }
		[ProtoMember(2)]		public bool isFree { get; set; }
		[ProtoMember(3)]		public ulong used { get; set; }
		[ProtoMember(4)]		public string deviceId { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class BattleFieldRaidInfo
	{
		/// <summary>
		/// startTimestamp sits at tag 7, after damage, so tag order need not follow member order.
		/// Only the numbers themselves must stay fixed.
		/// </summary>
		[ProtoMember(1)]		public uint scheduleId { get; set; }
		[ProtoMember(2)]		public uint raidId { get; set; }
		[ProtoMember(3)]		public bool isClear { get; set; }
		[ProtoMember(4)]		public uint tryCount { get; set; }
		[ProtoMember(5)]		public long endTimestamp { get; set; }
		[ProtoMember(6)]		public uint damage { get; set; }
		[ProtoMember(7)]		public long startTimestamp { get; set; }
		/// <summary>
		/// The boss is a nested MonsterInfo message and is null when not sent.
		/// </summary>
		[ProtoMember(8)]		public MonsterInfo boss { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class BattleInfiniteInfo
	{
		/// <summary>
		/// All seven members are 32-bit or 64-bit numbers. Any that is zero is omitted on the wire
		/// and reads back as zero.
		/// </summary>
		[ProtoMember(1)]		public uint lastClearLevel { get; set; }
		[ProtoMember(2)]		public uint lastClearTurn { get; set; }
		[ProtoMember(3)]		public uint stamina { get; set; }
		[ProtoMember(4)]		public long lastStaminaUpdateTimestamp { get; set; }
		[ProtoMember(5)]		public uint cumulativeUseTurn { get; set; }
		[ProtoMember(6)]		public long lastClearTime { get; set; }
		[ProtoMember(7)]		public uint week { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class BuffInfo
	{
		[ProtoMember(1)]		public ulong buffId { get; set; }
		[ProtoMember(2)]		public uint groupType { get; set; }
		[ProtoMember(3)]		public ulong groupId { get; set; }
		[ProtoMember(4)]		public uint targetType { get; set; }
		[ProtoMember(5)]		public uint targetId { get; set; }
		[ProtoMember(6)]		public long expireDateTimestamp { get; set; }
		[ProtoMember(7)]		public uint effectType { get; set; }
		[ProtoMember(8)]		public uint valueType { get; set; }
		/// <summary>
		/// value is an unsigned 32-bit number, so it cannot hold a negative amount. The sign or
		/// meaning is left to effectType and valueType.
		/// </summary>
		[ProtoMember(9)]		public uint value { get; set; }
		[ProtoMember(10)]		public string icon { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class CharacterComboInfo
	{
		/// <summary>
		/// Plain public fields rather than properties; they serialize the same way.
		/// </summary>
		[ProtoMember(1)]		public ulong characterId;
		[ProtoMember(2)]		public uint combo;
		[ProtoMember(3)]		public uint level;
		[ProtoMember(4)]		public uint dataId;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class CharacterInfo
	{
		[ProtoMember(1)]		public ulong owner_uid;
		[ProtoMember(2)]		public ulong characterId;
		[ProtoMember(3)]		public uint dataId;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class CouponGroupUsedInfo
	{
		/// <summary>
		/// Pairs a group number with a string key.
		/// </summary>
		[ProtoMember(1)]		public uint group;
		[ProtoMember(2)]		public string key;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class CouponInfo
	{
		[ProtoMember(1)]		public string key;
		[ProtoMember(2)]		public uint mailId;
		[ProtoMember(3)]		public long generateDate;
		/// <summary>
		/// All four date members here are 64-bit longs.
		/// </summary>
		[ProtoMember(4)]		public long expireData;
		[ProtoMember(5)]		public uint rewardType;
		[ProtoMember(6)]		public uint rewardId;
		[ProtoMember(7)]		public uint rewardAmount;
		[ProtoMember(8)]		public string processId;
		[ProtoMember(9)]		public ulong used;
		[ProtoMember(10)]		public long useDate;
		[ProtoMember(11)]		public uint couponGroupId;
		/// <summary>
		/// reusable is a uint, not a bool, so values above 1 pass through unchanged.
		/// </summary>
		[ProtoMember(12)]		public uint reusable;
		[ProtoMember(13)]		public long activateDate;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class DungeonClearInfo
	{
		[ProtoMember(1)]		public uint chapter { get; set; }
		[ProtoMember(2)]		public uint stage { get; set; }
		[ProtoMember(3)]		public uint clearCount { get; set; }
		[ProtoMember(4)]		public uint playType { get; set; }
		[ProtoMember(5)]		public uint index { get; set; }
	}
	
#endregion

#region id info
/// <summary>
/// Holds wave lists, reward boxes, respin counters and ids. Alongside normal nesting, it can be
/// turned into a string and back with DBEncode and DBDecode.
/// </summary>
[ProtoContract()]
	public class DungeonInfo
	{
		[ProtoMember(1)]		public ulong instanceId;
		/// <summary>
		/// playType, waveNum, state and several counters are signed ints, while chapter and stage
		/// are unsigned. A negative int costs ten bytes in protobuf's default varint encoding.
		/// </summary>
		[ProtoMember(2)]		public int playType;
		[ProtoMember(3)]		public uint chapter;
		[ProtoMember(4)]		public uint stage;
		[ProtoMember(5)]		public int waveNum;
		[ProtoMember(6)]		public List<WaveInfo> waveList;
		[ProtoMember(7)]		public RewardBoxInfo rewardBox;
		[ProtoMember(8)]		public int state;
		[ProtoMember(9)]		public List<RewardBoxInfo> treasureBoxList;
		[ProtoMember(10)]		public int claimTreasueBoxCount;
		[ProtoMember(11)]		public int respinCount;
		[ProtoMember(12)]		public uint deckId;
		[ProtoMember(13)]		public int continueCount;
		[ProtoMember(14)]		public ulong helper;
		[ProtoMember(15)]		public uint indexId;
		[ProtoMember(16)]		public uint lastRespinTurn;
		[ProtoMember(17)]		public uint totalRespinCount;
		[ProtoMember(18)]		public uint turnRespinCount;
		public string DBEncode()
		{
			// Serializes the whole record, including nested waveList, rewardBox and
			// treasureBoxList, then converts the bytes to text with HttpBinaryEncodingUtility.
			// DBDecode undoes these two steps in reverse order.
			byte[] array = ProtobuffUtil<DungeonInfo>.Serialize(this);
			string text = HttpBinaryEncodingUtility.ToBase64UrlString(array);
			return text;
		}
		public static DungeonInfo DBDecode(string encodedString)
		{
		    // Only the empty string short-circuits to null here. A null argument is not caught by
		    // this check and goes on into the try block.
		    if (encodedString == "")
		    	return null;
			// Any exception from text decoding or deserialization is swallowed. Malformed input
			// therefore returns null just like empty input, and callers must check for null
			// instead of catching.
			try
			{
                byte[] array = HttpBinaryEncodingUtility.FromBase64UrlString(encodedString);
                DungeonInfo data = ProtobuffUtil<DungeonInfo>.Deserialize(array);
                return data;
			}
			catch
			{
			}
			return null;
		}
		
	}
	
#endregion

#region id info
[ProtoContract()]
	public class DungeonValidationInfo
	{
		[ProtoMember(1)]		public uint allHit;
		[ProtoMember(2)]		public uint allDamage;
		[ProtoMember(3)]		public uint allTurn;
		/// <summary>
		/// Per-item lists sit next to their totals. Nothing here ties allHit to the sum of hitList,
		/// and each list can come back null if it was empty.
		/// </summary>
		[ProtoMember(4)]		public List<uint> hitList;
		[ProtoMember(5)]		public List<uint> damageList;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class EpisodeClearRewardInfo
	{
		[ProtoMember(1)]		public uint episode { get; set; }
		[ProtoMember(2)]		public uint mode { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class EquipmentInfo
	{
		[ProtoMember(1)]		public ulong equipId { get; set; }
		[ProtoMember(2)]		public uint dataId { get; set; }
		[ProtoMember(3)]		public uint level { get; set; }
		[ProtoMember(4)]		public bool equiped { get; set; }
		/// <summary>
		/// Each entry is an EquipmentAbilityInfo message, declared next.
		/// </summary>
		[ProtoMember(5)]		public List<EquipmentAbilityInfo> ability { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class EquipmentAbilityInfo
	{
		/// <summary>
		/// Just an ability id and its stat amount.
		/// </summary>
		[ProtoMember(1)]		public uint abilityId  { get; set; }
		[ProtoMember(2)]		public uint stat  { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class EventWordCollectRewardInfo
	{
		/// <summary>
		/// Signed ints here, unlike the unsigned ids used by most other records.
		/// </summary>
		[ProtoMember(1)]		public int eventId { get; set; }
		[ProtoMember(2)]		public int word { get; set; }
		[ProtoMember(3)]		public int count { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class ExploreInfo
	{
		[ProtoMember(1)]		public ulong exploreId { get; set; }
		[ProtoMember(2)]		public uint dataId { get; set; }
		[ProtoMember(3)]		public long expireTimstamp { get; set; }
		/// <summary>
		/// Tags 1 to 3 are properties and tags 4 to 6 are public fields. All six are serialized.
		/// </summary>
		[ProtoMember(4)]		public uint state;
		[ProtoMember(5)]		public RewardBoxInfo reward;
		[ProtoMember(6)]		public uint slot;
	}
	
#endregion

#region id info
[ProtoContract()]
	public class FriendInfo
	{
		/// <summary>
		/// state is a bare uint whose values are not defined in this file.
		/// </summary>
		[ProtoMember(1)]		public ulong friendUid{ get; set; }
		[ProtoMember(2)]		public uint state{ get; set; }
		[ProtoMember(3)]		public long lastFriendPointSendTimestamp { get; set; }
		[ProtoMember(4)]		public long friendRequestAvailableTimestamp { get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class GuildInfo
	{
		/// <summary>
		/// point and point_weekly are separate tags (3 and 9), so each is sent as its own value.
		/// </summary>
		[ProtoMember(1)]		public ulong guildId { get; set; }
		[ProtoMember(2)]		public uint member { get; set; }
		[ProtoMember(3)]		public uint point{ get; set; }
		[ProtoMember(4)]		public ulong admin{ get; set; }
		[ProtoMember(5)]		public string name{ get; set; }
		[ProtoMember(6)]		public string desc{ get; set; }
		[ProtoMember(7)]		public uint emblem{ get; set; }
		[ProtoMember(8)]		public long createTimestamp{ get; set; }
		[ProtoMember(9)]		public uint point_weekly{ get; set; }
	}
	
#endregion

#region id info
[ProtoContract()]
	public class GuildMemberInfo
	{
		/// <summary>
		/// Repeats guildId from GuildInfo so a member record can be read on its own. raidDamage and
		/// currentDamage are 64-bit.
		/// </summary>
		[ProtoMember(1)]		public ulong uid{ get; set; }
		[ProtoMember(2)]		public ulong guildId{ get; set; }
		[ProtoMember(3)]		public uint memberType{ get; set; }
		[ProtoMember(4)]		public long joinTimestamp{ get; set; }
		[ProtoMember(5)]		public long attendanceRewardTimestamp{ get; set; }
		[ProtoMember(6)]		public uint guildPoint{ get; set; }
		[ProtoMember(7)]		public uint guildRaidEnergy{ get; set; }
		[ProtoMember(8)]		public long guildRaidTimestamp{ get; set; }
		[ProtoMember(9)]		public string nickname{ get; set; }
		[ProtoMember(10)]		public ulong raidDamage { get; set; }
		[ProtoMember(11)]		public ulong currentDamage { get; set; }
	}
#endregion

#region GuildNoticeInfo
[ProtoContract()]
	public class GuildNoticeInfo
	{
		/// <summary>
		/// noticeId and uid are fields while the rest are properties. All eight members are tagged
		/// and serialized.
		/// </summary>
		[ProtoMember(1)]		public ulong noticeId;
		[ProtoMember(2)]		public ulong uid;
		[ProtoMember(3)]		public string notice { get; set; }		 		// 공지 또는 선언문
		[ProtoMember(4)]		public long writeTimestamp { get; set; }		// 최근 작성 날짜
		[ProtoMember(5)]		public string writer { get; set; }				// 작성자
		[ProtoMember(6)]		public uint noticeType { get; set; }			// 공지 또는 선언문
		[ProtoMember(7)]		public uint writerType { get; set; }			// 작성자 마스터 일반 길드
		[ProtoMember(8)]		public string noticeAttr { get; set; }			// 공지 Attribute
	}
		
#endregion
#region GuildJoinInfo
[ProtoContract()]
	public class GuildJoinInfo
	{
		/// <summary>
		/// uid and guildId together name the join request.
		/// </summary>
		[ProtoMember(1)]		public ulong uid;
		[ProtoMember(2)]		public ulong guildId;
		[ProtoMember(3)]		public long requestTimestamp { get; set; }			// 가입 신청일
	}
		
#endregion
#region GuildAttendanceInfo
[ProtoContract()]
	public class GuildAttendanceInfo
	{
		/// <summary>
		/// Keyed only by uid, without a guildId.
		/// </summary>
		[ProtoMember(1)]		public ulong uid;
		[ProtoMember(2)]		public long attendanceTimestamp { get; set; }		// 출석일
		[ProtoMember(3)]		public uint continuous { get; set; }				// 연속 출석일
	}
		
#endregion
#region GuildRaidInfo
[ProtoContract()]
	public class GuildRaidInfo
	{
		[ProtoMember(1)]		public uint chapter { get; set; }
		[ProtoMember(2)]		public uint stage { get; set; }
		[ProtoMember(3)]		public bool isClear { get; set; }
		/// <summary>
		/// Nests a full DungeonInfo at tag 4, so here the dungeon travels as an ordinary nested
		/// message, not through DBEncode's text form.
		/// </summary>
		[ProtoMember(4)]		public DungeonInfo dungeon { get; set; }
		[ProtoMember(5)]		public uint clearWave { get; set; }
		[ProtoMember(6)]		public uint lastWaveDamage { get; set; }
		[ProtoMember(7)]		public MonsterInfo boss { get; set; }
		[ProtoMember(8)]		public uint week { get; set; }
	}
		
#endregion
#region GuildRaidRewardInfo
[ProtoContract()]
	public class GuildRaidRewardInfo
	{
		/// <summary>
		/// uid plus chapter and stage mark which raid stage a reward record belongs to.
		/// </summary>
		[ProtoMember(1)]		public ulong uid { get; set; }
		[ProtoMember(2)]		public uint chapter { get; set; }
		[ProtoMember(3)]		public uint stage { get; set; }
	}
#endregion
}
