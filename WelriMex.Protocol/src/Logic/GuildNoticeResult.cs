/*
 * Result for a guild notice request that returns a single noticeId as a ulong at protobuf tag 1,
 * serialized through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildNoticeResult : IMessage
    {
        [ProtoMember(1)]
        public ulong noticeId;

        public MessageType Type { get { return MessageType.kGuildNoticeResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildNoticeResult>.Serialize(this);
        }
    }
}
