/*
 * Generic protobuf-net helpers that copy between byte arrays and T through a MemoryStream. Each
 * deserialize copies the input into a new stream and rewinds it before reading, and serialize
 * writes into a stream and then reads it back into an exact-size array.
 */
using ProtoBuf;
using System.IO;


namespace WelriMex.Data
{
    // 직렬화와 역직렬화를 지원한다
    public class ProtobuffUtil<T>
    {
        public static T Deserialize(byte[] bytes)
        {
            T retVal = default(T);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(bytes, 0, bytes.Length);
                // Rewinds after the write; without this the read would begin at the end of the
                // stream.
                ms.Position = 0;
                retVal = Serializer.Deserialize<T>(ms);
            }

            return retVal;
        }

        /// <summary>
        /// offset and length must lie within bytes, or MemoryStream.Write throws; the
        /// fromSerializedData methods pass data.Length - offset to read through the end of the
        /// array.
        /// </summary>
        public static T Deserialize(byte[] bytes, int offset, int length)
        {
            T retVal = default(T);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(bytes, offset, length);
                ms.Position = 0;
                retVal = Serializer.Deserialize<T>(ms);
            }

            return retVal;
        }

        public static byte[] Serialize(T instance)
        {
            byte[] retVal = null;
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, instance);
                // Rewinds so the read below starts at the first serialized byte; the array is
                // sized to ms.Length, so it holds the whole message.
                ms.Position = 0;
                retVal = new byte[ms.Length];
                ms.Read(retVal, 0, retVal.Length);
                ms.Close();
            }

            return retVal;
        }
    }
}
