/*
 * Result for the guild user data request. It returns a GuildMemberInfo list at tag 1 and a
 * GuildInfo list at tag 2 in one message encoded by ProtobuffUtil.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildUserDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildMemberInfo> memberInfos;

        [ProtoMember(2)]
        public List<GuildInfo> guildInfos;

        public MessageType Type { get { return MessageType.kGuildUserDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildUserDataResult>.Serialize(this);
        }
    }
}
