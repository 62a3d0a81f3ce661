/*
 * Stores an sbyte as one byte holding its two's-complement bits, so -1 becomes 255, and casts the
 * byte back on reading, moving the offset by one; null or other types give null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class SByteSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (sbyte))
            {
                return null;
            }
            var num = (sbyte) value;
            return new byte[] { (byte) num };
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            sbyte result = (sbyte) info[offset];
            offset += 1;
            return result;
        }
    }
}
