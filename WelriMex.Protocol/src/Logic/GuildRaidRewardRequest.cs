/*
 * Request for a guild raid reward that selects one chapter and stage at tags 1 and 2 and
 * serializes itself through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidRewardRequest : IMessage
    {
        [ProtoMember(1)]
        public uint chapter;

        [ProtoMember(2)]
        public uint stage;

        public MessageType Type { get { return MessageType.kGuildRaidRewardRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidRewardRequest>.Serialize(this);
        }
    }
}
