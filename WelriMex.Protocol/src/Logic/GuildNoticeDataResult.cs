/*
 * Result for the guild notice data request, returning a list of GuildNoticeInfo entries at
 * protobuf tag 1. Encode hands the object to ProtobuffUtil and returns the serialized bytes.
 */
using System;
using System.Collections.Generic;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    /// <summary>
    /// GuildNoticeData 프로토콜에 대한 결과 객체
    /// </summary>
    [ProtoContract]
    public class GuildNoticeDataResult : IMessage
    {
        [ProtoMember(1)]
        public List<GuildNoticeInfo> noticeInfos;

        public MessageType Type { get { return MessageType.kGuildNoticeDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildNoticeDataResult>.Serialize(this);
        }
    }
}
