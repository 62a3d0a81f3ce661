using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes an int as its four BitConverter bytes in machine byte order; returns null for null or any other boxed type.
    /// </summary>
    internal class IntSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (int))
            {
                return null;
            }
            int num = (int)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            int num = BitConverter.ToInt32(info, offset);
            offset += 4;
            return num;
        }
    }
}
