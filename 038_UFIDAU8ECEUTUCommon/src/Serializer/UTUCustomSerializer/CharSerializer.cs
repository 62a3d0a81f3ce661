/*
 * Stores a char as the two bytes BitConverter gives for it, in the machine's byte order, and reads
 * it back with BitConverter.ToChar, advancing the offset by those two bytes; null or non-char
 * input gives null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class CharSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (char))
            {
                return null;
            }
            var num = (char) value;
            return BitConverter.GetBytes(num);
        }

        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            char result = BitConverter.ToChar(info, offset);
            offset += 2;
            return result;
        }
    }
}
