using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Logic
{
    /// <summary>
    /// 게임 기본 데이터 요청
    /// </summary>
    [ProtoContract]
    public class GameLandingUserDataRequest : Network.NullMessage
    {
        /// <summary>
        /// The value 77 has no matching result type in MessageType.
        /// </summary>
        public override Network.MessageType Type { get { return Network.MessageType.kGameLandingUserDataRequest; } }
    }
}
