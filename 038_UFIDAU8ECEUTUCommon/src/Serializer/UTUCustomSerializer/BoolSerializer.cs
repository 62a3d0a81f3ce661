/*
 * Turns a bool into one byte and back: true becomes 1 and false becomes 0, while null or any
 * non-bool value gives null.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class BoolSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (bool))
            {
                return null;
            }
            if ((bool) value)
            {
                return new byte[1]
                       {
                           1
                       };
            }
            var arr = new byte[1];
            return arr;
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            // Only a byte equal to 1 reads as true, so 2 or 255 read as false; the offset always
            // moves past exactly one byte.
            bool result = info[offset] == 1;
            offset += 1;
            return result;
        }
    }
}
