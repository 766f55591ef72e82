/*
 * Request to enter a guild raid, giving chapter, stage, deckId and a helper value as a ulong at
 * protobuf tags 1 to 4. Encode serializes it through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildRaidEnterRequest : IMessage
    {
        [ProtoMember(1)]
        public uint chapter;

        [ProtoMember(2)]
        public uint stage;

        [ProtoMember(3)]
        public uint deckId;

        [ProtoMember(4)]
        public ulong helper;

        public MessageType Type { get { return MessageType.kGuildRaidEnterRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildRaidEnterRequest>.Serialize(this);
        }
    }
}
