/*
 * Defines the friend messages: searching by nickname, sending, accepting and deleting friend
 * requests, sending friend points and fetching recommendations. Friends are named by ulong uids
 * throughout. Several results derive from NullMessage, so for those the reply carries only its
 * MessageType. Each class with fields serializes itself through ProtobuffUtil in Encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
  [ProtoContract]
  public class FriendSearchRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kFriendSearchRequest; } }

    /// <summary>
    /// The search goes by nickname string, and the result returns a single uid rather than a list
    /// of matches.
    /// </summary>
    [ProtoMember(1)]
    public string nickname;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendSearchRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendSearchResult : IMessage
  {
    public MessageType Type { get { return MessageType.kFriendSearchResult; } }

    [ProtoMember(1)]
    public ulong uid;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendSearchResult>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendRequestRequest : IMessage
  {
    /// <summary>
    /// Dispatch goes by the MessageType returned here, not by the class name, so this exact pairing
    /// must be kept as written.
    /// </summary>
    public MessageType Type { get { return MessageType.kFriendRequestReqeust; } }

    [ProtoMember(1)]
    public ulong friendUid;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendRequestRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendRequestResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kFriendRequestResult; } }
  }

  [ProtoContract]
  public class FriendAcceptRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kFriendAcceptRequest; } }

    [ProtoMember(1)]
    public ulong friendUid;

    /// <summary>
    /// A single request type carries both answers, chosen by the accept flag alongside the uid.
    /// </summary>
    [ProtoMember(2)]
    public bool accept;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendAcceptRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendAcceptResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kFriendAcceptResult; } }
  }

  [ProtoContract]
  public class FriendDeleteRequest : IMessage
  {
    public MessageType Type { get { return MessageType.kFriendDeleteRequest; } }

    [ProtoMember(1)]
    public ulong friendUid;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendDeleteRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendDeleteResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kFriendDeleteResult; } }
  }

  [ProtoContract]
  public class FriendSendPointRequest : IMessage
  {
    /// <summary>
    /// The class name and the enum member it returns are worded differently. The enum member is
    /// what identifies the message on the wire.
    /// </summary>
    public MessageType Type { get { return MessageType.kFriendSendFriendPointRequest; } }

    [ProtoMember(1)]
    public ulong friendUid;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendSendPointRequest>.Serialize(this);
    }
  }

  [ProtoContract]
  public class FriendSendPointResult : NullMessage
  {
    public override MessageType Type { get { return MessageType.kFriendSendFriendPointResult; } }
  }

  /// <summary>
  /// The recommend request has no fields, so the sender cannot narrow or size the list it asks for.
  /// </summary>
  [ProtoContract]
  public class FriendRecommendRequest : NullMessage
  {
    public override MessageType Type { get { return MessageType.kFriendRecommendRequest; } }
  }

  [ProtoContract]
  public class FriendRecommendResult : IMessage
  {
    public MessageType Type { get { return MessageType.kFriendRecommendResult; } }

    /// <summary>
    /// Only uids come back here, with no profile data, so other messages must supply any detail
    /// shown for a recommended friend.
    /// </summary>
    [ProtoMember(1)]
    public List<ulong> recommendFriends;

    public byte[] Encode()
    {
      return ProtobuffUtil<FriendRecommendResult>.Serialize(this);
    }
  }
}
