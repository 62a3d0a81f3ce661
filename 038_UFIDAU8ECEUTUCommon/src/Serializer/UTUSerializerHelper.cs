/*
 * Turns objects into bytes and back, using one serializer for each kind of value. Serialize maps
 * the runtime type to a SerializerTypeEnum kind, writes that kind as one tag byte and appends the
 * chosen serializer's bytes. Deserialize reads the tag back and passes it to GetObject. GetObject
 * reads the payload directly when the tag matches the target type's kind, or reads it as the
 * stored primitive type and converts it. Failures inside GetObject and GetBytes are logged and
 * returned as null rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UFIDA.U8.ECE.UTU.Common.Serializer;
using UFIDA.U8.ECE.UTU.Common.Serializer.UTUCustomSerializer;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    public class UTUSerializerHelper
    {
        /// <summary>
        /// Single shared instance made by the static constructor; the private constructor prevents
        /// others, and the static helpers need no instance at all.
        /// </summary>
        private static readonly UTUSerializerHelper _instance;
        public static UTUSerializerHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// One serializer per kind, shared by every caller; static field initializers run before
        /// the static constructor body, so all of them exist before Instance is set.
        /// </summary>
        private static readonly BoolSerializer BoolSerializer = new BoolSerializer();
        private static readonly ByteSerializer ByteSerializer = new ByteSerializer();
        private static readonly CharSerializer CharSerializer = new CharSerializer();
        private static readonly DateTimeSerializer DateTimeSerializer = new DateTimeSerializer();
        private static readonly DecimalSerializer DecimalSerializer = new DecimalSerializer();
        private static readonly DoubleSerializer DoubleSerializer = new DoubleSerializer();
        private static readonly EnumSerializer EnumSerializer = new EnumSerializer();
        private static readonly FloatSerializer FloatSerializer = new FloatSerializer();
        private static readonly IntSerializer IntSerializer = new IntSerializer();
        private static readonly LongSerializer LongSerializer = new LongSerializer();
        private static readonly SByteSerializer SByteSerializer = new SByteSerializer();
        private static readonly ShortSerializer ShortSerializer = new ShortSerializer();
        private static readonly UIntSerializer UIntSerializer = new UIntSerializer();
        private static readonly ULongSerializer ULongSerializer = new ULongSerializer();
        private static readonly UShortSerializer UShortSerializer = new UShortSerializer();
        private static readonly StringSerializer StringSerializer = new StringSerializer();
        private static readonly ClassHeaderSerializer ClassHeaderSerializer = new ClassHeaderSerializer();
        private static readonly ClassSerializer ClassSerializer = new ClassSerializer();
        private static readonly ListSerializer ListSerializer = new ListSerializer();
        private static readonly DictionarySerializer DictionarySerializer = new DictionarySerializer();
        private static readonly ByteArraySerializer ByteArraySerializer = new ByteArraySerializer();

        static UTUSerializerHelper()
        {
            _instance = new UTUSerializerHelper();
        }
        private UTUSerializerHelper()
        {
        }

        public byte[] Serialize(object serializeObj)
        {
            // A null object yields null rather than an empty array.
            if (serializeObj == null)
            {
                return null;
            }
            using (MemoryStream memeoryStream = new MemoryStream())
            {
                SerializerTypeEnum t = GetSerializerType(serializeObj.GetType());
                byte[] ret = GetBytes(serializeObj, t);
                // When the serializer produced no bytes, nothing is written and an empty array is
                // returned, so callers can get either null or a zero-length result.
                if (ret != null && ret.Length > 0)
                {
                    if (t == SerializerTypeEnum.NotSuport)
                    {
                        return null;
                    }
                    // Layout is one tag byte holding the kind's enum value, then the payload; for
                    // an int, that is the Int tag followed by whatever IntSerializer writes.
                    memeoryStream.WriteByte((byte)t);
                    memeoryStream.Write(ret, 0, ret.Length);
                }
                return memeoryStream.ToArray();
            }
        }
        public T Deserialize<T>(byte[] info)
        {
            // Null or empty input gives default(T), such as 0 for int or null for a class.
            if (info == null || info.Length < 1)
            {
                return default(T);
            }
            byte type = info[0];
            SerializerTypeEnum serType = (SerializerTypeEnum)type;
            // Reading starts after the tag byte; offset is passed by reference so each serializer
            // moves it past what it consumed.
            int offset = 1;
            object ret = GetObject(serType, typeof(T), info, ref offset);
            if (ret != null)
            {
                return (T)ret;
            }
            return default(T);
        }
        /// <summary>
        /// Reads a value stored under one kind into a target type. A matching kind is read
        /// directly; otherwise both kinds must map to a primitive type, and the value is read as
        /// the stored type and then converted. For example, a value tagged Int and read as long is
        /// read by IntSerializer and widened by Convert.ChangeType, and a Short read into an enum
        /// goes through Enum.ToObject. Kinds with no primitive type, such as Class or List, give
        /// null when the two kinds differ.
        /// </summary>
        public static object GetObject(SerializerTypeEnum oldTypeEnum, Type toType, byte[] info, ref int offset)
        {
            try
            {
                SerializerTypeEnum t = GetSerializerType(toType);
                // A target type this helper cannot handle gives null without reading, so offset
                // stays where it was.
                if (t == SerializerTypeEnum.NotSuport)
                {
                    return null;
                }
                if (oldTypeEnum == t)
                {
                    return GetObject(toType, info, ref offset);
                }
                Type fromType = GetTypeByTypeEnum(oldTypeEnum);
                Type toType1 = GetTypeByTypeEnum(t);
                if (fromType != null && toType1 != null)
                {
                    object ret = GetObject(fromType, info, ref offset);
                    // Convert.ChangeType cannot target an enum type, so an integer read for an
                    // enum target is converted with Enum.ToObject.
                    if (t == SerializerTypeEnum.Enum)
                    {
                        switch (oldTypeEnum)
                        {
                            case SerializerTypeEnum.Int:
                            case SerializerTypeEnum.Short:
                            case SerializerTypeEnum.Long:
                                return ret == null ? null : Enum.ToObject(toType, ret);
                        }
                    }
                    // Convert.ChangeType throws when it cannot make a conversion or a value is out
                    // of range, such as a stored long too large for int; the catch logs this and
                    // null is returned.
                    return Convert.ChangeType(ret, toType);
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("GetObject_SerializerTypeEnum出错", ex, true);
            }
            return null;
        }
        /// <summary>
        /// Maps a kind to the CLR type its payload is read as; Enum maps to int, and kinds with no
        /// single primitive type, such as Class, List or ByteArray, give null.
        /// </summary>
        private static Type GetTypeByTypeEnum(SerializerTypeEnum typeEnum)
        {
            SerializerTypeEnum t = typeEnum;
            switch (t)
            {
                case SerializerTypeEnum.Int: return typeof(int);
                case SerializerTypeEnum.Uint: return typeof(uint);
                case SerializerTypeEnum.Double: return typeof(double);
                case SerializerTypeEnum.Short: return typeof(short);
                case SerializerTypeEnum.Ushort: return typeof(ushort);
                case SerializerTypeEnum.Decimal: return typeof(decimal);
                case SerializerTypeEnum.Long: return typeof(long);
                case SerializerTypeEnum.Ulong: return typeof(ulong);
                case SerializerTypeEnum.Float: return typeof(float);
                case SerializerTypeEnum.Byte: return typeof(byte);
                case SerializerTypeEnum.Sbyte: return typeof(sbyte);
                case SerializerTypeEnum.Char: return typeof(char);
                case SerializerTypeEnum.Bool: return typeof(bool);
                case SerializerTypeEnum.DateTime: return typeof(DateTime);
                case SerializerTypeEnum.String: return typeof(string);
                case SerializerTypeEnum.Enum: return typeof(int);
            }
            return null;
        }
        /// <summary>
        /// Typed wrapper over GetObject(Type, ...) that turns a null result into default(T), such
        /// as 0 for int.
        /// </summary>
        public static T GetObject<T>(byte[] info, ref int offset)
        {
            object ret = GetObject(typeof(T), info, ref offset);
            if (ret == null)
            {
                return default(T);
            }
            return (T)ret;
        }
        /// <summary>
        /// Reads one value of the given type from info at offset, choosing the serializer by the
        /// type's kind; the serializer advances offset past what it read. Null arguments,
        /// unsupported types and exceptions all give null.
        /// </summary>
        public static object GetObject(Type type, byte[] info, ref int offset)
        {
            if (type == null || info == null)
            {
                return null;
            }
            try
            {
                SerializerTypeEnum t = GetSerializerType(type);
                if (t == SerializerTypeEnum.NotSuport)
                {
                    return null;
                }
                IUTUSerializer ser = GetSerializerByType(t);
                if (ser == null)
                {
                    return null;
                }
                object ret = ser.Deserialize(type, info, ref offset);
                return ret;
            }
            catch (Exception e)
            {
                Utlis.WriteLog("GetObject_Type出错", e, true);
            }
            return null;
        }
        /// <summary>
        /// The kind passed in, not the value's own type, chooses the serializer; a null value, a
        /// NotSuport kind or an exception gives null.
        /// </summary>
        public static byte[] GetBytes(object value, SerializerTypeEnum t)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                if (t == SerializerTypeEnum.NotSuport)
                {
                    return null;
                }
                var ser = GetSerializerByType(t);
                return ser == null ? null : ser.Serialize(value);
            }
            catch (Exception e)
            {
                Utlis.WriteLog("GetBytes出错", e, true);
            }
            return null;
        }

        /// <summary>
        /// Maps a kind to its shared serializer instance; NotSuport and any unlisted value give
        /// null.
        /// </summary>
        private static IUTUSerializer GetSerializerByType(SerializerTypeEnum typeEnum)
        {
            SerializerTypeEnum t = typeEnum;
            switch (t)
            {
                case SerializerTypeEnum.NotSuport:
                    return null;
                case SerializerTypeEnum.Enum:
                    return EnumSerializer;
                case SerializerTypeEnum.Class:
                    return ClassSerializer;
                case SerializerTypeEnum.Int:
                    return IntSerializer;
                case SerializerTypeEnum.Uint:
                    return UIntSerializer;
                case SerializerTypeEnum.Double:
                    return DoubleSerializer;
                case SerializerTypeEnum.Short:
                    return ShortSerializer;
                case SerializerTypeEnum.Ushort:
                    return UShortSerializer;
                case SerializerTypeEnum.Decimal:
                    return DecimalSerializer;
                case SerializerTypeEnum.Long:
                    return LongSerializer;
                case SerializerTypeEnum.Ulong:
                    return ULongSerializer;
                case SerializerTypeEnum.Float:
                    return FloatSerializer;
                case SerializerTypeEnum.Byte:
                    return ByteSerializer;
                case SerializerTypeEnum.Sbyte:
                    return SByteSerializer;
                case SerializerTypeEnum.Char:
                    return CharSerializer;
                case SerializerTypeEnum.Bool:
                    return BoolSerializer;
                case SerializerTypeEnum.DateTime:
                    return DateTimeSerializer;
                case SerializerTypeEnum.String:
                    return StringSerializer;
                case SerializerTypeEnum.ClassHeader:
                    return ClassHeaderSerializer;
                case SerializerTypeEnum.List:
                    return ListSerializer;
                case SerializerTypeEnum.Dictionary:
                    return DictionarySerializer;
                case SerializerTypeEnum.ByteArray:
                    return ByteArraySerializer;
            }
            return null;
        }

        /// <summary>
        /// Classifies a type with checks in a fixed order, so an earlier check wins. Exact
        /// primitive, DateTime and string types come first, then enums, then UTUClassHeader. After
        /// that, byte[] is checked before the general array check, so byte[] is ByteArray while
        /// int[] is NotSuport. List and IList definitions come next, then Dictionary and
        /// IDictionary. Any other generic type is NotSuport unless it implements
        /// IUTUCustomSerializer, in which case it is treated as Class, like every remaining
        /// non-array type.
        /// </summary>
        public static SerializerTypeEnum GetSerializerType(Type type)
        {
            if (type == typeof(int))
            {
                return SerializerTypeEnum.Int;
            }
            if (type == typeof(uint))
            {
                return SerializerTypeEnum.Uint;
            }
            if (type == typeof(double))
            {
                return SerializerTypeEnum.Double;
            }
            if (type == typeof(short))
            {
                return SerializerTypeEnum.Short;
            }
            if (type == typeof(ushort))
            {
                return SerializerTypeEnum.Ushort;
            }
            if (type == typeof(decimal))
            {
                return SerializerTypeEnum.Decimal;
            }
            if (type == typeof(long))
            {
                return SerializerTypeEnum.Long;
            }
            if (type == typeof(ulong))
            {
                return SerializerTypeEnum.Ulong;
            }
            if (type == typeof(float))
            {
                return SerializerTypeEnum.Float;
            }
            if (type == typeof(byte))
            {
                return SerializerTypeEnum.Byte;
            }
            if (type == typeof(sbyte))
            {
                return SerializerTypeEnum.Sbyte;
            }
            if (type == typeof(char))
            {
                return SerializerTypeEnum.Char;
            }
            if (type == typeof(bool))
            {
                return SerializerTypeEnum.Bool;
            }
            if (type == typeof(DateTime))
            {
                return SerializerTypeEnum.DateTime;
            }
            if (type == typeof(string))
            {
                return SerializerTypeEnum.String;
            }
            if (type.IsEnum)
            {
                return SerializerTypeEnum.Enum;
            }
            if (type == typeof(UTUClassHeader))
            {
                return SerializerTypeEnum.ClassHeader;
            }
            if (type == typeof(byte[]))
            {
                return SerializerTypeEnum.ByteArray;
            }
            // Only the generic definitions List<> and IList<> match, so a non-generic class
            // deriving from List<int> is classified as Class.
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IList<>) || type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return SerializerTypeEnum.List;
            }
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IDictionary<,>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
            {
                return SerializerTypeEnum.Dictionary;
            }
            if (type.IsGenericType)
            {
                // Nullable<int> is generic and does not implement IUTUCustomSerializer, so a
                // nullable int is NotSuport rather than Int.
                var attribute = type.GetInterface(typeof(IUTUCustomSerializer).FullName);

                if (attribute == null)
                {
                    return SerializerTypeEnum.NotSuport;
                }
            }
            if (type.IsArray)
            {
                return SerializerTypeEnum.NotSuport;
            }
            // Anything left, including structs not matched above and interfaces, is handled by
            // ClassSerializer.
            return SerializerTypeEnum.Class;
        }
    }
}
