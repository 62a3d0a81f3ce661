using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes a ushort as its two BitConverter bytes in machine byte order; returns null for null or any other boxed type.
    /// </summary>
    internal class UShortSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (ushort))
            {
                return null;
            }
            ushort num = (ushort)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            ushort num = BitConverter.ToUInt16(info, offset);
            offset += 2;
            return num;
        }
    }
}
