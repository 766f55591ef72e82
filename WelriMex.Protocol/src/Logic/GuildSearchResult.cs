/*
 * Guild search result carrying a single GuildInfo at protobuf tag 1, encoded through
 * ProtobuffUtil.
 */
using System;

using WelriMex.Network;
using WelriMex.Data;
using ProtoBuf;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class GuildSearchResult : IMessage
    {
        [ProtoMember(1)]
        public GuildInfo guildInfo;

        public MessageType Type { get { return MessageType.kGuildSearchResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<GuildSearchResult>.Serialize(this);
        }
    }
}
