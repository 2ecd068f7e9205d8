/*
 * Provides BinaryFormatter round-tripping of objects to byte arrays and a big-endian encoding of a
 * 32-bit int.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace dradavo.Desktop.FingerScanner.BLL.General
{
    public static class HelperFunc
    {
        public static byte[] SerializeToBinary(object data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, data);
                return stream.ToArray();
            }
        }

        public static T DeserializeFromBinary<T>(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                // The cast throws InvalidCastException when the bytes hold some other type than T.
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// High byte first, so the value's low byte is the last one: 2 gives 00 00 00 02.
        /// </summary>
        public static byte[] MakeByteArrayFromInt(int value)
        {
            // Each cast to byte keeps the low 8 bits after the shift, so 258 (0x102) gives 00 00
            // 01 02 and -1 gives FF FF FF FF.
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
