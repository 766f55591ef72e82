/*
 * Request to change sub-admin status. It names the user by uid at tag 1 and gives the isSubAdmin
 * flag at tag 2, serialized by ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildSubAdminChangeRequest : IMessage
    {
        [ProtoMember(1)]
        public ulong uid;

        [ProtoMember(2)]
        public bool isSubAdmin;

        public MessageType Type { get { return MessageType.kGuildSubAdminChangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildSubAdminChangeRequest>.Serialize(this);
        }
    }
}
