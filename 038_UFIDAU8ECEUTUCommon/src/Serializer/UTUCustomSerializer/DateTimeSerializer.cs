/*
 * Stores a DateTime as the eight bytes of its ToBinary value, which holds the Kind along with the
 * ticks, and rebuilds it with FromBinary, moving the offset by eight.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class DateTimeSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (DateTime))
            {
                return null;
            }
            var dt = (DateTime) value;
            // DateTime.MinValue is written as nothing (null), the same as a missing value, so a
            // default date produces no data.
            if (dt == DateTime.MinValue)
            {
                return null;
            }
            return BitConverter.GetBytes(dt.ToBinary());
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            long dataLong = BitConverter.ToInt64(info, offset);
            DateTime dateTime = DateTime.FromBinary(dataLong);
            offset += 8;
            return dateTime;
        }
    }
}
