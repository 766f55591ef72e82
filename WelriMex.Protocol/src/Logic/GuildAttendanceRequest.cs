/*
 * Guild attendance request with no fields of its own. NullMessage supplies everything except the
 * message type.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildAttendanceRequest : NullMessage
    {
        public override MessageType Type { get { return MessageType.kGuildAttendanceRequest; } }
    }
}
