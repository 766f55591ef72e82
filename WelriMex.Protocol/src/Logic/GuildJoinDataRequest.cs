/*
 * Guild join data request with no fields. NullMessage supplies everything except the message type.
 */
using System;

using WelriMex.Data;
using WelriMex.Network;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildJoinDataRequest : NullMessage
    {
        public override MessageType Type { get { return MessageType.kGuildJoinDataRequest; } }
    }
}
