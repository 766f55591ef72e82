using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 공개 기념 이벤트 - 전투 만화 쿠폰 생성
    /// </summary>
    [ProtoContract]
    public class BattleComicsCouponRequest : Network.IMessage
    {
        /// <summary>
        /// 사용자 단말기 식별자
        /// </summary>
        [ProtoMember(1)]
        public string deviceId;

        #region interface

        /// <summary>
        /// A request carrying only a deviceId; the result below carries only the coupon string.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleComicsCouponRequest; } }
        public byte[] Encode() { return ProtobuffUtil<BattleComicsCouponRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 공개 기념 이벤트 - 전투 만화 쿠폰 생성 결과
    /// </summary>
    [ProtoContract]
    public class BattleComicsCouponResult : Network.IMessage
    {
        /// <summary>
        /// 쿠폰번호
        /// </summary>
        [ProtoMember(1)]
        public string coupon;

        #region interface

        /// <summary>
        /// A null coupon is left out when serialized, so the client then reads a null string.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kBattleComicsCouponResult; } }
        public byte[] Encode() { return ProtobuffUtil<BattleComicsCouponResult>.Serialize(this); }

        #endregion
    }
}
