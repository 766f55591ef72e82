/*
 * Holds one VIP benefit as a type, a value and a last-check number in a protobuf message.
 */
using ProtoBuf;

using WelriMex.Data;


namespace WelriMex.Logic
{
	[ProtoContract]
	public class VipBenefitInfo
	{
		[ProtoMember(1)]
		public uint benefitType { get; set; }

		[ProtoMember(2)]
		public uint value { get; set; }

		[ProtoMember(3)]
		public long lastcheck { get; set; }
	}
}
