using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes a uint as its four BitConverter bytes in machine byte order; returns null for null or any other boxed type.
    /// </summary>
    internal class UIntSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (uint))
            {
                return null;
            }
            uint num = (uint)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            uint num = BitConverter.ToUInt32(info, offset);
            offset += 4;
            return num;
        }
    }
}
