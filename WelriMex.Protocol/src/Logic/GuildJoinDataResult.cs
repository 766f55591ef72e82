/*
 * Result for the guild join data request, holding a list of GuildJoinInfo entries at tag 1. It has
 * the same shape as GuildJoinRequestDataResult but reports a different message type.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GetGuildJoinData 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildJoinDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildJoinInfo> joinInfos;

        public MessageType Type { get { return MessageType.kGuildJoinDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildJoinDataResult>.Serialize(this);
        }
    }
}
