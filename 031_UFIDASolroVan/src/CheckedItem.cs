using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 可选中的选项: a row of a CheckedGrid. A change of IsChecked goes through the owning
    /// collection first, whose ItemCheck handlers may refuse it.
    /// </summary>
    public class CheckedItem : INotifyPropertyChanged
    {
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The collection that holds the item.
        /// </summary>
        [Browsable(false)]
        public ICheckAll Parent { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                    return;
                bool result = Parent == null ? value : Parent.OnItemCheck(this, _isChecked, value);
                bool changed = _isChecked != result;
                _isChecked = result;
                // Raised also when a handler refused the change, so that the grid shows the
                // item's own state again.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                if (changed && Parent != null)
                    Parent.OnCheckStateChanged(this);
            }
        }
    }

    /// <summary>
    /// Orders objects by the value of one property; values that are not comparable are ordered by
    /// their text.
    /// </summary>
    public class ObjectPropertyComparer<T> : IComparer<T>
    {
        private readonly PropertyDescriptor _property;
        private readonly ListSortDirection _direction;

        public ObjectPropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            _property = property;
            _direction = direction;
        }

        public int Compare(T x, T y)
        {
            object a = _property.GetValue(x);
            object b = _property.GetValue(y);
            int result = a is IComparable && b != null && a.GetType() == b.GetType()
                ? ((IComparable)a).CompareTo(b)
                : string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
            return _direction == ListSortDirection.Ascending ? result : -result;
        }
    }
}
