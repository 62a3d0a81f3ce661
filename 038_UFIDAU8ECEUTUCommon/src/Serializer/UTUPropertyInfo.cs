/*
 * Wraps a PropertyInfo and works out its serializer type once, when built, from the declared
 * property type; Name and PropertyType are read straight from the wrapped PropertyInfo.
 */
using System.Reflection;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    internal class UTUPropertyInfo
    {       
        public UTUPropertyInfo(PropertyInfo pi)
        {
            PropertyInfo = pi;
            SerializerType = UTUSerializerHelper.GetSerializerType(pi.PropertyType);
        }
        public System.Type PropertyType
        {
            get
            {
                return PropertyInfo.PropertyType;
            }
        }
        public string Name
        {
            get
            {
                return PropertyInfo.Name;
            }
        }
        public PropertyInfo PropertyInfo { get; private set; }

        public SerializerTypeEnum SerializerType { get; private set;}
    }
}
