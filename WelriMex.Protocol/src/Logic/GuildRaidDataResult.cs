/*
 * Result for the guild raid data request. It combines one GuildRaidInfo at tag 1 with a list of
 * GuildRaidRewardInfo entries at tag 2, serialized as one message by ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidDataResult : IMessage
    {
        [ProtoMember(1)]
        public GuildRaidInfo raidInfo;

        [ProtoMember(2)]
        public List<GuildRaidRewardInfo> raidRewardInfos;

        public MessageType Type { get { return MessageType.kGuildRaidDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidDataResult>.Serialize(this);
        }
    }
}
