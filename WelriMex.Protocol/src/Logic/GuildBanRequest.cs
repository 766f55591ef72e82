/*
 * Guild ban request that names the target user by uid at protobuf tag 1 and serializes itself
 * through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildBanRequest : IMessage
    {
        [ProtoMember(1)]
        public ulong uid;

        public MessageType Type { get { return MessageType.kGuildBanRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildBanRequest>.Serialize(this);
        }
    }
}
