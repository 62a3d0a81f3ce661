/*
 * Compares two objects by the value of one named property, for sorting in either direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UFIDA.U8.ECE.UTU.Common
{
    public class ObjectPropertyCompare<T> : IComparer<T>
    {
        private PropertyDescriptor property;
        private ListSortDirection direction;

        public ObjectPropertyCompare(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }


        #region IComparer<T> 成员

        public int Compare(T x, T y)
        {

            // The property is looked up by name on each object's runtime type, so x and y may be
            // different types that share the property name.
            object v1 = x.GetType().GetProperty(property.Name).GetValue(x, null);
            object v2 = y.GetType().GetProperty(property.Name).GetValue(y, null);

            //比较
            int result;
            // Null sorts before any value when ascending, and two nulls are equal.
            if (v1 == null)
            {
                result = v2 == null ? 0 : -1;
            }
            else if (v1 is IComparable)
            {
                result = ((IComparable)v1).CompareTo(v2);
            }
            else if (v1.Equals(v2))
            {
                result = 0;
            }
            else
            {
                // Values that are neither comparable nor equal are compared by their ToString
                // text; a null v2 sorts first.
                result = v2 == null ? 1 : v1.ToString().CompareTo(v2.ToString());
            }


            // Descending negates the result, so 1 becomes -1.
            if (direction == ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                return result * (-1);
            }
        }

        #endregion

    }
}
