// Part of the Infragistics stand-in (see Win.cs): the editors of Infragistics.Win.UltraWinEditors,
// a combo editor over the WinForms ComboBox and an option set of radio buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A drop-down list of ValueListItems, each drawn with its appearance's image and text.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private Appearance _appearance = new Appearance();
        private DropDownStyle _dropDownStyle;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(SyncItems);
            ItemAppearance = new Appearance();
            DrawMode = DrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler AfterCloseUp;

        public event EventHandler SelectionChanged;

        public new ValueListItemsCollection Items { get; private set; }

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); }
        }

        public Appearance ItemAppearance { get; set; }
        /// <summary>
        /// DisplayStyle and DropDownButtonDisplayStyle are only stored in this stub; the library
        /// draws the editor and its drop-down button by them.
        /// </summary>
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }

        public new DropDownStyle DropDownStyle
        {
            get { return _dropDownStyle; }
            set
            {
                _dropDownStyle = value;
                base.DropDownStyle = value == DropDownStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }

        public int DropDownListWidth
        {
            get { return DropDownWidth; }
            set { DropDownWidth = Math.Max(value, 1); }
        }

        public new ValueListItem SelectedItem
        {
            get { return SelectedIndex < 0 ? null : Items[SelectedIndex]; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        /// <summary>The selected item's data value; null when nothing is selected.</summary>
        public object Value
        {
            get { return SelectedItem == null ? null : SelectedItem.DataValue; }
            set
            {
                foreach (ValueListItem item in Items)
                {
                    if (Equals(item.DataValue, value))
                    {
                        SelectedItem = item;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        public void DropDown()
        {
            DroppedDown = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            if (AfterCloseUp != null)
            {
                AfterCloseUp(this, e);
            }
        }

        /// <summary>
        /// Only an item's own appearance image is drawn, at a fixed 16 by 16, and ItemAppearance
        /// and Appearance are never applied here, unlike the library.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }
            ValueListItem item = Items[e.Index];
            Rectangle bounds = e.Bounds;
            Image image = item.Appearance == null ? null : item.Appearance.Image as Image;
            if (image != null)
            {
                e.Graphics.DrawImage(image, bounds.Left + 1, bounds.Top + (bounds.Height - 16) / 2, 16, 16);
                bounds = new Rectangle(bounds.Left + 19, bounds.Top, bounds.Width - 19, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, item.DisplayText, Font, bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        private void SyncItems()
        {
            ValueListItem selected = SelectedIndex >= 0 && SelectedIndex < base.Items.Count ? (ValueListItem)base.Items[SelectedIndex] : null;
            base.Items.Clear();
            foreach (ValueListItem item in Items)
            {
                base.Items.Add(item);
            }
            if (selected != null && Items.IndexOf(selected) >= 0)
            {
                SelectedIndex = Items.IndexOf(selected);
            }
        }
    }

    /// <summary>A column of radio buttons, one for each item; Value is the checked item's data value.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private object _value;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection(SyncItems);
        }

        public event EventHandler ValueChanged;

        public ValueListItemsCollection Items { get; private set; }
        public GlyphInfoBase GlyphInfo { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }

        public int ItemSpacingVertical { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                if (Equals(_value, value))
                {
                    return;
                }
                _value = value;
                foreach (RadioButton button in Controls)
                {
                    button.Checked = Equals(((ValueListItem)button.Tag).DataValue, value);
                }
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void SyncItems()
        {
            Controls.Clear();
            int top = 0;
            foreach (ValueListItem item in Items)
            {
                RadioButton button = new RadioButton { Text = item.DisplayText, Tag = item, AutoSize = true, Top = top, Checked = Equals(item.DataValue, _value) };
                button.CheckedChanged += (sender, e) =>
                {
                    RadioButton checkedButton = (RadioButton)sender;
                    if (checkedButton.Checked)
                    {
                        Value = ((ValueListItem)checkedButton.Tag).DataValue;
                    }
                };
                Controls.Add(button);
                top += button.Height + ItemSpacingVertical;
            }
        }
    }
}
