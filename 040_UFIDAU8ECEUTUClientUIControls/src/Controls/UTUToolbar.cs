/*
 * Stacks UTUToolBarItem controls from the top and keeps one selected at a time: each item's
 * MouseClick clears Selected on every other listed item. The toolbar holds default colors and
 * images for the three looks and copies them into an item when it is added, only where the item
 * has no value of its own. The copy happens once, so style properties and ItemHight must be set
 * before SetItems or AddItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    public partial class UTUToolbar : UserControl
    {
        /// <summary>
        /// Height applied when an item is styled; later changes leave existing items as they are.
        /// </summary>
        public int ItemHight = 25;

        private List<UTUToolBarItem> _items = new List<UTUToolBarItem>();

        //提供默认的前景、背景色

        private System.Drawing.Color _normalBackColor = System.Drawing.Color.White;
        /// <summary>
        /// Only the back colors default to white; the fore colors start empty.
        /// </summary>
        private System.Drawing.Color _hotBackColor = System.Drawing.Color.White;
        private System.Drawing.Color _selectBackColor = System.Drawing.Color.White;

        private Image _normalBackground;
        private Image _hotBackground;
        private Image _selectBackGround;

        private Color _normalForeColor;
        private Color _hotForeColor;
        private Color _selectedForeColor;

        public UTUToolbar()
        {
            InitializeComponent();
            this.Load += new EventHandler(UTUToolbar_Load);
        }

        void UTUToolbar_Load(object sender, EventArgs e)
        {
        }

        private void SetItemStyle(UTUToolBarItem item)
        {
            item.Height = ItemHight;
            item.Dock = DockStyle.Top;
            this.SetNormalState(item);
            this.SetHotState(item);
            this.SetSelectState(item);
            item.MouseClick +=new MouseEventHandler(item_MouseClick);
            this.Controls.Add(item);
        }

        /// <summary>
        /// Runs both for real clicks and for the null-data click raised on selection. With items A,
        /// B, C, selecting B sets A and C to false, giving them the normal look.
        /// </summary>
        void item_MouseClick(object sender, MouseEventArgs e)
        {
            string itemId=((UTUToolBarItem)sender).Id;
            foreach (UTUToolBarItem item in _items)
            {
                if (item.Id == itemId)
                    continue;
                item.Selected = false;
            }
        }

        /// <summary>
        /// First selected item in list order, or null if none.
        /// </summary>
        public UTUToolBarItem SelectItem
        {
            get
            {
                foreach (UTUToolBarItem item in _items)
                {
                    if (item.Selected)
                        return item;
                }
                return null;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored; with three items, -1 or 3 does nothing.
        /// </summary>
        public void SetSelectItem(int index)
        {
            if (_items!=null && _items.Count>0 && index >= 0 && index<_items.Count)
            {
                SetSelectItem(_items[index]);
            }
        }

        /// <summary>
        /// item must not be null; its raised MouseClick clears the others only if it is wired to
        /// this toolbar.
        /// </summary>
        public void SetSelectItem(UTUToolBarItem item)
        {
            item.Selected = true;
        }

        private void SetNormalState(UTUToolBarItem item)
        {
            // Name "0" marks a color the item never set. An image is copied only when the item has
            // none and the toolbar has one.
            if (item.NormalBackColor.Name == "0")
                item.NormalBackColor = _normalBackColor;
            if (item.NormalBackground == null && _normalBackground != null)
                item.NormalBackground = _normalBackground;
            if (item.NormalForeColor.Name == "0")
                item.NormalForeColor = _normalForeColor;
        }

        private void SetHotState(UTUToolBarItem item)
        {
            if (item.HotBackColor.Name == "0")
                item.HotBackColor = _hotBackColor;
            if (item.HotBackground == null && _hotBackground != null)
                item.HotBackground = _hotBackground;
            if (item.HotForeColor.Name == "0")
                item.HotForeColor = _hotForeColor;
        }

        private void SetSelectState(UTUToolBarItem item)
        {
            if (item.SelectBackColor.Name == "0")
                item.SelectBackColor = _selectBackColor;
            if (item.SelectBackGround == null && _selectBackGround != null)
                item.SelectBackGround = _selectBackGround;
            if (item.SelectedForeColor.Name == "0")
                item.SelectedForeColor = _selectedForeColor;
        }

        /// <summary>
        /// Returns the live list; items added to it directly are not styled, wired or shown.
        /// </summary>
        public List<UTUToolBarItem> GetItems()
        {
            return this._items;
        }

        /// <summary>
        /// Old items are unhooked and removed first; a null list becomes empty. The caller's list
        /// object is kept, not copied.
        /// </summary>
        public void SetItems(List<UTUToolBarItem> items)
        {
            if (_items != null)
                foreach (UTUToolBarItem oldItem in _items)
                {
                    oldItem.MouseClick -= new MouseEventHandler(item_MouseClick);
                    this.Controls.Remove(oldItem);
                }
            _items = items ?? new List<UTUToolBarItem>();
            if (_items != null && _items.Count > 0)
                for (int i = _items.Count - 1; i >= 0; i--)
                {
                    // WinForms docks Top controls from the end of Controls, so the last added sits
                    // highest; adding in reverse puts _items[0] on top.
                    this.SetItemStyle(_items[i]);
                }
        }

        /// <summary>
        /// Added after the existing items, the new one docks above them.
        /// </summary>
        public void AddItem(UTUToolBarItem item)
        {
            this._items.Add(item);
            this.SetItemStyle(item);
            this.Controls.Add(item);
        }

        /// <summary>
        /// Toolbar style values are stored only, reaching items when they are next styled.
        /// </summary>
        public System.Drawing.Color NormalBackColor
        {
            get { return _normalBackColor; }
            set { _normalBackColor = value; }
        }

        public System.Drawing.Color HotBackColor
        {
            get { return _hotBackColor; }
            set { _hotBackColor = value; }
        }

        public System.Drawing.Color SelectBackColor
        {
            get { return _selectBackColor; }
            set { _selectBackColor = value; }
        }

        public Image NormalBackground
        {
            get
            {
                return _normalBackground;
            }
            set
            {
                _normalBackground = value;
            }
        }

        public Image HotBackground
        {
            get
            {
                return _hotBackground;
            }
            set
            {
                _hotBackground = value;
            }
        }

        public Image SelectBackGround
        {
            get
            {
                return _selectBackGround;
            }
            set
            {
                _selectBackGround = value;
            }
        }

        public System.Drawing.Color NormalForeColor
        {
            get { return _normalForeColor; }
            set { _normalForeColor = value; }
        }

        public System.Drawing.Color HotForeColor
        {
            get { return _hotForeColor; }
            set { _hotForeColor = value; }
        }

        public System.Drawing.Color SelectedForeColor
        {
            get { return _selectedForeColor; }
            set { _selectedForeColor = value; }
        }
      
    }
}
