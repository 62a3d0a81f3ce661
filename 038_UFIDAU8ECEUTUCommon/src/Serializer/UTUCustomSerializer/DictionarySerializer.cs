/*
 * Writes a generic dictionary as an item count, one type byte for the keys and one for the values,
 * and then one entry per item, each led by a marker byte. Marker 1 is followed by key and value
 * data. Marker 2 is followed by key data only, because the value serialized to null. Marker 0
 * stands alone, because the key gave no data. Deserialize reads the same sequence into a new
 * Dictionary built from the target type's generic arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class DictionarySerializer : IUTUSerializer
    {
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            // Key and value types come from the runtime type's generic arguments, so value must be
            // a closed generic type with two arguments that also implements IDictionary.
            Type keyType = type.GetGenericArguments()[0]; //Key类型
            Type valType = type.GetGenericArguments()[1]; //Val类型
            var items = (IDictionary) value;

            byte[] itemCount = UTUSerializerHelper.GetBytes(items.Count, SerializerTypeEnum.Int);
            // An empty dictionary serializes to null, so no record is written for it.
            if (items.Count == 0)
            {
                return null;
            }
            using (var ms = new MemoryStream())
            {
                // The count goes out as the first four bytes of its buffer, which Deserialize
                // reads back with GetObject<Int32>.
                ms.Write(itemCount, 0, 4);
                SerializerTypeEnum keySerializerType = UTUSerializerHelper.GetSerializerType(keyType);
                SerializerTypeEnum valSerializerType = UTUSerializerHelper.GetSerializerType(valType);

                // The serializer types come from the declared generic arguments, not from each
                // entry, so every key and every value uses the same serializer type.
                ms.WriteByte((byte) keySerializerType);
                ms.WriteByte((byte) valSerializerType);

                foreach (DictionaryEntry entry in items)
                {
                    object key = entry.Key;
                    object val = entry.Value;

                    byte[] keyInfo = UTUSerializerHelper.GetBytes(key, keySerializerType);
                    byte[] valInfo = UTUSerializerHelper.GetBytes(val, valSerializerType);

                    // The count written above includes entries that end up as marker 0, so on
                    // reading such an entry still uses one loop step but adds nothing.
                    if (keyInfo != null)
                    {
                        if (valInfo != null)
                        {
                            ms.WriteByte(1);
                            ms.Write(keyInfo, 0, keyInfo.Length);
                            ms.Write(valInfo, 0, valInfo.Length);
                        }
                        else
                        {
                            ms.WriteByte(2); //Val为null
                            ms.Write(keyInfo, 0, keyInfo.Length);
                        }
                    }
                    else
                    {
                        ms.WriteByte(0);
                    }
                }
                return ms.ToArray();
            }
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            var proCount = UTUSerializerHelper.GetObject<Int32>(info, ref offset);

            // The two type bytes are read whatever the count is, in the same order Serialize wrote
            // them.
            var keyType = (SerializerTypeEnum) info[offset];
            offset += 1;
            var valType = (SerializerTypeEnum) info[offset];
            offset += 1;

            IDictionary result = null;
            if (proCount > -1)
            {
                // This compares the entry count with the bytes left, so 5 entries need at least 5
                // remaining bytes, the marker bytes alone. A larger count throws before any entry
                // is read.
                if (proCount > info.Length - offset)
                {
                    throw new ArgumentOutOfRangeException("info");
                }
                Type keyArgType = type.GetGenericArguments()[0]; //泛型T
                Type valArgType = type.GetGenericArguments()[1]; //泛型T
                // The result is always a plain Dictionary<K,V> built from the target type's
                // arguments.
                Type dictType = typeof (Dictionary<,>).MakeGenericType(new Type[] {keyArgType, valArgType}); //泛型Dict<,>

                result = (IDictionary) Activator.CreateInstance(dictType);
                for (int i = 0; i < proCount; i++)
                {
                    // A failing entry is logged and the exception is passed on to the caller.
                    try
                    {
                        var itemThreeInfo = UTUSerializerHelper.GetObject<Byte>(info, ref offset);
                        // Marker 1 reads the key and then the value. Marker 2 reads only the key
                        // and stores the value type's default: a new instance for value types,
                        // null otherwise. Any other marker adds nothing.
                        if (itemThreeInfo == (byte) 1)
                        {
                            object key = UTUSerializerHelper.GetObject(keyType, keyArgType, info, ref offset);
                            object val = UTUSerializerHelper.GetObject(valType, valArgType, info, ref offset);
                            // Add throws on a repeated key.
                            result.Add(key, val);
                        }
                        else if (itemThreeInfo == 2)
                        {
                            object key = UTUSerializerHelper.GetObject(keyType, keyArgType, info, ref offset);
                            result.Add(key, valArgType.IsValueType ? Activator.CreateInstance(valArgType) : null);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utlis.WriteLog("反序列化字典出错", ex, true);
                        throw;
                    }
                }
            }

            return result;
        }
    }
}
