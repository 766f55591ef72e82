/*
 * Request for guild join request data. It is empty apart from the message type it returns through
 * NullMessage.
 */
using System;

using WelriMex.Data;
using WelriMex.Network;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildJoinRequestDataRequest : NullMessage
    {
        public override MessageType Type { get { return MessageType.kGuildJoinRequestDataRequest; } }
    }
}
