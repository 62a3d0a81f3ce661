using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes a short as its two BitConverter bytes in machine byte order; returns null for null or any other boxed type.
    /// </summary>
    internal class ShortSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (short))
            {
                return null;
            }
            short num = (short)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            short num = BitConverter.ToInt16(info, offset);
            offset += 2;
            return num;
        }
    }
}
