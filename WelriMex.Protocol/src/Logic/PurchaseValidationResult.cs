/*
 * Purchase validation result carrying one RewardResultInfo at protobuf tag 1, serialized through
 * ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class PurchaseValidationResult : IMessage
    {
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        public MessageType Type { get { return MessageType.kPurchaseValidationResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<PurchaseValidationResult>.Serialize(this);
        }
    }
}
