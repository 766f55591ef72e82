/*
 * Describes a login request sent from client to server as a protobuf message. It carries platform
 * credentials, device type and device id, and it plugs into ClientToServerPacket through Encode
 * and DataFileds.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class LoginRequest : ClientToServerPacket
    {
        [ProtoMember(1)]
        public PlatformAuthenticationData authenticationData { get; set; }

		[ProtoMember(2)]
		public int deviceType { get; set; }

		[ProtoMember(3)]
		public string deviceId { get; set; }

		/// <summary>
		/// Decodes data from offset through its last byte; any failure is swallowed and null is
		/// returned.
		/// </summary>
		public static LoginRequest fromSerializedData(byte[] data, int offset = 0)
		{
			try {
				return ProtobuffUtil<LoginRequest>.Deserialize(data, offset, data.Length - offset);
			}
			catch {
				return null;
			}
		}

		public override byte[] Encode() {
			return ProtobuffUtil<LoginRequest>.Serialize(this);
		}

		/// <summary>
		/// Returns the same fixed string "d" as JoinRequestData.
		/// </summary>
		public override string DataFileds {
			get {
				return "d";
			}
		}
    }

}
