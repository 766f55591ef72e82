/*
 * Result for the guild ranking request with two RankingInfo lists, weekly at tag 1 and alltime at
 * tag 2. ProtobuffUtil serializes both in one message.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRankingResult : IMessage
    {
        [ProtoMember(1)]
        public List<RankingInfo> weekly;

        [ProtoMember(2)]
        public List<RankingInfo> alltime;

        public MessageType Type { get { return MessageType.kGuildRankingResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRankingResult>.Serialize(this);
        }
    }
}
