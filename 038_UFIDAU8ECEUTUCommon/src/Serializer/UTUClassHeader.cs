using System;
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    /// <summary>
    /// One property's entry in a serialized class: its name (length-prefixed UTF-8), the start of
    /// its value within the class's data block (int) and its type tag (one byte).
    /// </summary>
    public class UTUClassHeader
    {
        public string PropName { get; set; }

        public int StartIndex { get; set; }

        public SerializerTypeEnum Type { get; set; }

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                byte[] name = UTUSerializerHelper.GetBytes(PropName, SerializerTypeEnum.String);
                byte[] start = UTUSerializerHelper.GetBytes(StartIndex, SerializerTypeEnum.Int);
                ms.Write(name, 0, name.Length);
                ms.Write(start, 0, start.Length);
                ms.WriteByte((byte)Type);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads one header at offset and moves offset past it.
        /// </summary>
        public static UTUClassHeader GetInstance(byte[] info, ref int offset)
        {
            var header = new UTUClassHeader();
            header.PropName = UTUSerializerHelper.GetObject<string>(info, ref offset);
            header.StartIndex = UTUSerializerHelper.GetObject<int>(info, ref offset);
            header.Type = (SerializerTypeEnum)info[offset];
            offset += 1;
            return header;
        }
    }
}
