/*
 * Result for a guild data request, carrying a list of GuildInfo records at protobuf tag 1. Encode
 * passes the object to ProtobuffUtil<GuildDataResult>.Serialize and returns its bytes.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GetGuildData 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildInfo> guildInfos;

        public MessageType Type { get { return MessageType.kGuildDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildDataResult>.Serialize(this);
        }
    }
}
