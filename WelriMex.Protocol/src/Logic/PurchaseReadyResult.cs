/*
 * Purchase ready result returning a developerPayload string at tag 1. The purchase validation
 * request sends a field of the same name.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class PurchaseReadyResult : IMessage
    {
        [ProtoMember(1)]
        public string developerPayload;

        public MessageType Type { get { return MessageType.kPurchaseReadyResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<PurchaseReadyResult>.Serialize(this);
        }
    }
}
