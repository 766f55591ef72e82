/*
 * Wraps any platform's credentials as an integer platform number plus opaque payload bytes, so one
 * protobuf message type can carry any of the values in AccountPlatformType.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    public enum AccountPlatformType
    {
        kNone = 0,
        kDC = 1,
        kFacebook = 2,
        kGoogle = 3
    };

    [ProtoContract]
    public class PlatformAuthenticationData
    {
        [ProtoMember(1)]
        public int platformType { get; set; }

        /// <summary>
        /// Kept as raw bytes, so this message never needs to parse or check the payload; that is
        /// left to the code that reads platformType.
        /// </summary>
        [ProtoMember(2)]
        public byte[] payload { get; set; }

        public byte[] Encode()
        {
            return ProtobuffUtil<PlatformAuthenticationData>.Serialize(this);
        }

		/// <summary>
		/// Returns null on a null array, an offset past the end or bytes that fail to parse.
		/// </summary>
		public static PlatformAuthenticationData fromSerializedData(byte[] data, int offset = 0)
		{
			try {
				return ProtobuffUtil<PlatformAuthenticationData>.Deserialize(data, offset, data.Length - offset);
			}
			catch {
				return null;
			}
		}
    }
}
