/*
 * Result for the guild recommend request, returning recommendGuilds as a list of ulong values at
 * tag 1, serialized through ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRecommendResult : IMessage
    {
        [ProtoMember(1)]
        public List<ulong> recommendGuilds;

        public MessageType Type { get { return MessageType.kGuildRecommendResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRecommendResult>.Serialize(this);
        }
    }
}
