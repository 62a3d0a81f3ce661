/*
 * Stores a float as the four bytes BitConverter gives for it, in the machine's byte order, and
 * reads those four bytes back at the current offset, advancing it by four; null or non-float input
 * serializes to null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class FloatSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (float))
            {
                return null;
            }
            var num = (float) value;
            return BitConverter.GetBytes(num);
        }

        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            float num = BitConverter.ToSingle(info, offset);
            offset += 4;
            return num;
        }
    }
}
