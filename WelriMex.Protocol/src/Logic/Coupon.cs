/*
 * Messages for redeeming an entered coupon code. The request sends the code as a string, and the
 * result has no fields, so it conveys only its message type.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 쿠폰 사용 요청
    /// </summary>
    [ProtoContract]
    public class CouponUseRequest : Network.IMessage
    {
        /// <summary>
        /// 입력받은 쿠폰번호
        /// </summary>
        [ProtoMember(1)]
        public string coupon;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kCouponUseRequest; } }
        public byte[] Encode() { return ProtobuffUtil<CouponUseRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 쿠폰 사용 결과
    /// </summary>
    [ProtoContract]
    public class CouponUseResult : Network.NullMessage
    {
        /// <summary>
        /// Encode is inherited from NullMessage and returns null.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kCouponUseResult; } }
    }
}
