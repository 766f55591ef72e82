/*
 * Result for entering a guild raid: a DungeonInfo at tag 1, plus clearWave and lastWaveDamage at
 * tags 2 and 3. These carry the same field names as in the raid clear request.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidEnterResult : IMessage
    {
        [ProtoMember(1)]
        public DungeonInfo dungeonInfo;

        [ProtoMember(2)]
        public uint clearWave;

        [ProtoMember(3)]
        public uint lastWaveDamage;

        public MessageType Type { get { return MessageType.kGuildRaidEnterResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidEnterResult>.Serialize(this);
        }
    }
}
