/*
 * Writes a byte array as a length prefix followed by its raw bytes, and reads it back by taking
 * the prefix and copying that many bytes out of the shared buffer. Null, non-array and empty input
 * give null instead of a record.
 */
using System;
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ByteArraySerializer:IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            if(value.GetType()!= typeof(byte[]))
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] bytes = (byte[])value;
                if (bytes.Length <= 0)
                    return null;
                // The prefix is the array length, encoded by the helper as an Int, so a 3-byte
                // array is written as that prefix and then the same 3 bytes.
                byte[] num = UTUSerializerHelper.GetBytes(bytes.Length, SerializerTypeEnum.Int);
                ms.Write(num, 0,num.Length);
                ms.Write(bytes, 0, bytes.Length);
                return ms.ToArray();
            }
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            var length = UTUSerializerHelper.GetObject<Int32>(info, ref offset);
            byte[] result = null;
            // A negative length leaves the result null and the offset just past the prefix. A
            // length larger than the bytes left throws before anything is copied.
            if (length> -1)
            {
                if (length > info.Length - offset)
                {
                    throw new ArgumentOutOfRangeException("info");
                }
                result = new byte[length];
                Buffer.BlockCopy(info,offset, result,0, length);
                offset += length;
            }
            return result;
        }
    }
}
