using System.IO;


namespace WelriMex.Data
{
    /// <summary>
    /// Serializes and deserializes through the precompiled BradeRixSerializer model, the same way
    /// ProtobuffUtil does through the runtime model.
    /// </summary>
    public class BradeRixfUtil<T>
    {
        private static readonly BradeRixSerializer ms_serializer = new BradeRixSerializer();

        public static T Deserialize(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return (T)ms_serializer.Deserialize(ms, null, typeof(T));
            }
        }

        public static byte[] Serialize(T instance)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms_serializer.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
