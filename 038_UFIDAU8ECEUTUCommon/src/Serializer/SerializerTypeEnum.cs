using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
     
    /// <summary>
    /// Values are implicit ordinals starting at 0, so NotSuport is also the default value;
    /// inserting or reordering members renumbers every later type.
    /// </summary>
    public enum SerializerTypeEnum
    {
        /// <summary>
        /// 不支持的类型
        /// </summary>
        NotSuport,
        /// <summary>
        /// 枚举类型
        /// </summary>
        Enum,
        /// <summary>
        /// 类
        /// </summary>
        Class,
        /// <summary>
        /// int
        /// </summary>
        Int,
        /// <summary>
        /// uint
        /// </summary>
        Uint,
        /// <summary>
        /// double
        /// </summary>
        Double,
        /// <summary>
        /// short
        /// </summary>
        Short,
        /// <summary>
        /// ushort
        /// </summary>
        Ushort,
        /// <summary>
        /// decimal
        /// </summary>
        Decimal,
        /// <summary>
        /// long
        /// </summary>
        Long,
        /// <summary>
        /// ulong
        /// </summary>
        Ulong,
        /// <summary>
        /// float
        /// </summary>
        Float,
        /// <summary>
        /// byte
        /// </summary>
        Byte,
        /// <summary>
        /// sbyte
        /// </summary>
        Sbyte,
        /// <summary>
        /// char
        /// </summary>
        Char,
        /// <summary>
        /// bool
        /// </summary>
        Bool,
        /// <summary>
        /// DateTime
        /// </summary>
        DateTime,
        /// <summary>
        /// string
        /// </summary>
        String,
        /// <summary>
        /// 类头
        /// </summary>
        ClassHeader,
        /// <summary>
        /// List
        /// </summary>
        List,
        /// <summary>
        /// 字典
        /// </summary>
        Dictionary,
        /// <summary>
        /// byte[]
        /// </summary>
        ByteArray
    }
}
