/*
 * Result for a guild ranking range request, returning RankingInfo entries in one list at protobuf
 * tag 1, encoded by ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRankingRangeResult : IMessage
    {
        [ProtoMember(1)]
        public List<RankingInfo> rankingInfos;

        public MessageType Type { get { return MessageType.kGuildRankingRangeResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRankingRangeResult>.Serialize(this);
        }
    }
}
