/*
 * Request for a range of guild rankings. It gives start and stop as signed 64-bit values and
 * rankingType as a uint, at tags 1 to 3, serialized through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRankingRangeRequest : IMessage
    {
        [ProtoMember(1)]
        public long start;

        [ProtoMember(2)]
        public long stop;

        [ProtoMember(3)]
        public uint rankingType;

        public MessageType Type { get { return MessageType.kGuildRankingRangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRankingRangeRequest>.Serialize(this);
        }
    }
}
