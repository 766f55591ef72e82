/*
 * Request that names one user by uid for a guild admin change. Encode serializes the object
 * through ProtobuffUtil, with uid written under protobuf tag 1.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildAdminChangeRequest : IMessage
    {
        [ProtoMember(1)]
        public ulong uid;

        public MessageType Type { get { return MessageType.kGuildAdminChangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildAdminChangeRequest>.Serialize(this);
        }
    }
}
