/*
 * Request for guild data that lists guild ids in one repeated field at tag 1. Encode hands the
 * whole object to ProtobuffUtil for serialization.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildDataRequest : IMessage
    {
        [ProtoMember(1)]
        public List<ulong> guildIds;

        public MessageType Type { get { return MessageType.kGuildDataRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildDataRequest>.Serialize(this);
        }
    }
}
