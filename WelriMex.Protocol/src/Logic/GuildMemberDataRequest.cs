/*
 * Request for the member data of one guild, identified by guildId at protobuf tag 1 and serialized
 * through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildMemberDataRequest : IMessage
    {
        [ProtoMember(1)]
        public ulong guildId;

        public MessageType Type { get { return MessageType.kGuildMemberDataRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildMemberDataRequest>.Serialize(this);
        }
    }
}
