/*
 * Keeps a list of checkable items in step with an optional BindingSource and with a "check all"
 * CheckBox. When a source is given, edits to the list are sent to that source instead, and the
 * list changes itself only when no source is set or when it is re-entered during such an edit.
 * OnItemCheck lets ItemCheck handlers override an item's new value, and OnCheckStateChanged
 * recomputes the box as checked, unchecked or indeterminate. Ticking the box sets every item, and
 * two flags stop box and item updates from triggering each other. The list can also be sorted in
 * place by one property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 维护选项列表的集合类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CheckedItemCollection<T> : BindingList<T>, ICheckAll where T:CheckedItem
    {
        #region
        #region event

        /// <summary>
        /// FullCheck状态开始改变时发生的事件
        /// </summary>
        public event EventHandler CheckAllStateChanging;

        /// <summary>
        /// FullCheck状态改变以后发生的事件
        /// </summary>
        public event EventHandler CheckAllStateChanged;

        /// <summary>
        /// 选项状态发生改变时的事件
        /// </summary>
        public event ItemCheckEventHandler ItemCheck;

        /// <summary>
        /// 选项状态发生改变时的事件
        /// </summary>
        public event EventHandler ItemCheckStateChanged;

        /// <summary>
        /// 激发事件CheckAllStateChanging
        /// </summary>
        private void OnCheckAllStateChanging()
        {
            if(CheckAllStateChanging != null)
                CheckAllStateChanging(this, EventArgs.Empty);
        }

        /// <summary>
        /// 激发事件CheckAllStateChanged
        /// </summary>
        private void OnCheckAllStateChanged()
        {
            if(CheckAllStateChanged != null)
                CheckAllStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 激发事件ItemCheck
        /// </summary>
        private void OnItemCheck(ItemCheckEventArgs e)
        {
            if(ItemCheck != null)
                ItemCheck(this, e);
        }

        /// <summary>
        /// 激发事件ItemCheckStateChanged
        /// </summary>
        private void OnItemCheckStateChanged()
        {
            if(ItemCheckStateChanged != null)
                ItemCheckStateChanged(this, EventArgs.Empty);
        }

        #endregion

        #endregion
        #region fields
        /// <summary>
        /// True while an edit is being passed to _source, so a nested call on this list changes the
        /// list itself instead of going back to the source.
        /// </summary>
        bool _editingSource;
        BindingSource _source;
        /// <summary>
        /// True while UpdateCheckAllState writes the box, so the box's own change handler ignores
        /// that write.
        /// </summary>
        bool _settingItemState;
        /// <summary>
        /// True while a box change is copied to every item, so the updates the items cause do not
        /// recompute the box state.
        /// </summary>
        bool _settingCheckBoxState;
        #endregion

        public CheckedItemCollection(BindingSource source)
            : base()
        {
            _source = source;
        }

        #region overrides
        /// <summary>
        /// If the source passes the insert back into this list, the flag makes that nested call
        /// take the else branch, which sets the parent and updates the box state.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (_source != null && !_editingSource)
            {
                try
                {
                    _editingSource = true;
                    // Only forwarded here; the item is not added to this list directly in this
                    // branch.
                    _source.Insert(index, item);
                }
                finally
                {
                    _editingSource = false;
                }
            }
            else
            {
                item.Parent = this;
                base.InsertItem(index, item);
                UpdateCheckAllState();
            }
        }
        /// <summary>
        /// Follows the same routing as InsertItem: it goes to the source first, and a nested call
        /// replaces the item here.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            if (_source != null && !_editingSource)
            {
                try
                {
                    _editingSource = true;
                    _source[index] = item;
                }
                finally
                {
                    _editingSource = false;
                }
            }
            else
            {
                item.Parent = this;
                base.SetItem(index, item);
                UpdateCheckAllState();
            }
        }
        /// <summary>
        /// Removed items keep their Parent, since only inserts and replacements set it.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            if (_source != null && !_editingSource)
            {
                try
                {
                    _editingSource = true;
                    _source.RemoveAt(index);
                }
                finally
                {
                    _editingSource = false;
                }
            }
            else
            {
                base.RemoveItem(index);
                UpdateCheckAllState();
            }
        }
        /// <summary>
        /// After clearing, UpdateCheckAllState finds no items and unticks the box.
        /// </summary>
        protected override void ClearItems()
        {
            if (_source != null && !_editingSource)
            {
                try
                {
                    _editingSource = true;
                    _source.Clear();
                }
                finally
                {
                    _editingSource = false;
                }
            }
            else
            {
                base.ClearItems();
                UpdateCheckAllState();
            }
        }
        /// <summary>
        /// A general form of the routing used above: editSource runs with the re-entry flag set,
        /// and editThis runs when there is no source or the call is already nested.
        /// </summary>
        private void OnEdit(Action editSource, Action editThis)
        {
            if (_source != null && !_editingSource)
            {
                try
                {
                    _editingSource = true;
                    editSource();
                }
                finally
                {
                    _editingSource = false;
                }
            }
            else
            {
                editThis();
            }
        }
        #endregion


        #region properties
        /// <summary>
        /// 可以被选中的选项
        /// </summary>
        public IEnumerable<T> CheckedItems
        {
            // Filters lazily, so each enumeration reflects the items' current IsChecked values.
            get { return Items.Where(item => item.IsChecked); }
        }

        CheckBox _checkBox;
        /// <summary>
        /// 与CheckedItemCollection集合绑定的全选CheckBox控件
        /// </summary>
        public CheckBox CheckAll
        {
            get { return _checkBox; }
            // Assigning null keeps no box, and UpdateCheckAllState then only raises
            // ItemCheckStateChanged.
            set
            {
                if (_checkBox != value)
                {
                    _checkBox = value;
                    if (_checkBox != null)
                        _checkBox.CheckStateChanged += new EventHandler(_checkBox_CheckStateChanged);
                }
            }
        }
        void _checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (_settingItemState || _settingCheckBoxState)
                return;
            try
            {
                OnCheckAllStateChanging();
                _settingCheckBoxState = true;
                // An indeterminate box changes no item, but the finally block still clears the
                // flag and raises CheckAllStateChanged.
                if (_checkBox.CheckState == CheckState.Indeterminate)
                    return;
                bool value = _checkBox.CheckState == CheckState.Checked;
                // Each item change can call back into UpdateCheckAllState, which returns early
                // because _settingCheckBoxState is set.
                foreach (T current in Items)
                {
                    current.IsChecked = value;
                }
            }
            finally
            {
                _settingCheckBoxState = false;
                OnCheckAllStateChanged();
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns the value the item should take, which may differ from newValue if an ItemCheck
        /// handler changed NewValue.
        /// </summary>
        public bool OnItemCheck(CheckedItem item, bool currentValue, bool newValue)
        {
            Debugger.Log(0, null, "ItemCheck\t" + item + "\t" + currentValue + "\t" + newValue);
            bool result = newValue;
            // The event arguments carry the item's index, the proposed state and the current
            // state, in the order the ItemCheckEventArgs constructor expects.
            ItemCheckEventArgs itemCheckEventArgs = new ItemCheckEventArgs(base.IndexOf(item as T),GetCheckState(newValue), GetCheckState(currentValue));
            OnItemCheck(itemCheckEventArgs);
            // Only Checked counts as true. If a handler sets NewValue to Unchecked or
            // Indeterminate, the method returns false, even when newValue was true.
            result = (itemCheckEventArgs.NewValue == CheckState.Checked);
            return result;
        }
        public void OnCheckStateChanged(CheckedItem item)
        {
            Debugger.Log(0, null, "CheckStateChanged\t"+item+"\t"+item.IsChecked);
            // The state is recomputed only when an item is given.
            if (item != null)
                UpdateCheckAllState();
        }
        /// <summary>
        /// Raises ItemCheckStateChanged on every unguarded call, even when no box is attached.
        /// </summary>
        void UpdateCheckAllState()
        {
            if (_settingItemState || _settingCheckBoxState)
                return;
            OnItemCheckStateChanged();
            if (_checkBox == null)
                return;
            
            try
            {
                _settingItemState = true;
                // With no items, the box is shown unticked instead of indeterminate.
                if (Items.Count == 0)
                {
                    _checkBox.Checked = false;
                    return;
                }
                // Starts from the first item's state and switches to Indeterminate at the first
                // item that differs. For items [true, true, false], index 2 differs from Checked,
                // so the box becomes Indeterminate.
                CheckState checkBoxState = GetCheckState(Items[0].IsChecked);
                for (int i = 1; i < Items.Count; i++)
                {
                    if (checkBoxState == CheckState.Indeterminate)
                        break;
                    if (checkBoxState != GetCheckState(Items[i].IsChecked))
                    {
                        checkBoxState = CheckState.Indeterminate;
                        break;
                    }
                }
                // Setting the box fires its CheckStateChanged, which returns at once because
                // _settingItemState is still true.
                _checkBox.CheckState = checkBoxState;
            }
            finally
            {
                _settingItemState = false;
            }
        }
        CheckState GetCheckState(bool isChecked)
        {
            return isChecked ? CheckState.Checked : CheckState.Unchecked;
        }
        #endregion
        #region sorting

        /// <summary>
        /// Tells BindingList that ApplySortCore is available, so bound controls can request a sort.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }
        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return _sortDirection;
            }
        }
        /// <summary>
        /// Reads as Ascending, the enum's default, until a sort has been applied.
        /// </summary>
        ListSortDirection _sortDirection;
        protected override bool IsSortedCore
        {
            get
            {
                return _isSorted;
            }
        }
        bool _isSorted;
        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return _sortProperty;
            }
        }
        PropertyDescriptor _sortProperty;
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // If the backing store is not a List<T>, the method returns before storing the sort
            // property, direction or sorted flag.
            List<T> itemsList = this.Items as List<T>;
            if (itemsList == null) return;
            ObjectPropertyComparer<T> comparer = new ObjectPropertyComparer<T>(prop, direction);
            // Sorts the underlying list in place without raising a change event for each item.
            itemsList.Sort(comparer); //Sort the list.
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            //tell the bound list to reset, and rebind to the sorted list
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        protected override void RemoveSortCore()
        {
            // Only clears the sorted flag. The items stay in their sorted order, and the saved
            // property and direction are kept.
            _isSorted = false;
            //tell the bound list to reset
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        #endregion

    }
}
