using ProtoBuf;

using WelriMex.Auth;
using WelriMex.Data;

namespace WelriMex.Network
{
    /// <summary>
    /// 사용자 인증과 데이터 버전 체크 등 몇몇 내부 요청에 대한 메타 데이터
    /// </summary>
    [ProtoContract]
    public class RequestMetadata
    {
        /// <summary>
        /// 클라이언트 앱의 버전, 문자열 식별자 대신 32비트 정수 데이터로 변환하여 사용.
        /// </summary>
        [ProtoMember(1)]
        public int clientVersion { get; set; }

        /// <summary>
        /// 클라이언트 앱의 데이터 버전, 데이터 동기화 검사를 위한 버젼 식별자
        /// </summary>
        [ProtoMember(2)]
        public int dataVersion { get; set; }
    }
    
    
    /// <summary>
    /// 서버로 전송할 메시지를 하나의 요청수단으로 전송하기 위한 캡슐화 프로토콜 객체의 역할을 함
    /// </summary>
    [ProtoContract]
    public class Request : ClientToServerPacket
    {
        /// <summary>
        /// 인증 과정에 쓰이는 토큰 스냅샷, MessagePacket.payload 값을 복호화하는데 사용됨
        /// </summary>
        [ProtoMember(1)]
        public RequestAuthenticationData authenticationData { get; set; }
        
        /// <summary>
        /// 메타 데이터
        /// </summary>
        [ProtoMember(2)]
        public RequestMetadata metadata { get; set; }

        /// <summary>
        /// 처리 요청 메시지
        /// </summary>
        [ProtoMember(3)]
        public MessagePacket requestedMessage { get; set; }

        /// <summary>
        /// 요청 발생 플랫폼
        /// </summary>
        [ProtoMember(4)]
        public int platform { get; set; }

        /// <summary>
        /// 바이트배열로 부터 패킷을 생성해낸다.
        /// </summary>
        /// <param name="data">직렬화 된 바이트배열</param>
        /// <param name="offset">바이트배열 오프셋</param>
        /// <returns>생성된 패킷</returns>
        public static Request fromSerializedData(byte[] data, int offset = 0)
        {
            // Any deserialization failure, including truncated or malformed bytes, is reported to
            // the caller as null rather than as an exception.
            try
            {
                // The length is counted from offset to the end of the array, so offset must lie
                // within the array, and a null array also ends in the catch and returns null.
                return ProtobuffUtil<Request>.Deserialize(data, offset, data.Length - offset);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// 패킷을 부호화(serialization)하여 전송 가능한 배열의 형태로 반환한다.
        /// </summary>
        /// <returns>부호화된 패킷 바이트배열</returns>
        public override byte[] Encode()
        {
            // All four members are serialized; any that are null are left out of the output.
            return ProtobuffUtil<Request>.Serialize(this);
        }

        /// <summary>
        /// 패킷의 필드값이 포함된 문자열
        /// </summary>
        public override string DataFileds
        {
            get
            {
                // Every Request reports the same fixed string here, whatever its field values are.
                return "r";
            }
        }
    }
}
