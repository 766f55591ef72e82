/*
 * Holds the id and authKey for Google sign-in as a protobuf message, with null-on-failure decoding
 * and plain serialize like the other platform credential classes.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class GoogleAuthenticationData
    {
        [ProtoMember(1)]
        public string id { get; set; }

        [ProtoMember(2)]
        public string authKey { get; set; }

		/// <summary>
		/// Decodes data from offset through its last byte; any failure is swallowed and null is
		/// returned.
		/// </summary>
		public static GoogleAuthenticationData fromSerializedData(byte[] data, int offset = 0)
		{
			try
			{
				return ProtobuffUtil<GoogleAuthenticationData>.Deserialize(data, offset, data.Length - offset);
			}
			catch
			{
				return null;
			}
		}

		public byte[] serialize()
		{
			return ProtobuffUtil<GoogleAuthenticationData>.Serialize(this);
		}
    }
}
