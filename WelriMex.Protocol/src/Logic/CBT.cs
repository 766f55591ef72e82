using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// CBT 쿠폰 생성
    /// </summary>
    [ProtoContract]
    public class CBTCouponRequest : Network.IMessage
    {
        /// <summary>
        /// 사용자 단말기 식별자
        /// </summary>
        [ProtoMember(1)]
        public string deviceId;

        /// <summary>
        /// 사용자가 입력한 전화번호
        /// </summary>
        [ProtoMember(2)]
        public string phone;

        #region interface

        /// <summary>
        /// Both string fields are left out when null.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kCBTCouponRequest; } }
        public byte[] Encode() { return ProtobuffUtil<CBTCouponRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// CBT 쿠폰 생성 결과
    /// </summary>
    [ProtoContract]
    public class CBTCouponResult : Network.NullMessage
    {
        /// <summary>
        /// Success or failure is reported only through the enclosing RequestResult, since this
        /// result carries no payload.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kCBTCouponResult; } }
    }
}
