/*
 * Result for the guild name change, with no fields beyond the message type.
 */
using System;

using WelriMex.Network;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildNameChangeResult : NullMessage
    {
        public override MessageType Type { get { return MessageType.kGuildNameChangeResult; } }
    }
}
