/*
 * Request to post a guild notice, carrying the notice text at protobuf tag 1 and serialized
 * through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildNoticeRequest : IMessage
    {
        [ProtoMember(1)]
        public string notice;

        public MessageType Type { get { return MessageType.kGuildNoticeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildNoticeRequest>.Serialize(this);
        }
    }
}
