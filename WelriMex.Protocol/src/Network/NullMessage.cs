using System;


namespace WelriMex.Network
{
    /// <summary>
    /// 테스트용 빈 메시지
    /// </summary>
    public class NullMessage : IMessage
    {
        /// <summary>
        /// null 메시지 타입
        /// </summary>
        public virtual MessageType Type { get { return MessageType.kNull; } }

        /// <summary>
        /// 메시지를 부호화하여 바이트배열로 반환
        /// </summary>
        /// <returns>부호화된 데이터 바이트배열</returns>
        public byte[] Encode()
        {
            // Messages with no fields send no payload at all; subclasses override only Type, and
            // the receiver picks the message by messageType alone.
            return null;
        }
    }
}
