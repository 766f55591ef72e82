/*
 * Guild ranking request listing guild ids in a repeated ulong field at tag 1, serialized through
 * ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRankingRequest : IMessage
    {
        [ProtoMember(1)]
        public List<ulong> guildIds;

        public MessageType Type { get { return MessageType.kGuildRankingRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRankingRequest>.Serialize(this);
        }
    }
}
