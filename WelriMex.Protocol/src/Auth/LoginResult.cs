/*
 * Defines the login reply packet: success flag, uid, session key, error code, ban expiry,
 * nickname, permission value and help id, encoded with protobuf; GetFailData builds a failure
 * reply with only the flag and code set.
 */
using System;
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class LoginResult : IPacket
    {
        [ProtoMember(1)]
        public bool isLoginSuccess { get; set; }

        [ProtoMember(2)]
        public UInt64 uid { get; set; }

        [ProtoMember(3)]
        public string sessionKey { get; set; }

        [ProtoMember(4)]
        public int loginErrorCode { get; set; }

        [ProtoMember(5)]
        public uint banExpire { get; set; }

        [ProtoMember(6)]
        public string nickname { get; set; }

        [ProtoMember(7)]
        public int specialPermission { get; set; }

        // 고객센터 연동
        [ProtoMember(8)]
        public string helpId { get; set; }

        public byte[] Encode()
        {
            return ProtobuffUtil<LoginResult>.Serialize(this);
        }

		/// <summary>
		/// All other fields stay at their defaults, for example uid 0 and sessionKey null, so
		/// clients should read only loginErrorCode when the flag is false.
		/// </summary>
		public static LoginResult GetFailData(LoginErrorType errorCode) {
			return new LoginResult() {
				isLoginSuccess = false,
				loginErrorCode = (int) errorCode
			};
		}
    };

}
