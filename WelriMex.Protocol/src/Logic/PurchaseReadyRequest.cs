/*
 * Purchase ready request that sends an iapId, an iapPlatformType and a region string at protobuf
 * tags 1 to 3. Encode serializes it through ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;

using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class PurchaseReadyRequest : IMessage
    {
        [ProtoMember(1)]
        public uint iapId;

        [ProtoMember(2)]
        public uint iapPlatformType;

        [ProtoMember(3)]
        public string region;

        public MessageType Type { get { return MessageType.kPurchaseReadyRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<PurchaseReadyRequest>.Serialize(this);
        }
    }
}
