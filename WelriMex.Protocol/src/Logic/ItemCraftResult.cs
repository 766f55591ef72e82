/*
 * Item craft result exposing one RewardResultInfo property at protobuf tag 1, serialized through
 * ProtobuffUtil.
 */
using WelriMex.Data;
using WelriMex.Network;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemCraftResult : IMessage
    {
        public MessageType Type { get { return MessageType.kItemCraftResult; } }

        [ProtoMember(1)]
        public RewardResultInfo rewardResult { get; set; }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemCraftResult>.Serialize(this);
        }
    }
}
