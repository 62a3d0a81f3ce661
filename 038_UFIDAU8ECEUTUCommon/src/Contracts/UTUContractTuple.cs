/*
 * Gives generic groups of one to four typed values a compact byte form through
 * IUTUCustomSerializer. The two-, three- and four-item tuples write a count byte, then, for each
 * item they keep, its item number, its SerializerTypeEnum byte and its value bytes from
 * UTUSerializerHelper. Null items and items that yield no bytes are left out, and if none remain
 * Serialize returns null. Deserialize reads the count and then dispatches on each item number.
 * DeserializerObject reads the type byte, and UTUSerializerHelper.GetObject consumes the value and
 * moves offset past it. The one-item tuple writes no count byte and, on reading, skips the
 * item-number byte.
 */
using System;
using System.Linq;
using System.Text;
using UFIDA.U8.ECE.UTU.Common.Serializer;
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// UTU契约对象组合基类
    /// </summary>
    [Serializable]
    public abstract class UTUContractTupleBase:ContractBase
    {
        /// <summary>
        /// 序列化对象数据到数据流中
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stream"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool SerializeBytes<T>(MemoryStream stream, T value,Byte propID)
        {
            // Each item is written as one byte item number, one byte SerializerTypeEnum, then the
            // value bytes. No length is written, so GetObject must advance offset by exactly the
            // bytes it reads. Nothing is written, and false is returned, when the type is NotSuport
            // or the bytes are null or empty. Callers count only true results.
            var serType = UTUSerializerHelper.GetSerializerType(typeof(T));
            // The bytes are produced before the NotSuport test, and that test only decides whether
            // they are written.
            byte[] valueBytes = UTUSerializerHelper.GetBytes(value, serType);
            if (valueBytes != null && valueBytes.Length > 0 && serType!= SerializerTypeEnum.NotSuport)
            {
                stream.WriteByte(propID);
                stream.WriteByte((byte)serType);
                stream.Write(valueBytes, 0, valueBytes.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 解序列化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="info"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected virtual object DeserializerObject(Type type,byte[] info, ref int offset)
        {
            // The caller must already have consumed the item-number byte. This reads the type byte
            // and moves offset on by one, and GetObject then reads the value and leaves offset on
            // the next item. A buffer that ends early makes the array read throw
            // IndexOutOfRangeException.
            byte serTypeByte = info[offset];
            offset++;
            var serType = (SerializerTypeEnum)serTypeByte;
            return UTUSerializerHelper.GetObject(serType, type, info, ref offset);
        }
    }

    /// <summary>
    /// 至少包含一个对象的组合
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    [Serializable]
    public class UTUContractTuple<T1> : UTUContractTupleBase, IUTUCustomSerializer
    {
        /// <summary>
        /// Deserialize fills the instance it is called on, so an empty instance built here can be
        /// populated in place.
        /// </summary>
        public UTUContractTuple()
        {

        }

        public UTUContractTuple(T1 item1)
        {
            this.Item1 = item1;            
        }

        public T1 Item1 { get; set; }

        /// <summary>
        /// No count byte is written, so the output is item number 1, the type byte, then the value
        /// bytes. Item1 goes to SerializeBytes without a null check, and an empty stream yields
        /// null instead of an empty array.
        /// </summary>
        byte[] IUTUCustomSerializer.Serialize()
        {
            using (var stream = new MemoryStream())
            {
                this.SerializeBytes(stream, Item1, 1);
                return stream.Length > 0 ? stream.ToArray() : null;
            }
        }

        object IUTUCustomSerializer.Deserialize(byte[] info, ref int offset)
        {
            if (info == null || info.Length<1)
            {
                return null;
            }
            var type = typeof(T1);
            // Skips the item-number byte without checking that it is 1. For [1, t, v...] read from
            // offset 0: offset becomes 1, t is read, offset becomes 2, and GetObject starts at the
            // value. Only info's length is checked, not offset.
            offset++;
            byte typeNameC=info[offset];
            offset++;
            var serType = (SerializerTypeEnum)typeNameC;
            object value = UTUSerializerHelper.GetObject(serType, type, info, ref offset);
            // When GetObject returns null, Item1 keeps whatever it held before, including a value
            // set by the constructor.
            if (value != null)
            {
                Item1 = (T1)value;
            }
            // Returns the same instance it filled, not a new object.
            return this;            
        }
    }

    /// <summary>
    /// 至少包含两个对象的组合
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    [Serializable]
    public class UTUContractTuple<T1, T2> : UTUContractTupleBase, IUTUCustomSerializer
    {
        public UTUContractTuple()
        {

        }

        public UTUContractTuple(T1 item1,T2 item2)
        {
            this.Item1 = item1;  
            this.Item2 = item2;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }

        byte[] IUTUCustomSerializer.Serialize()
        {
            using (var stream = new MemoryStream())
            {
                int itemCounts = 0;
                // For value-type T1 this null check always passes, so only an empty or unsupported
                // result from SerializeBytes leaves the item out.
                if (Item1!=null && SerializeBytes(stream, Item1, 1))
                {
                    itemCounts++;
                }
                if (Item2 != null && SerializeBytes(stream, Item2, 2))
                {
                    itemCounts++;
                }
                if (itemCounts <= 0)
                {
                    return null;
                }
                // Puts the item count in front of the item bytes. Example: Item1 yields 3 value
                // bytes and Item2 is null, so the stream holds 5 bytes (1, type, 3 values) and the
                // result is 6 bytes, [1, 1, type, v, v, v]. The count is at most 2 here, so the
                // byte cast cannot overflow.
                var byteResult = stream.ToArray();
                var byteResultFinal = new byte[byteResult.Length + 1];
                byteResultFinal[0] = (byte)itemCounts;
                Buffer.BlockCopy(byteResult, 0, byteResultFinal, 1, byteResult.Length);
                return byteResultFinal;
            }
        }

        object IUTUCustomSerializer.Deserialize(byte[] info, ref int offset)
        {
            if (info == null || info.Length < 1)
            {
                return null;
            }
            // Takes the count from the byte at offset, not from the number of type parameters.
            // Items may arrive in any order, and if an item number repeats, the later one wins.
            int itemCounts = info[offset];
            offset++;
            for (int i = 0; i < itemCounts; i++)
            {
                int itemIndex = info[offset];
                offset++;                
                switch (itemIndex)
                {
                    case 1:
                        var item1 = DeserializerObject(typeof(T1), info, ref offset);
                        if (item1 != null)
                        {
                            this.Item1 = (T1)item1;
                        }
                        break;
                    case 2:
                        var item2= DeserializerObject(typeof(T2), info, ref offset);
                        if (item2 != null)
                        {
                            this.Item2 = (T2)item2;
                        }
                        break;
                    // An unknown item number reads nothing more, so the next loop pass treats the
                    // following byte as another item number. No length is stored that could skip
                    // the unknown value.
                    default:
                        break;
                }
            }
            return this;
        }
    }

    /// <summary>
    /// 至少包含3个对象的组合
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    [Serializable]
    public class UTUContractTuple<T1, T2, T3> : UTUContractTupleBase, IUTUCustomSerializer
    {
        public UTUContractTuple()
        {

        }

        public UTUContractTuple(T1 item1, T2 item2,T3 item3)
        {
            this.Item1 = item1;
            this.Item2 = item2;
            this.Item3 = item3;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }

        public T3 Item3 { get; set; }

        byte[] IUTUCustomSerializer.Serialize()
        {
            using (var stream = new MemoryStream())
            {
                // Items are written in the order 1, 2, 3 with their numbers 1 to 3, and a skipped
                // item leaves a gap in the numbers, not an empty slot. For example, with Item2
                // null the body is the count 2, then item 1, then item 3.
                int itemCounts = 0;
                if (Item1 != null && SerializeBytes(stream, Item1, 1))
                {
                    itemCounts++;
                }
                if (Item2 != null && SerializeBytes(stream, Item2, 2))
                {
                    itemCounts++;
                }
                if (Item3 != null && SerializeBytes(stream, Item3, 3))
                {
                    itemCounts++;
                }
                if (itemCounts <= 0)
                {
                    return null;
                }
                var byteResult = stream.ToArray();
                var byteResultFinal = new byte[byteResult.Length + 1];
                byteResultFinal[0] = (byte)itemCounts;
                Buffer.BlockCopy(byteResult, 0, byteResultFinal, 1, byteResult.Length);
                return byteResultFinal;
            }
        }

        object IUTUCustomSerializer.Deserialize(byte[] info, ref int offset)
        {
            if (info == null || info.Length < 1)
            {
                return null;
            }
            int itemCounts = info[offset];
            offset++;
            // Reads exactly as many items as the leading count says. Item numbers 1 to 3 fill the
            // matching property, and a null result leaves that property unchanged.
            for (int i = 0; i < itemCounts; i++)
            {
                int itemIndex = info[offset];
                offset++;
                switch (itemIndex)
                {
                    case 1:
                        var item1 = DeserializerObject(typeof(T1), info, ref offset);
                        if (item1 != null)
                        {
                            this.Item1 = (T1)item1;
                        }
                        break;
                    case 2:
                        var item2 = DeserializerObject(typeof(T2), info, ref offset);
                        if (item2 != null)
                        {
                            this.Item2 = (T2)item2;
                        }
                        break;
                    case 3:
                        var item3 = DeserializerObject(typeof(T3), info, ref offset);
                        if (item3 != null)
                        {
                            this.Item3 = (T3)item3;
                        }
                        break;
                    default:
                        break;
                }
            }
            return this;
        }
    }

    /// <summary>
    /// 至少包含4个对象的组合
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <typeparam name="T4"></typeparam>
    [Serializable]
    public class UTUContractTuple<T1, T2, T3, T4> : UTUContractTupleBase, IUTUCustomSerializer
    {
        public UTUContractTuple()
        {

        }

        public UTUContractTuple(T1 item1, T2 item2, T3 item3,T4 item4)
        {
            this.Item1 = item1;
            this.Item2 = item2;
            this.Item3 = item3;
            this.Item4 = item4;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }

        public T3 Item3 { get; set; }

        public T4 Item4 { get; set; }

        byte[] IUTUCustomSerializer.Serialize()
        {
            using (var stream = new MemoryStream())
            {
                int itemCounts = 0;
                // Same layout as the smaller tuples, with item number 4 for Item4. The count stays
                // between 1 and 4 whenever bytes are returned.
                if (Item1 != null && SerializeBytes(stream, Item1, 1))
                {
                    itemCounts++;
                }
                if (Item2 != null && SerializeBytes(stream, Item2, 2))
                {
                    itemCounts++;
                }
                if (Item3 != null && SerializeBytes(stream, Item3, 3))
                {
                    itemCounts++;
                }
                if (Item4 != null && SerializeBytes(stream, Item4, 4))
                {
                    itemCounts++;
                }
                if (itemCounts <= 0)
                {
                    return null;
                }
                var byteResult = stream.ToArray();
                var byteResultFinal =new byte[byteResult.Length+1];                
                byteResultFinal[0] = (byte)itemCounts;
                Buffer.BlockCopy(byteResult, 0, byteResultFinal, 1, byteResult.Length);
                return byteResultFinal;
            }
        }

        object IUTUCustomSerializer.Deserialize(byte[] info, ref int offset)
        {
            if (info == null || info.Length < 1)
            {
                return null;
            }
            int itemCounts = info[offset];
            offset++;
            for (int i = 0; i < itemCounts; i++)
            {
                int itemIndex = info[offset];
                offset++;
                switch (itemIndex)
                {
                    case 1:
                        var item1 = DeserializerObject(typeof(T1), info, ref offset);
                        if (item1 != null)
                        {
                            this.Item1 = (T1)item1;
                        }
                        break;
                    case 2:
                        var item2 = DeserializerObject(typeof(T2), info, ref offset);
                        if (item2 != null)
                        {
                            this.Item2 = (T2)item2;
                        }
                        break;
                    case 3:
                        var item3 = DeserializerObject(typeof(T3), info, ref offset);
                        if (item3 != null)
                        {
                            this.Item3 = (T3)item3;
                        }
                        break;
                    case 4:
                        var item4 = DeserializerObject(typeof(T4), info, ref offset);
                        if (item4 != null)
                        {
                            this.Item4 = (T4)item4;
                        }
                        break;
                    // As in the smaller tuples, an item number outside 1 to 4 consumes only its
                    // own byte.
                    default:
                        break;
                }
            }
            return this;
        }
    }
}
