using ProtoBuf;
using System.Collections.Generic;
using WelriMex.Logic;
using WelriMex.Data;

namespace WelriMex.Network
{
    /// <summary>
    /// 복합적인 요청내용에 대한 응답 메시지로 사용됨
    /// </summary>
    [ProtoContract]
    public class RequestResult : IPacket
    {
        /// <summary>
        /// 서버에서 로직을 처리했는행?
        /// </summary>
        [ProtoMember(1)]
        public bool isRequestSuccess { get; set; }

        /// <summary>
        /// 요청에 실패했다면 에러 코드가 포함됨.<para></para>
        /// <see cref="RequestErrorType"/>
        /// </summary>
        [ProtoMember(2)]
        public int requestErrorCode { get; set; }

        /// <summary>
        /// 요청 내용에 대한 응답 메시지. 복호화를 한 뒤 <see cref="MessageType"/>를 확인한 뒤 적절한 객체로 대입하여 사용한다.
        /// </summary>
        [ProtoMember(3)]
        public MessagePacket processedMessage { get; set; }

        /// <summary>
        /// 요청에 의해서 변경된 내려보내길 원하는 미션 데이터가 포함된 배열 객체
        /// </summary>
        [ProtoMember(4)]
        public List<MissionInfo> updatedMissions { get; set; }

        /// <summary>
        /// 요청에 의해서 새로 생성되기를 원하는 게시물 데이터가 포함된 배열 객체
        /// </summary>
        [ProtoMember(5)]
        public List<PostInfo> newPosts { get; set; }


        /// <summary>
        /// With no arguments the result counts as failed with kNoError, which is the state
        /// protobuf-net starts from before it reads field values on deserialization.
        /// </summary>
        public RequestResult() : this(false, RequestErrorType.kNoError) { }
        /// <summary>
        /// A result built around a message always counts as successful; failures use the bool
        /// constructor or GetFailResult and carry no message.
        /// </summary>
        public RequestResult(IMessage resultMessage) : this(true, RequestErrorType.kNoError)
        {
            this.processedMessage = MessagePacket.packMessage(resultMessage);
        }
        /// <summary>
        /// The List&lt;PostInfo&gt; and List&lt;MissionInfo&gt; overloads differ only in list type,
        /// so passing a bare null needs a cast to choose one.
        /// </summary>
        public RequestResult(IMessage resultMessage, List<PostInfo> resultPosts) : this(resultMessage)
        {
            this.newPosts = resultPosts;
        }
        public RequestResult(IMessage resultMessage, List<MissionInfo> resultMission) : this(resultMessage)
        {
            this.updatedMissions = resultMission;
        }
        public RequestResult(IMessage resultMessage, List<PostInfo> resultPosts, List<MissionInfo> resultMission) : this(resultMessage)
        {
            this.newPosts = resultPosts;
            this.updatedMissions = resultMission;
        }

        /// <summary>
        /// The error code is stored as int so the wire format holds a plain number instead of the
        /// enum.
        /// </summary>
        public RequestResult(bool isSucces, RequestErrorType errorCode = RequestErrorType.kNoError)
        {
            this.isRequestSuccess = isSucces;
            this.requestErrorCode = (int)errorCode;
        }


        public byte[] Encode()
        {
            // An empty payload becomes null so field 2 of the inner packet is left out of the
            // output rather than written as a zero-length field.
            if(processedMessage != null)
            {
                // This changes processedMessage in place, so the object keeps the null payload
                // after Encode returns.
                if (processedMessage.payload != null && processedMessage.payload.Length == 0)
                {
                    processedMessage.payload = null;
                }
            }

            return ProtobuffUtil<RequestResult>.Serialize(this);
        }


        #region 리절트 캐시

        /// <summary>
        /// The static constructor runs before first use, so ms_resultCache is never null when
        /// GetFailResult runs.
        /// </summary>
        static RequestResult()
        {
            initializeResultFailDataCache();
        }
        private static Dictionary<RequestErrorType, RequestResult> ms_resultCache;
        private static void initializeResultFailDataCache()
        {
            ms_resultCache = new Dictionary<RequestErrorType, RequestResult>();
        }
        /// <summary>
        /// 에러 코드에 해당하는 리절트 객체를 반환. 미리 생성해 둔 객체를 불러오도록 한다.
        /// </summary>
        public static RequestResult GetFailResult(RequestErrorType errorCode)
        {
            // Each error code gets one shared instance, so callers must not modify the object they
            // get back or every later failure of that code carries the change.
            if (ms_resultCache.ContainsKey(errorCode))
            {
                return ms_resultCache[errorCode];
            }

            // The dictionary has no lock, so two threads missing on the same code at once can each
            // build a result and one overwrites the other.
            RequestResult result = new RequestResult(false, errorCode);
            ms_resultCache[errorCode] = result;

            return result;
        }
        /// <summary>
        /// 실패한 결과에 대한 직렬화 데이터 반환
        /// </summary>
        public static byte[] GetFailResultData(RequestErrorType errorCode)
        {
            // The encoded bytes are not cached; each call serializes the shared cached object
            // again.
            var res = GetFailResult(errorCode);
            return res.Encode();
        }

        #endregion
    }
}
