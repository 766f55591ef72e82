/*
 * Holds the id and password for the DC platform as a two-field protobuf message, turned into bytes
 * by serialize and rebuilt by fromSerializedData.
 */
using ProtoBuf;

using WelriMex.Data;

namespace WelriMex.Auth
{
    [ProtoContract]
    public class DcAuthenticationData
    {
        [ProtoMember(1)]
        public string id { get; set; }

        [ProtoMember(2)]
        public string password { get; set; }

        /// <summary>
        /// Decodes from offset to the end of data; a null array, an offset past the end or
        /// unparseable bytes all land in the catch and yield null.
        /// </summary>
        public static DcAuthenticationData fromSerializedData(byte[] data, int offset = 0)
        {
            try
            {
                return ProtobuffUtil<DcAuthenticationData>.Deserialize(data, offset, data.Length - offset);
            }
            catch
            {
                return null;
            }
        }

        public byte[] serialize()
        {
            return ProtobuffUtil<DcAuthenticationData>.Serialize(this);
        }
    }
}
