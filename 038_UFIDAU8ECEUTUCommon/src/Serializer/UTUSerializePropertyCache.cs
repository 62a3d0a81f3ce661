/*
 * Pairs the property accessor for a type with the list of properties ClassSerializer writes and
 * reads for it, so one cached entry gives both.
 */
using System.Collections.Generic;
using ESBasic.Emit.ForEntity;

namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    internal class UTUSerializePropertyCache
    {
        public UTUSerializePropertyCache()
        {
            
        }
        public UTUSerializePropertyCache(IPropertyQuicker quicker, List<UTUPropertyInfo> ary)
        {
            PropertyQuicker = quicker;
            PropertyArray = ary;
        }
        public IPropertyQuicker PropertyQuicker { get; set; }
        public List<UTUPropertyInfo> PropertyArray { get; set; }
    }
}
