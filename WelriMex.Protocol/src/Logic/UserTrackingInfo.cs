/*
 * Holds device id, tracking link and platform number as a three-field protobuf message.
 */
using ProtoBuf;

using WelriMex.Data;


namespace WelriMex.Logic
{
	[ProtoContract]
	public class UserTrackingInfo
	{
		[ProtoMember(1)]
		public string deviceId { get; set; }
		[ProtoMember(2)]
		public string trackingLink { get; set; }
		[ProtoMember(3)]
		public int platform { get; set; }
	}
}
