/*
 * Item use request that gives an ItemInfo at tag 1 and a target as a ulong at tag 2, serialized
 * through ProtobuffUtil.
 */
using System;

using WelriMex.Data;
using WelriMex.Network;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemUseRequest : IMessage
    {
        [ProtoMember(1)]
        public ItemInfo itemUseInfo;

        [ProtoMember(2)]
        public ulong target;

        public MessageType Type { get { return MessageType.kItemUseRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemUseRequest>.Serialize(this);
        }
    }
}
