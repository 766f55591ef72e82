using WelriMex.Data;
using ProtoBuf;



namespace WelriMex.Network
{
    /// <summary>
    /// 메시지 객체들을 실제 전송 가능한 형태로 만들기 위한 포장 클래스
    /// </summary>
    [ProtoContract]
    public class MessagePacket
    {
        /// <summary>
        /// 메시지의 타입<para></para>
        /// <see cref="MessageType"/>
        /// </summary>
        [ProtoMember(1)]
        public int messageType { get; set; }
        
        /// <summary>
        /// 메시지 직렬화 데이터
        /// </summary>
        [ProtoMember(2)]
        public byte[] payload { get; set; }
        

        /// <summary>
        /// 객체에 대한 전송용 상자 포장
        /// </summary>
        public static MessagePacket packMessage(IMessage message)
        {
            // The type is taken from the message itself, so a subclass that reports the wrong Type
            // is unpacked by the receiver as a different message.
            MessagePacket packet = new MessagePacket();
            packet.messageType = (int)message.Type;
            // For NullMessage and its subclasses Encode returns null, so payload is null here and
            // protobuf-net omits field 2 entirely.
            packet.payload = message.Encode();

            return packet;
        }
    }
}
