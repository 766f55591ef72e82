/*
 * Result for the guild description change. It reports kGuildDescChangeResult and carries no
 * fields.
 */
using System;

using WelriMex.Network;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildDeskChangeResult : NullMessage
    {
        public override MessageType Type { get { return MessageType.kGuildDescChangeResult; } }
    }
}
