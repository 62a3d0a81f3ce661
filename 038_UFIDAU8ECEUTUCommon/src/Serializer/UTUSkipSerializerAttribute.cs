using System;
using UFIDA.U8.ECE.UTU.Common.Serializer;


namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    /// <summary>
    /// 跳过UTU序列化，适用于部分可以使用xml序列化的对象
    /// </summary>
    public class UTUSkipSerializerAttribute : Attribute
    {

    }

}
