/*
 * Describes a join request sent from client to server as a protobuf message. It carries platform
 * credentials, nickname, tracking link, device id, platform number and region, and it plugs into
 * ClientToServerPacket through the Encode and DataFileds overrides.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class JoinRequestData : ClientToServerPacket
    {
        /// <summary>
        /// Nested message, so its platformType and payload bytes are encoded inside field 1 of this
        /// packet.
        /// </summary>
        [ProtoMember(1)]
        public PlatformAuthenticationData authData { get; set; }

        [ProtoMember(2)]
        public string nickname { get; set; }

        [ProtoMember(3)]
        public string trackingLink { get; set; }

        [ProtoMember(4)]
        public string deviceId { get; set; }

        [ProtoMember(5)]
        public int platform { get; set; }

        [ProtoMember(6)]
        public string region { get; set; }

		/// <summary>
		/// Returns null on any decoding failure, so callers must check for null before using the
		/// result.
		/// </summary>
		public static JoinRequestData fromSerializedData(byte[] data, int offset = 0)
		{
			try {
				return ProtobuffUtil<JoinRequestData>.Deserialize(data, offset, data.Length - offset);
			}
			catch {
				return null;
			}
		}

		public override byte[] Encode() {
			return ProtobuffUtil<JoinRequestData>.Serialize(this);
		}

		/// <summary>
		/// Every instance reports the same fixed string "d".
		/// </summary>
		public override string DataFileds {
			get {
				return "d";
			}
		}
    }
}
