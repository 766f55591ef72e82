/*
 * Result for a guild raid clear, holding two separate RewardResultInfo values: rewardResult at tag
 * 1 and eventRewardResult at tag 2. ProtobuffUtil encodes both together.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidClearResult : IMessage
    {
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        [ProtoMember(2)]
        public RewardResultInfo eventRewardResult;

        public MessageType Type { get { return MessageType.kGuildRaidClearResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidClearResult>.Serialize(this);
        }
    }
}
