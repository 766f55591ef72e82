/*
 * Protobuf messages for unlocking a character and for changing to another character. The unlock
 * request sends a data id and two flags and gets back a CharacterInfo. The change request sends
 * only a character id, and its result is a NullMessage with no body.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 캐릭터 언락 요청
    /// </summary>
    [ProtoContract]
    public class CharacterUnlockRequest : Network.IMessage
    {
        /// <summary>
        /// ProtoMember numbers fix the wire tags, so changing them breaks decoding on the other
        /// side.
        /// </summary>
        [ProtoMember(1)]
        public uint dataId;

        [ProtoMember(2)]
        public bool isFirst;

        [ProtoMember(3)]
        public bool isCash;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kCharacterUnlockRequest; } }
        public byte[] Encode() { return ProtobuffUtil<CharacterUnlockRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 캐릭터 언락 결과
    /// </summary>
    [ProtoContract]
    public class CharacterUnlockResult : Network.IMessage
    {
        [ProtoMember(1)]
        public CharacterInfo characterInfo;

        #region interface

        /// <summary>
        /// The result is tagged with its own message type, not the request's.
        /// </summary>
        public Network.MessageType Type { get { return Network.MessageType.kCharacterUnlcokResult; } }
        public byte[] Encode() { return ProtobuffUtil<CharacterUnlockResult>.Serialize(this); }

        #endregion
    }




    /// <summary>
    /// 캐릭터 변경 요청
    /// </summary>
    [ProtoContract]
    public class CharacterChangeRequest : Network.IMessage
    {
        [ProtoMember(1)]
        public ulong characterId;

        #region interface

        public Network.MessageType Type { get { return Network.MessageType.kCharacterChangeRequest; } }
        public byte[] Encode() { return ProtobuffUtil<CharacterChangeRequest>.Serialize(this); }

        #endregion
    }

    /// <summary>
    /// 캐릭터 변경 결과
    /// </summary>
    [ProtoContract]
    public class CharacterChangeResult : Network.NullMessage
    {
        /// <summary>
        /// Only Type is overridden, and Encode comes from NullMessage and returns null, so the
        /// packed payload is null.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kCharacterChangeResult; } }
    }
}
