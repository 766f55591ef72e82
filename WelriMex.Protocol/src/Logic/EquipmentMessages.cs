/*
 * Defines the request and result messages for enhancing, equipping and selling equipment and for
 * adding equipment slots, plus the reward claim for a word-collect event. Requests name equipment
 * by ulong ids. Results return the updated EquipmentInfo, a RewardResultInfo, or nothing beyond
 * their MessageType when they derive from NullMessage. Every Encode serializes its own class
 * through ProtobuffUtil.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
  [ProtoContract]
  public class EquipmentEnhanceRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kEquipmentEnhanceRequest; } }

    [ProtoMember(1)]
    public ulong equipId { get; set; }

    public byte[] Encode()
    {
      return ProtobuffUtil<EquipmentEnhanceRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EquipmentEnhanceResult : IMessage
  {
    public MessageType Type { get { return MessageType.kEquipmentEnhanceResult; } }

    [ProtoMember(1)]
    public EquipmentInfo enhancedEquip { get; set; }

    public byte[] Encode()
    {
      return ProtobuffUtil<EquipmentEnhanceResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EquipmentEquipRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kEquipmentEquipRequest; } }

    [ProtoMember(1)]
    public ulong equipId { get; set; }

    /// <summary>
    /// One request links exactly one equipment id to one monster card id.
    /// </summary>
    [ProtoMember(2)]
    public ulong monsterCardId { get; set; }

    public byte[] Encode()
    {
      return ProtobuffUtil<EquipmentEquipRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EquipmentEquipResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kEquipmentEquipResult; } }
  }

  [ProtoContract]
  public class EquipmentSellRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kEquipmentSellRequest; } }

    /// <summary>
    /// Selling takes a batch of ids in one list, and the result answers with a single
    /// RewardResultInfo rather than one per item.
    /// </summary>
    [ProtoMember(1)]
    public List<ulong> equipIds { get; set; }

    public byte[] Encode()
    {
      return ProtobuffUtil<EquipmentSellRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EquipmentSellResult : IMessage
  {
    public MessageType Type { get { return MessageType.kEquipmentSellResult; } }

    [ProtoMember(1)]
    public RewardResultInfo rewardResult { get; set; }

    public byte[] Encode()
    {
      return ProtobuffUtil<EquipmentSellResult>.Serialize(this);
    }
  }

  /// <summary>
  /// Neither slot-add message declares a field, so the request names no slot and no count.
  /// </summary>
  [ProtoContract]
  public class EquipmentSlotAddRequest : NullMessage
  {
    public override MessageType Type { get { return MessageType.kEquipmentSlotAddRequest; } }
  }

  [ProtoContract]
  public class EquipmentSlotAddResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kEquipmentSlotAddResult; } }
  }

  [ProtoContract]
  public class EventWordCollectRewardRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kEventWordCollectRewardRequest; } }

    /// <summary>
    /// eventId and word are signed ints, unlike the unsigned ids used by the equipment messages.
    /// </summary>
    [ProtoMember(1)]
    public int eventId;

    [ProtoMember(2)]
    public int word;

    public byte[] Encode()
    {
      return ProtobuffUtil<EventWordCollectRewardRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EventWordCollectRewardResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kEventWordCollectRewardResult; } }
  }
}
