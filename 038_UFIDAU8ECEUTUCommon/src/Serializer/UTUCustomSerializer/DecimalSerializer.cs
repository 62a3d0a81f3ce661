using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes a decimal as the four ints of decimal.GetBits, sixteen bytes in all; returns null for
    /// null or any other boxed type.
    /// </summary>
    internal class DecimalSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (decimal))
            {
                return null;
            }
            int[] bits = decimal.GetBits((decimal)value);
            var bytes = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(bits[i]), 0, bytes, i * 4, 4);
            }
            return bytes;
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            var bits = new int[4];
            for (int i = 0; i < 4; i++)
            {
                bits[i] = BitConverter.ToInt32(info, offset + i * 4);
            }
            offset += 16;
            return new decimal(bits);
        }
    }
}
