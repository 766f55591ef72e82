/*
 * Item sell request listing the items as ItemInfo entries in targetItemList at protobuf tag 1,
 * serialized through ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;
using WelriMex.Network;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemSellRequest : IMessage
    {
        [ProtoMember(1)]
        public List<ItemInfo> targetItemList;

        public MessageType Type { get { return MessageType.kItemSellRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemSellRequest>.Serialize(this);
        }
    }
}
