/*
 * Adds a check-image column to a DataGridView and keeps the checked rows in a dictionary keyed by
 * strings that GetKey handlers supply for each bound item. A cell click toggles that row's key in
 * the dictionary; ChangeChecked then sets the row's image, and IsAllChecked sets the header
 * picture box to match. Clicking the header box checks or unchecks every keyed row at once. Rows
 * whose key comes back null or empty count as blank rows: they are never added to the dictionary,
 * and their check cell shows a solid bitmap in the row's background or selection color. The
 * dictionary outlives rebinding, and ReloadDataGridView re-applies the images from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Grid
{
    public partial class UTUGridView : DataGridView
    {
        #region check

        /// <summary>
        /// get keys of the data which selected check box
        /// </summary>
        private Dictionary<string, object> selectedRows = new Dictionary<string, object>();
        #endregion

        /// <summary>
        /// Keys come only from this event; with no subscriber, CreateKey returns null for every
        /// row, so every row is treated as blank and nothing can be checked.
        /// </summary>
        public event EventHandler<GetKeyEventArgs> GetKey;

        protected virtual void OnGetKey(object sender, GetKeyEventArgs e)
        {
            if (GetKey != null)
            {
                GetKey(sender, e);
            }
        }
        /// <summary>
        /// Returns null when handlers leave Key null or empty, so callers only need one
        /// IsNullOrEmpty test to spot blank rows.
        /// </summary>
        private string CreateKey(object data)
        {
            GetKeyEventArgs e = new GetKeyEventArgs(data);
            OnGetKey(this, e);
            if (!string.IsNullOrEmpty(e.Key))
            {
                return e.Key;
            }
            return null;

        }

        #region public

        /// <summary>
        /// get mouse focused row
        /// </summary>
        public object FocusRow
        {
            get
            {
                if (this.CurrentRow != null)
                {
                    return this.CurrentRow.DataBoundItem;
                }
                return null;

            }
        }

        /// <summary>
        /// get data of selected rows
        /// </summary>
        public List<object> SelectedRows
        {
            get
            {
                return this.GetSelectedRows();
            }
        }

        /// <summary>
        /// Copies the values into a new list, so a caller can change the result without touching
        /// the checked set.
        /// </summary>
        public List<object> GetSelectedRows()
        {
            List<object> result = new List<object>();
            foreach (object item in selectedRows.Values)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// clear preveiwed select
        /// </summary>
        public virtual void ClearPreviousSelected()
        {
            AllUnchecked();
            // AllUnchecked removes only keys of rows still in the grid, so Clear is also needed to
            // drop keys of items that are no longer bound.
            selectedRows.Clear();
        }
        #endregion

        #region check

        /// <summary>
        /// use bitmap to repersent image because of the GIF manifested badly
        /// </summary>
        private static Bitmap imgChecked=Theme.SetBackImage("checked.png");
        private static Bitmap imgUnChecked=Theme.SetBackImage("unchecked.png");
        /// <summary>
        /// These solid 16x16 bitmaps are filled by SetBitmapColor. Because they are static, a color
        /// change on one grid recolors the blank-row cells of every grid.
        /// </summary>
        private static Bitmap imgNoneDataEven = new Bitmap(16, 16);
        private static Bitmap imgNoneDataOdd = new Bitmap(16, 16);
        private static Bitmap imgNoneDataSelected = new Bitmap(16, 16);
        /// <summary>
        /// check whether the row is checked
        /// </summary>
        /// <param name="row"></param>
        private bool IsChecked(DataGridViewRow row)
        {
            string index = this.CreateKey(row.DataBoundItem);
            if ((!string.IsNullOrEmpty(index)) && this.selectedRows.Keys.Contains<string>(index))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks one of three images: checked, unchecked, or for a blank row the even or odd filler
        /// by index parity (index 4 gets the even bitmap, index 5 the odd). It then refreshes the
        /// header box.
        /// </summary>
        private void ChangeChecked(DataGridViewRow row)
        {
            if (this.IsChecked(row))
            {
                row.Cells["check"].Value = UTUGridView.imgChecked;
            }
            else
            {
                if (string.IsNullOrEmpty(this.CreateKey(row.DataBoundItem)))
                {
                    row.Cells["check"].Value = row.Index%2 == 0 ? imgNoneDataEven : imgNoneDataOdd;
                }
                else
                {
                    row.Cells["check"].Value = UTUGridView.imgUnChecked;
                }
            }
            this.IsAllChecked();
        }

        /// <summary>
        /// A negative RowIndex is a header click and is ignored. Blank rows cannot be toggled.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string key = this.CreateKey(Rows[e.RowIndex].DataBoundItem);
                if (!string.IsNullOrEmpty(key))
                {
                    // 若要实现多行选取

                    if (MultiSelect && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        MarkSelectedRows();
                    else
                    {
                        if (!this.IsChecked(Rows[e.RowIndex]))
                        {
                            // IsChecked just returned false, so the key is absent and Add cannot
                            // throw on a duplicate.
                            this.selectedRows.Add(key, Rows[e.RowIndex].DataBoundItem);
                        }
                        else
                        {
                            this.selectedRows.Remove(key);
                        }
                        this.ChangeChecked(Rows[e.RowIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// 标识所有被选中行
        /// </summary>
        private void MarkSelectedRows()
        {
            // Keys that are already present are skipped, so rows checked earlier are kept once and
            // not added again.
            foreach (DataGridViewRow row in Rows)
            {
                if (row.Selected)
                {
                    row.Cells["check"].Value = UTUGridView.imgChecked;
                    string key = CreateKey(row.DataBoundItem);
                    if (!string.IsNullOrEmpty(key) && !selectedRows.ContainsKey(key))
                        selectedRows.Add(key, row.DataBoundItem);
                }
            }
            this.IsAllChecked();
        }

        /// <summary>
        /// For blank rows, swaps the filler between the selection color and the parity color, so
        /// the check cell matches the full-row highlight. The index bounds test skips rows outside
        /// Rows.
        /// </summary>
        private void UTUGridView_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index >= 0 && e.Row.Index < Rows.Count && string.IsNullOrEmpty(CreateKey(e.Row.DataBoundItem))) // 空行时：点击取消当前行的选中状态
            {
                if (e.Row.Selected)
                {
                    e.Row.Cells["check"].Value = imgNoneDataSelected;
                }
                else
                {
                    e.Row.Cells["check"].Value = e.Row.Index % 2 == 0 ? imgNoneDataEven : imgNoneDataOdd;
                }
            }
        }

        #endregion

        #region check box

        /// <summary>
        /// Paints each pixel in turn; a 16x16 bitmap takes 256 SetPixel calls.
        /// </summary>
        private static void SetBitmapColor(Bitmap bitmap, Color color)
        {
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    bitmap.SetPixel(i, j, color);
                }
            }
        }

        /// <summary>
        ///  check all rows check box are all checked or not
        /// </summary>
        /// <returns></returns>
        private bool IsAllChecked()
        {
            // An empty dictionary always means not all checked. After that, any keyed row that is
            // missing, or a blank row at index 0, gives false. Example: keys A, B and a blank last
            // row, with {A, B} checked, gives true; the same rows with the blank row first give
            // false.
            if (selectedRows.Count == 0)
            {
                HeaderCheckBox.Image = UTUGridView.imgUnChecked;
                return false;
            }
            foreach (DataGridViewRow row in Rows)
            {
                string key = this.CreateKey(row.DataBoundItem);
                if ((!string.IsNullOrEmpty(key) && !this.selectedRows.Keys.Contains<string>(key)) || ((row.Index == 0) && string.IsNullOrEmpty(key)))
                {
                    HeaderCheckBox.Image = UTUGridView.imgUnChecked;
                    return false;
                }
            }
            HeaderCheckBox.Image = UTUGridView.imgChecked;
            return true;
        }

        private void AllUnchecked()
        {
            foreach (DataGridViewRow row in Rows)
            {
                string key = this.CreateKey(row.DataBoundItem);
                if (!string.IsNullOrEmpty(key))
                {
                    this.selectedRows.Remove(key);
                    this.ChangeChecked(row);
                }
            }
        }

        /// <summary>
        /// Rows that are already checked are skipped. If two rows share a key, the second counts as
        /// checked once the first is added, so Add never meets a duplicate.
        /// </summary>
        private void AllChecked()
        {
            foreach (DataGridViewRow row in Rows)
            {
                string key = this.CreateKey(row.DataBoundItem);
                if (((!this.IsChecked(row)) && (!string.IsNullOrEmpty(key)))
                 )
                {
                    this.selectedRows.Add(key, row.DataBoundItem);
                    this.ChangeChecked(row);
                }
            }
        }

        /// <summary>
        /// The state is read before toggling. IsAllChecked also repaints the header image, and each
        /// later ChangeChecked call updates it again.
        /// </summary>
        private void HeaderCheckBox_Click(object sender, EventArgs e)
        {
            if (this.IsAllChecked())
            {
                this.AllUnchecked();
            }
            else
            {
                this.AllChecked();
            }
        }

        /// <summary>
        /// Images depend on the checked set and on row index parity, so they are worked out again
        /// for every row after any column header click.
        /// </summary>
        private void dataGridView_ColumnHeaderMouseClick(object sender, EventArgs e)
        {
            ReloadDataGridView();
        }

        //reset the checkbox position when the grid width is changed
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Row -1 is the header row. Column 0 is taken to be the check column, because the
            // constructor adds it before any other column.
            ResetLocation(0, -1);
        }


        #endregion
    }

    /// <summary>
    /// Handlers read DataItem and set Key. Leaving Key null or empty marks that item's row as
    /// blank.
    /// </summary>
    public class GetKeyEventArgs : EventArgs
    {
        public string Key { get; set; }

        public object DataItem { get; private set; }

        public GetKeyEventArgs(object data)
        {
            DataItem = data;
        }
    }
}
