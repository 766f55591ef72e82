/*
 * Result for the guild attendance reward, holding a single RewardResultInfo under protobuf tag 1.
 * Encode passes the object to ProtobuffUtil's Serialize.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildAttendanceRewardResult : IMessage
    {
        [ProtoMember(1)]
        public RewardResultInfo resultInfo;

        public MessageType Type { get { return MessageType.kGuildAttendanceRewardResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildAttendanceRewardResult>.Serialize(this);
        }
    }
}
