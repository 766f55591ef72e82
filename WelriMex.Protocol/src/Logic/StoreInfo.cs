using System.Collections.Generic;
using ProtoBuf;

using WelriMex.Data;


namespace WelriMex.Logic
{
    /// <summary>
    /// 상점에 대한 전체 데이터.
    /// </summary>
    [ProtoContract]
    public class StoreInfo
    {
        /// <summary>
        /// 상점 ID
        /// </summary>
        [ProtoMember(1)]
        public uint storeId;

        /// <summary>
        /// 상품 상자 정보
        /// </summary>
        [ProtoMember(2)]
        public StockBoxInfo stockBoxInfo;

        /// <summary>
        /// 상점의 만료 시각
        /// </summary>
        [ProtoMember(3)]
        public long expireTimestamp;

        /// <summary>
        /// 상점 리뉴얼 비용 ID
        /// </summary>
        [ProtoMember(4)]
        public uint renewCostId;

        /// <summary>
        /// 상점 리뉴얼 비용의 값
        /// </summary>
        [ProtoMember(5)]
        public uint renewCostValue;

        /// <summary>
        /// 상점 유형
        /// </summary>
        [ProtoMember(6)]
        public uint storeType;

    }

    /// <summary>
    /// 상품 상자 정보.
    /// </summary>
    [ProtoContract]
    public class StockBoxInfo
    {
        /// <summary>
        /// 상품 항목
        /// </summary>
        [ProtoMember(1)]
        public List<WelriMex.Logic.StoreStockInfo> stockList;

        /// <summary>
        /// Protobuf bytes become base64url text with padding removed, so the result can be stored
        /// as a string column.
        /// </summary>
        public string DBEncode()
        {
            var bytes = ProtobuffUtil<StockBoxInfo>.Serialize(this);
            var data = HttpBinaryEncodingUtility.ToBase64UrlString(bytes);
            return data;
        }

        /// <summary>
        /// Any decode or parse failure, including bad base64, returns null; a null input also ends
        /// up as null.
        /// </summary>
        public static StockBoxInfo DBDecode(string encodedString)
        {
            try
            {
                byte[] binary = HttpBinaryEncodingUtility.FromBase64UrlString(encodedString);
                return ProtobuffUtil<StockBoxInfo>.Deserialize(binary);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 상점 판매 상품의 정보.
    /// </summary>
    [ProtoContract]
    public class StoreStockInfo
    {
        /// <summary>
        /// 보상 상자 정보
        /// </summary>
        [ProtoMember(1)]
        public WelriMex.Logic.RewardBoxInfo rewardBox;

        /// <summary>
        /// 결재 종류 아이디 비용
        /// </summary>
        [ProtoMember(2)]
        public uint costType;

        /// <summary>
        /// 결재 비용 값
        /// </summary>
        [ProtoMember(3)]
        public uint costValue;

        /// <summary>
        /// 이벤트 표시 항목
        /// </summary>
        [ProtoMember(4)]
        public uint promotion;

        [ProtoMember(5)]
        public string badge;

        /// <summary>
        /// Unlike StoreInfo.expireTimestamp, this is an unsigned 64-bit value.
        /// </summary>
        [ProtoMember(6)]
        public ulong expireDateTimestamp;

        [ProtoMember(7)]
        public uint stock;

		[ProtoMember(8)]
		public uint productId;

		[ProtoMember(9)]
		public uint couponId;

		[ProtoMember(10)]
		public uint couponCost;
    }
}
