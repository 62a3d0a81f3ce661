/*
 * Stores a long as the eight bytes BitConverter gives, in machine byte order, and reads eight
 * bytes back at the current offset, moving it by eight; null or any other type, even a boxed int,
 * serializes to null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class LongSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (long))
            {
                return null;
            }
            long num = (long)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            long num = BitConverter.ToInt64(info, offset);
            offset += 8;
            return num;
        }
    }
}
