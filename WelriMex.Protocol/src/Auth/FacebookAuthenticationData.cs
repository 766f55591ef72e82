/*
 * Holds the id and token for Facebook sign-in as a protobuf message, with the same null-on-failure
 * decoding and plain serialize as the other platform credential classes.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class FacebookAuthenticationData
    {
		[ProtoMember(1)]
		public string id { get; set; }

		[ProtoMember(2)]
		public string token { get; set; }

		/// <summary>
		/// Reads data from offset through its last byte; any exception, including from a null
		/// array, returns null.
		/// </summary>
		public static FacebookAuthenticationData fromSerializedData(byte[] data, int offset = 0)
		{
			try
			{
				return ProtobuffUtil<FacebookAuthenticationData>.Deserialize(data, offset, data.Length - offset);
			}
			catch
			{
				return null;
			}
		}

		public byte[] serialize()
		{
			return ProtobuffUtil<FacebookAuthenticationData>.Serialize(this);
		}
    }
}
