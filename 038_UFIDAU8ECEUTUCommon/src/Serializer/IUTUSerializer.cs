/*
 * Internal, type-driven serializer: it turns any object into bytes and rebuilds one from a Type
 * and a ref offset.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    /// <summary>
    /// 序列化的接口
    /// </summary>
    interface IUTUSerializer
    {
        byte[] Serialize(object value);

        object Deserialize(Type type, byte[] info, ref int offset);
    }
}
