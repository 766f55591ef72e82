/*
 * Guild search request that sends a name string at protobuf tag 1 and serializes itself through
 * ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildSearchRequest : IMessage
    {
        [ProtoMember(1)]
        public string name;

        public MessageType Type { get { return MessageType.kGuildSearchRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildSearchRequest>.Serialize(this);
        }
    }
}
