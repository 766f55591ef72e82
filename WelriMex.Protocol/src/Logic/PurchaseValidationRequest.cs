/*
 * Purchase validation request that sends a developerPayload and a receipt string, at tags 1 and 2.
 * It also sends the iapPlatformType and region found in the ready request, at tags 3 and 4,
 * serialized through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class PurchaseValidationRequest : IMessage
    {
        [ProtoMember(1)]
        public string developerPayload;

        [ProtoMember(2)]
        public string receipt;

        [ProtoMember(3)]
        public uint iapPlatformType;

        [ProtoMember(4)]
        public string region;

        public MessageType Type { get { return MessageType.kPurchaseValidationRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<PurchaseValidationRequest>.Serialize(this);
        }
    }
}
