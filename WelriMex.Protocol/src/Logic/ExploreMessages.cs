/*
 * Defines the messages for listing, starting and finishing explorations. A data request with no
 * fields returns every ExploreInfo in a list. A start request names an exploration and up to four
 * members and gets back the started ExploreInfo. A finish request returns a reward, earned
 * experience and a newExplore entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Network;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [ProtoContract]
    public class ExploreDataRequestMessage : NullMessage
    {
        public override MessageType Type { get { return MessageType.kExploreDataRequest; } }
    }

    [ProtoContract]
    public class ExploreDataResultMessage : IMessage
    {
        /// <summary>
        /// Here the tagged members come before Type. The tags alone fix the encoding, so this
        /// ordering has no effect on the bytes.
        /// </summary>
        [ProtoMember(1)]
        public List<ExploreInfo> exploreList;

        public MessageType Type { get { return MessageType.kExploreDataResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ExploreDataResultMessage>.Serialize(this);
        }
    }

    [ProtoContract]
    public class ExploreStartRequestMessage : IMessage
    {
        [ProtoMember(1)]
        public ulong exploreId;

        /// <summary>
        /// The party uses four fixed slots rather than a list, so it can hold at most four members.
        /// </summary>
        [ProtoMember(2)]
        public ulong member1;

        [ProtoMember(3)]
        public ulong member2;

        [ProtoMember(4)]
        public ulong member3;

        [ProtoMember(5)]
        public ulong member4;

        public MessageType Type { get { return MessageType.kExploreStartRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ExploreStartRequestMessage>.Serialize(this);
        }
    }

    [ProtoContract]
    public class ExploreStartResultMessage : IMessage
    {
        [ProtoMember(1)]
        public ExploreInfo explore;

        public MessageType Type { get { return MessageType.kExploreStartResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ExploreStartResultMessage>.Serialize(this);
        }
    }

    [ProtoContract]
    public class ExploreFinishRequestMessage : IMessage
    {
        [ProtoMember(1)]
        public ulong exploreId;

        /// <summary>
        /// isCash is a plain flag sent alongside the id; this file defines nothing else about it.
        /// </summary>
        [ProtoMember(2)]
        public bool isCash;

        public MessageType Type { get { return MessageType.kExploreFinishRequest; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ExploreFinishRequestMessage>.Serialize(this);
        }
    }

    [ProtoContract]
    public class ExploreFinishResultMessage : IMessage
    {
        [ProtoMember(1)]
        public RewardResultInfo rewardResult;

        /// <summary>
        /// Besides rewardResult and earnedExp, the finish result can carry a separate ExploreInfo
        /// under newExplore.
        /// </summary>
        [ProtoMember(2)]
        public ExploreInfo newExplore;

        [ProtoMember(3)]
        public int earnedExp;

        public MessageType Type { get { return MessageType.kExploreFinishResult; } }

        public byte[] Encode()
        {
            return ProtobuffUtil<ExploreFinishResultMessage>.Serialize(this);
        }
    }
}
