/*
 * Holds the uid, session key and serial number fields as a protobuf message, with no encode or
 * decode helpers of its own.
 */
using System;
using ProtoBuf;


namespace WelriMex.Auth
{    
    [ProtoContract]
    public class RequestAuthenticationData
    {
        [ProtoMember(1)]
        public UInt64 uid { get; set; }

        [ProtoMember(2)]
        public string sessionKey { get; set; }

		[ProtoMember(3)]
		public UInt64 serialNumber { get; set; }
    }
}
