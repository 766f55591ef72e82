/*
 * Guild raid clear report. It sends the instance id, the clear wave, the damage for the last wave
 * and in total, the isSucess flag and a DungeonValidationInfo block, at tags 1 to 6 in that order.
 * Encode serializes all of it through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidClearRequest : IMessage
    {
        [ProtoMember(1)]
        public ulong instanceId;

        [ProtoMember(2)]
        public uint clearWave;

        [ProtoMember(3)]
        public uint lastWaveDamage;

        [ProtoMember(4)]
        public uint allDamage;

        [ProtoMember(5)]
        public bool isSucess;

        [ProtoMember(6)]
        public DungeonValidationInfo validationInfo;

        public MessageType Type { get { return MessageType.kGuildRaidClearRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidClearRequest>.Serialize(this);
        }
    }
}
