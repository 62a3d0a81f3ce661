/*
 * Hands class headers over to UTUClassHeader itself: serializing calls the header's own Serialize,
 * and reading builds one with GetInstance, which gets the shared index by reference.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ClassHeaderSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            var item = value as UTUClassHeader;
            if (item == null)
            {
                return null;
            }
            return item.Serialize();
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int startIndex)
        {
            return UTUClassHeader.GetInstance(info, ref startIndex);
        }
    }
}
