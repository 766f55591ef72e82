/*
 * Request to change the guild description, sending the new text as a string at protobuf tag 1,
 * serialized by ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildDescChangeRequest : IMessage
    {
        [ProtoMember(1)]
        public string desc;

        public MessageType Type { get { return MessageType.kGuildDescChangeRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildDescChangeRequest>.Serialize(this);
        }
    }
}
