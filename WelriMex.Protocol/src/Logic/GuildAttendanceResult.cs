/*
 * Guild attendance result holding yesterday, today and continuous counts, a last-attendance
 * timestamp and an isNew flag, encoded by ProtobuffUtil. Each field is identified on the wire by
 * its protobuf tag number, not its name, so the tags must stay stable.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GuildAttendance 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildAttendanceResult : IMessage
    {
        [ProtoMember(1)]
        public uint yesterday;

        [ProtoMember(2)]
        public uint today;

        [ProtoMember(3)]
        public uint continuous;

        [ProtoMember(4)]
        public long lastAttendanceTimestamp;

        [ProtoMember(5)]
        public bool isNew;

        public MessageType Type { get { return MessageType.kGuildAttendanceResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildAttendanceResult>.Serialize(this);
        }
    }
}
