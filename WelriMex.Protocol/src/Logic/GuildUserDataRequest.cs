/*
 * Guild user data request listing user uids in a repeated ulong field at tag 1, serialized through
 * ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildUserDataRequest : IMessage
    {
        [ProtoMember(1)]
        public List<ulong> uids;

        public MessageType Type { get { return MessageType.kGuildUserDataRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildUserDataRequest>.Serialize(this);
        }
    }
}
