using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// A list of checkable rows: a check box column bound to IsChecked, the columns given to
    /// AddColumns bound to the rows' properties, and a check-all box over the check box column.
    /// </summary>
    public class CheckedGrid<T> : UserControl where T : CheckedItem
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly CheckBox _checkAll = new CheckBox();
        private readonly BindingSource _source = new BindingSource();

        public event EventHandler SelectionChanged;
        public event DataGridViewCellEventHandler CellClick;
        public event ItemCheckEventHandler ItemCheck;
        public event EventHandler CheckAllStateChanging;
        public event EventHandler CheckAllStateChanged;

        public CheckedGrid()
        {
            Items = new CheckedItemCollection<T>(_source);
            _source.DataSource = Items;
            Items.CheckAll = _checkAll;
            Items.ItemCheck += (s, e) => ItemCheck?.Invoke(this, e);
            Items.CheckAllStateChanging += (s, e) => CheckAllStateChanging?.Invoke(this, e);
            Items.CheckAllStateChanged += (s, e) => CheckAllStateChanged?.Invoke(this, e);

            _grid.Dock = DockStyle.Fill;
            _grid.AutoGenerateColumns = false;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeRows = false;
            _grid.RowHeadersVisible = false;
            _grid.MultiSelect = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.BackgroundColor = Color.White;
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "IsChecked", HeaderText = "", Width = 24, Resizable = DataGridViewTriState.False });
            // A tick is handed to the row at once, not when the cell is left.
            _grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (_grid.IsCurrentCellDirty && _grid.CurrentCell is DataGridViewCheckBoxCell)
                    _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            _grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, e);
            _grid.CellClick += (s, e) => CellClick?.Invoke(this, e);
            _grid.DataSource = _source;

            _checkAll.Size = new Size(14, 14);
            _checkAll.Location = new Point(5, 4);
            Controls.Add(_checkAll);
            Controls.Add(_grid);
        }

        /// <summary>
        /// The rows.
        /// </summary>
        public CheckedItemCollection<T> Items { get; private set; }

        /// <summary>
        /// The ticked rows, in their order.
        /// </summary>
        public List<T> CheckedItems
        {
            get { return Items.CheckedItems.ToList(); }
        }

        /// <summary>
        /// The index of the current row, -1 when there is none.
        /// </summary>
        public int SelectedIndex
        {
            get { return _grid.CurrentRow == null ? -1 : _grid.CurrentRow.Index; }
            set
            {
                if (value >= 0 && value < _grid.Rows.Count)
                    _grid.CurrentCell = _grid.Rows[value].Cells[0];
                else
                    _grid.ClearSelection();
            }
        }

        public T SelectedItem
        {
            get { return SelectedIndex < 0 || SelectedIndex >= Items.Count ? null : Items[SelectedIndex]; }
        }

        public Color GridLinesColor
        {
            get { return _grid.GridColor; }
            set { _grid.GridColor = value; }
        }

        public void SetItemChecked(int index, bool value)
        {
            Items[index].IsChecked = value;
        }

        public bool GetItemChecked(int index)
        {
            return Items[index].IsChecked;
        }

        public void AddColumns(List<MyColumn> columns)
        {
            foreach (MyColumn column in columns)
            {
                _grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    DataPropertyName = column.PropertyName,
                    HeaderText = column.HeaderText,
                    Width = column.Width,
                    AutoSizeMode = column.AutoSizeMode,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Automatic
                });
            }
        }
    }

    /// <summary>
    /// A text column of a CheckedGrid: the row property it shows, its header and its width.
    /// </summary>
    public class MyColumn
    {
        public MyColumn(string propertyName, string headerText)
            : this(propertyName, headerText, DataGridViewAutoSizeColumnMode.Fill)
        {
        }

        public MyColumn(string propertyName, string headerText, DataGridViewAutoSizeColumnMode autoSizeMode)
            : this(propertyName, headerText, 100, autoSizeMode)
        {
        }

        public MyColumn(string propertyName, string headerText, int width, DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            PropertyName = propertyName;
            HeaderText = headerText;
            Width = width;
            AutoSizeMode = autoSizeMode;
        }

        public string PropertyName { get; private set; }
        public string HeaderText { get; private set; }
        public int Width { get; private set; }
        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; private set; }
    }
}
