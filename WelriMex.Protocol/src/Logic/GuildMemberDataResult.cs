/*
 * Result for the guild member data request, carrying GuildMemberInfo entries in one list at tag 1.
 * Encode passes the object to ProtobuffUtil<GuildMemberDataResult>.Serialize and returns its
 * bytes.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GetGuildMemberData 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildMemberDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildMemberInfo> memberInfos;

        public MessageType Type { get { return MessageType.kGuildMemberDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildMemberDataResult>.Serialize(this);
        }
    }
}
