/*
 * Result for the guild join request data request, returning GuildJoinInfo entries in a repeated
 * field at tag 1. Encode passes the whole object to
 * ProtobuffUtil<GuildJoinRequestDataResult>.Serialize.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GetGuildJoinRequestData 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildJoinRequestDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildJoinInfo> joinInfos;

        public MessageType Type { get { return MessageType.kGuildJoinRequestDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildJoinRequestDataResult>.Serialize(this);
        }
    }
}
