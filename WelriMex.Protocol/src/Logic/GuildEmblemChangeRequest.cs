/*
 * Request to change the guild emblem, sending the emblem as a uint value at protobuf tag 1 and
 * serializing through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildEmblemChangeRequest : IMessage
    {
        [ProtoMember(1)]
        public uint emblem;

        public MessageType Type { get { return MessageType.kGuildEmblemChangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildEmblemChangeRequest>.Serialize(this);
        }
    }
}
