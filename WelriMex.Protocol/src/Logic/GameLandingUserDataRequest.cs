/*
 * An empty request for the game landing user data; it declares no fields and adds only its message
 * type.
 */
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
        public override Network.MessageType Type { get { return Network.MessageType.kGameLandingUserDataRequest; } }
    }
}
