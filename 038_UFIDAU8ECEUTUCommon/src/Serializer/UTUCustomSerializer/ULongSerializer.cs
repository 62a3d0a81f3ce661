/*
 * Stores a ulong as the eight bytes BitConverter gives, in machine byte order, and reads eight
 * bytes back at the current offset, moving it by eight; null or any other type serializes to null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ULongSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (ulong))
            {
                return null;
            }
            ulong num = (ulong)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            ulong num = BitConverter.ToUInt64(info, offset);
            offset += 8;
            return num;
        }
    }
}
