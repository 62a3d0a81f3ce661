/*
 * Stores a byte as itself in a one-byte array and reads it back from the current offset, moving
 * the offset by one; null or any other type serializes to null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ByteSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (byte))
            {
                return null;
            }
            var num = (byte) value;
            return new byte[] { num };
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            byte result = info[offset];
            offset += 1;
            return result;
        }
    }
}
