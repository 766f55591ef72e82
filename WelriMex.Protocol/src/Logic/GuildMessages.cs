/*
 * Defines the guild messages for creating, deleting, joining, cancelling a join and answering a
 * join application. Create returns the new guildId. Join and cancel name a guild by guildId, while
 * the accept request names the applicant by uid. The remaining results derive from NullMessage and
 * carry nothing beyond their MessageType.
 */
using System;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
  [ProtoContract]
  public class GuildCreateRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kGuildCreateRequest; } }

    /// <summary>
    /// Name and desc are free strings and emblem is an unsigned number, with no limits set in this
    /// message.
    /// </summary>
    [ProtoMember(1)]
    public string name;

    [ProtoMember(2)]
    public string desc;

    [ProtoMember(3)]
    public uint emblem;

    public byte[] Encode()
    {
      return ProtobuffUtil<GuildCreateRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class GuildCreateResult : IMessage
  {
    public MessageType Type { get { return MessageType.kGuildCreateResult; } }

    [ProtoMember(1)]
    public ulong guildId;

    public byte[] Encode()
    {
      return ProtobuffUtil<GuildCreateResult>.Serialize(this);
    }
  }

  /// <summary>
  /// Neither delete message declares a field, so the request names no guild id.
  /// </summary>
  [ProtoContract]
  public class GuildDeleteRequest : NullMessage
  {
    public override MessageType Type { get { return MessageType.kGuildDeleteRequest; } }
  }

  [ProtoContract]
  public class GuildDeleteResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kGuildDeleteResult; } }
  }

  [ProtoContract]
  public class GuildJoinRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kGuildJoinRequest; } }

    [ProtoMember(1)]
    public ulong guildId;

    public byte[] Encode()
    {
      return ProtobuffUtil<GuildJoinRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class GuildJoinResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kGuildJoinResult; } }
  }

  /// <summary>
  /// Cancelling names the guild by guildId, exactly as the join request does.
  /// </summary>
  [ProtoContract]
  public class GuildJoinCancelRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kGuildJoinCancelRequest; } }

    [ProtoMember(1)]
    public ulong guildId;

    public byte[] Encode()
    {
      return ProtobuffUtil<GuildJoinCancelRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class GuildJoinCancelResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kGuildJoinCancelResult; } }
  }

  [ProtoContract]
  public class GuildJoinAcceptRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kGuildJoinAcceptRequest; } }

    /// <summary>
    /// The applicant is named by user uid rather than by guild, and accept picks the answer within
    /// the same request.
    /// </summary>
    [ProtoMember(1)]
    public ulong uid;

    [ProtoMember(2)]
    public bool accept;

    public byte[] Encode()
    {
      return ProtobuffUtil<GuildJoinAcceptRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class GuildJoinAcceptResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kGuildJoinAcceptResult; } }
  }
}
