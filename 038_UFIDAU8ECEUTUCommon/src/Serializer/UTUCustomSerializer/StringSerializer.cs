/*
 * Writes a string as its UTF-8 byte count followed by those bytes, and reads it back by decoding
 * that many bytes at the offset. An empty string still writes a zero count and reads back as an
 * empty string.
 */
using System;
using System.IO;
using System.Text;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class StringSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.GetType() != typeof (string))
            {
                return null;
            }
            using (var ms = new MemoryStream())
            {
                byte[] serializedStr = Encoding.UTF8.GetBytes(value.ToString());
                // The prefix counts bytes, not characters, so a character that takes two UTF-8
                // bytes gives a prefix of 2.
                byte[] strLenInfo = UTUSerializerHelper.GetBytes(serializedStr.Length, SerializerTypeEnum.Int);
                ms.Write(strLenInfo, 0, strLenInfo.Length);
                ms.Write(serializedStr, 0, serializedStr.Length);
                return ms.ToArray();
            }
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            var strLength = UTUSerializerHelper.GetObject<Int32>(info, ref offset);
            string result = null;
            // A negative count gives null and leaves the offset just past the prefix.
            if (strLength > -1)
            {
                result = Encoding.UTF8.GetString(info, offset, strLength);
                offset += strLength;
            }
            return result;
        }
    }
}
