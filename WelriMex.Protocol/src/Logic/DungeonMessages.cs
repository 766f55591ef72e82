/*
 * Defines the wire messages for dungeon play: entering a stage, clearing or giving it up, claiming
 * a treasure box, respinning, continuing, clearing with tickets, listing helpers and claiming
 * episode-clear rewards. Each class pairs a fixed MessageType from its Type property with an
 * Encode method that hands the object to ProtobuffUtil for protobuf serialization, so the receiver
 * can pick the matching class by type and then decode the bytes. The clear, treasure-box, respin
 * and continue requests name their target only by a ulong instanceId. The enter and clear-ticket
 * requests address a stage by chapter and stage numbers instead.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
  [ProtoContract]
  public class DungeonEnterRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonEnterRequest; } }

    /// <summary>
    /// The ProtoMember numbers are what go on the wire, not the member names or declaration order.
    /// Renumbering or reusing a tag breaks decoding against any peer built with the old numbers.
    /// </summary>
    [ProtoMember(1)]
    public uint chapter { get; set; }

    [ProtoMember(2)]
    public uint stage { get; set; }

    [ProtoMember(3)]
    public uint deckId { get; set; }

    [ProtoMember(4)]
    public ulong helper { get; set; }

    public byte[] Encode()
    {
      // The type argument names the enclosing class so the serializer applies this class's
      // contract. When an Encode body is copied to a new message, this argument must change to the
      // new class.
      return ProtobuffUtil<DungeonEnterRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonEnterResult : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonEnterResult; } }

    [ProtoMember(1)]
    public DungeonInfo dungeonInfo;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonEnterResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonClearRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonClearRequest; } }

    [ProtoMember(1)]
    public ulong instanceId;

    [ProtoMember(2)]
    public int treasureBoxKey; // 입장하지 않고 획득한 보물상자

    [ProtoMember(3)]
    public bool isSuccess; // true : 성공, false : 포기

    /// <summary>
    /// freeRespin is unsigned, so a negative count cannot be carried here.
    /// </summary>
    [ProtoMember(4)]
    public uint freeRespin;

    [ProtoMember(5)]
    public DungeonValidationInfo validationInfo;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonClearRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonClearResult : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonClearResult; } }

    [ProtoMember(1)]
    public RewardResultInfo rewardResult;

    /// <summary>
    /// protobuf-net writes nothing for an empty list, so a receiver may see null here and cannot
    /// tell an empty list from an unset one.
    /// </summary>
    [ProtoMember(2)]
    public List<RewardBoxInfo> treasureBoxList;

    [ProtoMember(3)]
    public int earnedExp;

    [ProtoMember(4)]
    public List<TimeEventInfo> appliedEventInfos;

    /// <summary>
    /// This is a second RewardResultInfo, kept apart from rewardResult under its own tag, so event
    /// rewards arrive separately from the stage reward.
    /// </summary>
    [ProtoMember(5)]
    public RewardResultInfo eventRewardResult;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonClearResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonClaimTresureBoxRewardRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonClaimTresureBoxRewardRequest; } }

    [ProtoMember(1)]
    public ulong instanceId;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonClaimTresureBoxRewardRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonClaimTresureBoxRewardResult : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonClaimTresureBoxRewardResult; } }

    [ProtoMember(1)]
    public RewardResultInfo rewardResult;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonClaimTresureBoxRewardResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonRespinRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonRespinRequest; } }

    [ProtoMember(1)]
    public ulong instanceId;

    /// <summary>
    /// respinCount is a signed int while turn is unsigned, so only turn rules out negative values
    /// on the wire.
    /// </summary>
    [ProtoMember(2)]
    public int respinCount;

    [ProtoMember(3)]
    public uint turn;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonRespinRequest>.Serialize(this);
    }
  }

  /// <summary>
  /// Declares no fields of its own, so only its overridden Type tells it apart from the other
  /// NullMessage results.
  /// </summary>
  [ProtoContract]
  public class DungeonRespinResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kDungeonRespinResult; } }
  }

  [ProtoContract]
  public class DungeonUseClearTicketRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonUseClearTicketRequest; } }

    [ProtoMember(1)]
    public uint chapter { get; set; }

    [ProtoMember(2)]
    public uint stage { get; set; }

    [ProtoMember(3)]
    public uint count;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonUseClearTicketRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonUseClearTicketResult : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonUseClearTicketResult; } }

    /// <summary>
    /// This result returns a list of RewardResultInfo where the other dungeon results return a
    /// single one.
    /// </summary>
    [ProtoMember(1)]
    public List<RewardResultInfo> rewardResults;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonUseClearTicketResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonContinueRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonContinueRequest; } }

    [ProtoMember(1)]
    public ulong instanceId;

    [ProtoMember(2)]
    public bool isVip;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonContinueRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonContinueResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kDungeonContinueResult; } }
  }

  [ProtoContract]
  public class DungeonHelperRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonHelperRequest; } }

    [ProtoMember(1)]
    public bool isRefresh;

    [ProtoMember(2)]
    public uint playType;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonHelperRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class DungeonHelperResult : IMessage
  {
    public MessageType Type { get { return MessageType.kDungeonHelperResult; } }

    [ProtoMember(1)]
    public List<HelperInfo> helpers;

    public byte[] Encode()
    {
      return ProtobuffUtil<DungeonHelperResult>.Serialize(this);
    }
  }

  /// <summary>
  /// An episode reward is addressed by episode and mode rather than by chapter and stage.
  /// </summary>
  [ProtoContract]
  public class EpisodeClearRewardRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kEpisodeClearRewardRequest; } }

    [ProtoMember(1)]
    public uint episode;

    [ProtoMember(2)]
    public uint mode;

    public byte[] Encode()
    {
      return ProtobuffUtil<EpisodeClearRewardRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class EpisodeClearRewardResult : IMessage
  {
    public MessageType Type { get { return MessageType.kEpisodeClearRewardResult; } }

    [ProtoMember(1)]
    public RewardResultInfo reward;

    public byte[] Encode()
    {
      return ProtobuffUtil<EpisodeClearRewardResult>.Serialize(this);
    }
  }
}
