/*
 * Request to rename the guild, sending the new name as a string at protobuf tag 1 and encoding
 * through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildNameChangeRequest : IMessage
    {
        [ProtoMember(1)]
        public string name;

        public MessageType Type { get { return MessageType.kGuildNameChangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildNameChangeRequest>.Serialize(this);
        }
    }
}
