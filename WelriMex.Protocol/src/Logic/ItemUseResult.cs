/*
 * Item use result holding a RewardResultInfo at tag 1 and a list of BuffInfo entries at tag 2,
 * encoded together through ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ItemUseResult : IMessage
    {
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        [ProtoMember(2)]
        public List<BuffInfo> buffs;

        public MessageType Type { get { return MessageType.kItemUseResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ItemUseResult>.Serialize(this);
        }
    }
}
