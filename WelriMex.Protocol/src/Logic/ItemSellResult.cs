/*
 * Item sell result reporting earnedGold as a signed int at protobuf tag 1, encoded through
 * ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemSellResult : IMessage
    {
        [ProtoMember(1)]
        public int earnedGold;

        public MessageType Type { get { return MessageType.kItemSellResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemSellResult>.Serialize(this);
        }
    }
}
