/*
 * Item craft request that sends craftId and count as int properties at tags 1 and 2. Encode
 * serializes the object through ProtobuffUtil.
 */
using WelriMex.Data;
using WelriMex.Network;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemCraftRequest : IMessage
    {
        public MessageType Type { get { return MessageType.kItemCraftRequest; } }

        [ProtoMember(1)]
        public int craftId { get; set; }

        [ProtoMember(2)]
        public int count { get; set; }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemCraftRequest>.Serialize(this);
        }
    }
}
