using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes a double as its eight BitConverter bytes in machine byte order; returns null for null or any other boxed type.
    /// </summary>
    internal class DoubleSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (double))
            {
                return null;
            }
            double num = (double)value;
            return BitConverter.GetBytes(num);
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            double num = BitConverter.ToDouble(info, offset);
            offset += 8;
            return num;
        }
    }
}
