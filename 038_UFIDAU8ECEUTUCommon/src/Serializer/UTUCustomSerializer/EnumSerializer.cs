using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    /// <summary>
    /// Writes an enum as its value in four int bytes, so that a stored Enum tag can also be read
    /// as an int (see UTUSerializerHelper.GetTypeByTypeEnum); reads back a member of the given enum
    /// type.
    /// </summary>
    internal class EnumSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (!value.GetType().IsEnum)
            {
                return null;
            }
            return BitConverter.GetBytes(Convert.ToInt32(value));
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            int num = BitConverter.ToInt32(info, offset);
            offset += 4;
            return type.IsEnum ? Enum.ToObject(type, num) : num;
        }
    }
}
