/*
 * Serializes objects by their public read-write properties, or through the object's own
 * IUTUCustomSerializer methods when it implements that interface. For each type, GetCache builds
 * the list of eligible properties and a property accessor once, then reuses them; they sit in a
 * static dictionary that all instances share under a lock. Serialize writes a record holding the
 * total length, the property count, a Class type byte, one header for each written property and
 * then the property data back to back. Each header stores the property name, its serializer type
 * and its start offset relative to the data block. Deserialize reads the same layout, matches the
 * headers to the cached properties by name and sets each value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ESBasic.Emit.ForEntity;
using ESBasic.Helpers;

namespace UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer
{
    internal class ClassSerializer : IUTUSerializer
    {
        /// <summary>
        /// Keyed by runtime type. Entries are only ever added, never removed, and each lookup and
        /// add happens inside the lock in GetCache.
        /// </summary>
        private static Dictionary<Type, UTUSerializePropertyCache> _cacheDictionary =
            new Dictionary<Type, UTUSerializePropertyCache>();

        UTUSerializePropertyCache GetCache(Type type)
        {
            lock (_cacheDictionary)
            {
                if (_cacheDictionary.ContainsKey(type))
                {
                    return _cacheDictionary[type];
                }
                IPropertyQuicker propertyQuicker = PropertyQuickerFactory.CreatePropertyQuicker(type);
                var list = new List<UTUPropertyInfo>();
                PropertyInfo[] proArray = type.GetProperties();
                foreach (PropertyInfo item in proArray)
                {
                    // Properties marked with UTUSkipSerializerAttribute are left out, as are
                    // properties lacking a getter or a setter. Only properties that Serialize can
                    // read and Deserialize can set are kept.
                    object[] skips = item.GetCustomAttributes(typeof (UTUSkipSerializerAttribute), true);
                    if (skips != null && skips.Length > 0)
                    {
                        continue;
                    }
                    if (item.CanRead == false)
                    {
                        continue;
                    }
                    if (item.CanWrite == false)
                    {
                        continue;
                    }
                    // The list keeps the order that type.GetProperties returns. Reading does not
                    // depend on that order, because each header carries the property name.
                    list.Add(new UTUPropertyInfo(item));
                }
                var cache = new UTUSerializePropertyCache(propertyQuicker, list);
                _cacheDictionary.Add(type, cache);
                return cache;
            }
        }
        byte[] IUTUSerializer.Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }
            // Objects implementing IUTUCustomSerializer write their own bytes. A null or empty
            // result counts as nothing to write and gives null.
            if (value is IUTUCustomSerializer)
            {
                var bser = value as IUTUCustomSerializer;
                if (bser != null)
                {
                    byte[] assemblyAllByte = bser.Serialize();
                    if (assemblyAllByte == null || assemblyAllByte.Length == 0)
                    {
                        return null;
                    }
                    return assemblyAllByte;
                }
            }
            Type type = value.GetType();
            UTUSerializePropertyCache cache = GetCache(type);
            using (var msproperty = new MemoryStream())
            using (var ms = new MemoryStream())
            {
                int propertyCount = 0;
                foreach (UTUPropertyInfo item in cache.PropertyArray)
                {
                    // Each start is an offset inside the data stream ms, not inside the final
                    // buffer; Deserialize adds the start of the data block back. For example,
                    // properties of 4 and 10 bytes get StartIndex 0 and 4.
                    var startIndex = (int) ms.Length;
                    object obj = cache.PropertyQuicker.GetValue(value, item.Name);
                    byte[] info = UTUSerializerHelper.GetBytes(obj, item.SerializerType);
                    // A property whose value serializes to null or to nothing gets no header and
                    // no data. On Deserialize it keeps whatever value the new instance already
                    // has.
                    if (info == null || info.Length == 0)
                    {
                        continue;
                    }
                    var header = new UTUClassHeader
                                 {
                                     PropName = item.Name,
                                     StartIndex = startIndex,
                                     Type = item.SerializerType
                                 };
                    propertyCount++;
                    byte[] propretyHeader = header.Serialize();
                    msproperty.Write(propretyHeader, 0, propretyHeader.Length);
                    ms.Write(info, 0, info.Length);
                }
                // When no property produced any data, the whole object serializes to null.
                if (ms.Length == 0)
                {
                    return null;
                }
                using (var msClass = new MemoryStream())
                {
                    byte[] propretyData = msproperty.ToArray();
                    byte[] propertyCountData = UTUSerializerHelper.GetBytes(propertyCount, SerializerTypeEnum.Int);
                    // The length counts everything written after it: the count, the one type byte,
                    // the headers and the data. With a 4-byte count, 30 header bytes and 14 data
                    // bytes it is 4+1+30+14=49.
                    byte[] classLength = UTUSerializerHelper.GetBytes(
                            (int) (propretyData.Length + ms.Length + propertyCountData.Length + 1), SerializerTypeEnum.Int);

                    msClass.Write(classLength, 0, classLength.Length);
                    msClass.Write(propertyCountData, 0, propertyCountData.Length);
                    msClass.WriteByte((byte) SerializerTypeEnum.Class);
                    msClass.Write(propretyData, 0, propretyData.Length);
                    // The variable is reused to hold the property data block, which is written
                    // last.
                    propertyCountData = ms.ToArray();
                    msClass.Write(propertyCountData, 0, propertyCountData.Length);
                    return msClass.ToArray();
                }
            }
        }
        object IUTUSerializer.Deserialize(Type type, byte[] info, ref int offset)
        {
            // Types that implement IUTUCustomSerializer are created through their parameterless
            // constructor and read themselves from the buffer, skipping the length-prefixed layout
            // below.
            Type interfaceType = type.GetInterface(typeof (IUTUCustomSerializer).FullName);
            if (interfaceType != null)
            {
                var bser = Activator.CreateInstance(type) as IUTUCustomSerializer;
                if (bser == null)
                {
                    return null;
                }
                return bser.Deserialize(info, ref offset);
            }
            // offset jumps past the whole record by its length, while startIndex walks through the
            // inside of the record. This way the caller's offset ends up correct whichever headers
            // get matched.
            var length = UTUSerializerHelper.GetObject<Int32>(info, ref offset);
            int startIndex = offset;
            offset += length;

            int proCount = UTUSerializerHelper.GetObject<Int32>(info, ref startIndex);
            // A zero or negative count returns null, with offset already past the record.
            if (proCount <= 0)
            {
                return null;
            }
            // Skips the Class type byte that Serialize writes after the count.
            startIndex += 1; //SerializeType

            var headerList = new List<UTUClassHeader>();
            for (int i = 0; i < proCount; i++)
            {
                headerList.Add(UTUClassHeader.GetInstance(info, ref startIndex));
            }

            // Header names must be unique, because ToDictionary throws on a duplicate key.
            Dictionary<string, UTUClassHeader> headerDic = headerList.ToDictionary(e => e.PropName);

            // The type needs a parameterless constructor. Cached properties that have no header,
            // and headers that match no cached property, are both ignored.
            object obj = Activator.CreateInstance(type);
            UTUSerializePropertyCache cache = GetCache(type);
            foreach (UTUPropertyInfo item in cache.PropertyArray)
            {
                if (headerDic.ContainsKey(item.Name))
                {
                    UTUClassHeader proHeader = headerDic[item.Name];
                    // After the header loop, startIndex sits at the start of the data block.
                    // Adding it turns the relative StartIndex from Serialize into an absolute
                    // position in info.
                    int proStartIndex = startIndex + proHeader.StartIndex;
                    object proVal = UTUSerializerHelper.GetObject(proHeader.Type, item.PropertyType, info,
                                                                  ref proStartIndex);
                    SetPropertyValue(type, cache.PropertyQuicker, obj, item.Name, proVal);
                }
            }
            return obj;
        }
        void SetPropertyValue(Type type, IPropertyQuicker quicker, object obj, string proName, object proVal)
        {
            // Value types are set through ReflectionHelper, while reference types use the cached
            // Emit-based property quicker.
            if (type.IsValueType) //可枚举类型用Emit反射会抛异常
            {
                ReflectionHelper.SetProperty(obj, proName, proVal);
                return;
            }
            quicker.SetValue(obj, proName, proVal);
        }
    }
}
