/*
 * Protobuf request and result pair for claiming an attendance reward. The request carries only the
 * reward id; the result returns attendance info, a first-reward flag and reward details. Each
 * class reports its own MessageType and serializes itself through ProtobuffUtil, so
 * MessagePacket.packMessage can tag it and wrap it.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 출석보상수령요청
    /// </summary>
    [ProtoContract]
    public class AttendanceRewardRequest : Network.IMessage
    {
        /// <summary>
        /// 출석보상Id
        /// </summary>
        [ProtoMember(1)]
        public uint attendanceId;

        #region interface

        /// <summary>
        /// packMessage stores this value as messageType, and the receiver picks the class to decode
        /// into by it.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kAttendanceRewardRequest; } }
        public byte[] Encode() { return ProtobuffUtil<AttendanceRewardRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 출석보상수령요청결과
    /// </summary>
    [ProtoContract]
    public class AttendanceRewardResult : Network.IMessage
    {
        /// <summary>
        /// 출석 정보
        /// </summary>
        [ProtoMember(1)]
        public AttendanceInfo attendance;

        /// <summary>
        /// 첫 보상?
        /// </summary>
        [ProtoMember(2)]
        public bool isNew;

        /// <summary>
        /// 보상 정보
        /// </summary>
        [ProtoMember(3)]
        public RewardResultInfo reward;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kAttendanceRewardResult; } }
        public byte[] Encode() { return ProtobuffUtil<AttendanceRewardResult>.Serialize(this); }

        #endregion
    }
}
