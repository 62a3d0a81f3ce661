/*
 * Writes a generic list as an item count, one type byte shared by all items, and then the items'
 * data back to back, and reads that layout into a new List of the target's element type. Items
 * that serialize to null are left out and not counted, so a list of three with one null is written
 * with a count of 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ListSerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            // The element type comes from the first generic argument of the runtime type, so value
            // must be a generic type that implements IList.
            Type gArg = type.GetGenericArguments()[0];
            SerializerTypeEnum itemSerializerType = UTUSerializerHelper.GetSerializerType(gArg);
            byte[] assemblyAllByte;
            var items = (IList) value;
            using (var msHeader = new MemoryStream())
            {
                int itemCount = 0;
                using (var msBody = new MemoryStream())
                {
                    foreach (object item in items)
                    {
                        byte[] itemInfo = UTUSerializerHelper.GetBytes(item, itemSerializerType);
                        if (itemInfo != null)
                        {
                            msBody.Write(itemInfo, 0, itemInfo.Length);
                            itemCount++;
                        }
                    }
                    // When no item produced data, nothing is written and the method returns null,
                    // so an empty list and an all-null list both vanish.
                    if (msBody.Length > 0)
                    {
                        assemblyAllByte = UTUSerializerHelper.GetBytes(itemCount, SerializerTypeEnum.Int);
                        msHeader.Write(assemblyAllByte, 0, assemblyAllByte.Length); //个数
                        msHeader.WriteByte((byte) itemSerializerType);
                        assemblyAllByte = msBody.ToArray();
                        msHeader.Write(assemblyAllByte, 0, assemblyAllByte.Length);
                    }
                }
                assemblyAllByte = msHeader.Length > 0 ? msHeader.ToArray() : null;
            }
            return assemblyAllByte;
        }

        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            var length = UTUSerializerHelper.GetObject<Int32>(info, ref offset);
            var itemSerializerType = (SerializerTypeEnum)UTUSerializerHelper.GetObject<byte>(info, ref offset);
            IList result = null;
            if (length > -1)
            {
                // Compares the item count with the bytes left after the type byte; a count of 10
                // with only 6 bytes left throws.
                if (length > info.Length - offset)
                {
                    throw new ArgumentOutOfRangeException("info");
                }
                Type gType = type.GetGenericArguments()[0];   //泛型T
                Type listType = typeof(List<>).MakeGenericType(new Type[] { gType });  //泛型List<T>
                result = (IList)Activator.CreateInstance(listType);
                for (int i = 0; i < length; i++)
                {
                    // Each item's reader advances offset itself, so items are read strictly in
                    // order. A null item is not added but still uses one loop step.
                    object item = UTUSerializerHelper.GetObject(itemSerializerType, gType, info, ref offset);
                    if (item != null)
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }
    }
}
