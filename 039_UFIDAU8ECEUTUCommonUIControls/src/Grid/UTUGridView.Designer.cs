using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Grid
{
    partial class UTUGridView
    {
        private DataGridViewImageColumn check;

        private PictureBox HeaderCheckBox;

        private bool hasBlankRows;

        private Pen gridLinePen;

        private SolidBrush rowBrush;

        public UTUGridView()
        {
            this.check = new DataGridViewImageColumn();
            this.HeaderCheckBox = new PictureBox();
            base.Columns.Add(this.check);
            this.check.HeaderText = "";
            this.check.Name = "check";
            this.check.Width = 0x23;
            this.check.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.check.Resizable = DataGridViewTriState.False;
            
            this.HeaderCheckBox.BackColor = Color.Transparent;
            this.HeaderCheckBox.Name = "HeaderCheckBox";
            this.HeaderCheckBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.HeaderCheckBox.TabStop = false;
            this.HeaderCheckBox.Click += new EventHandler(this.HeaderCheckBox_Click);
            this.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.UTUGridView_RowStateChanged);
            this.MultiSelect = false;
            this.Disposed += new EventHandler(this.UTUGridView_Disposed);

            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AutoGenerateColumns = false;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.SetGridStyle();

            this.GridColor = _borderColor;
            this.Paint += new PaintEventHandler(this.UTUDataGrid_Paint);

            SetBitmapColor(imgNoneDataEven, EvenRowColor);
            SetBitmapColor(imgNoneDataOdd, UnevenRowColor);
            SetBitmapColor(imgNoneDataSelected, CellSelectionBackColor);
           
            AddHeaderCheckBox(Columns["check"].Index, this.RowTemplate.HeaderCell.RowIndex);
        }

        private void UTUGridView_Disposed(object sender, EventArgs e)
        {
            rowBrush = null;
            gridLinePen = null;
        }

        private Color _borderColor = Color.FromArgb(154, 190, 229);

        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                _borderColor = value;
                this.GridColor = value;
                if (gridLinePen == null)
                    gridLinePen = new Pen(value);
                else
                    gridLinePen.Color = value;
            }
        }

        private void UTUDataGrid_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, this.BorderColor, 1, ButtonBorderStyle.Solid,
                this.BorderColor, 1, ButtonBorderStyle.Solid,
                this.BorderColor, 1, ButtonBorderStyle.Solid,
                this.BorderColor, 1, ButtonBorderStyle.Solid);

            PaintBlank(e);
        }

        #region 属性访问器

        private Color _unevenRowColor = Color.White;

        public Color UnevenRowColor
        {
            get
            {
                return _unevenRowColor;
            }
            set
            {
                _unevenRowColor = value;
                SetBitmapColor(imgNoneDataOdd, value);
                if (rowBrush == null)
                    rowBrush = new SolidBrush(value);
                else
                    rowBrush.Color = value;
            }
        }

        private Color _evenRowColor = Color.FromArgb(238, 243, 251);

        public Color EvenRowColor
        {
            get
            {
                return this._evenRowColor;
            }
            set
            {
                _evenRowColor = value;
                SetBitmapColor(imgNoneDataEven, value);
                if (rowBrush == null)
                    rowBrush = new SolidBrush(value);
                else
                    rowBrush.Color = value;
            }
        }

        private Color _headerColor = Color.LightSkyBlue;

        public Color HeaderColor
        {
            get
            {
                return _headerColor;
            }
            set
            {
                _headerColor = value;
            }
        }

        public bool ShowGridBorder { get; set; }

        private Color _columnHeaderCellBackColor = Color.FromArgb(208, 230, 254);

        public Color ColumnHeaderCellBackColor
        {
            get
            {
                return _columnHeaderCellBackColor;
            }
            set
            {
                _columnHeaderCellBackColor = value;
            }
        }

        private Color _cellSelectionBackColor = Color.FromArgb(83, 142, 231);

        public Color CellSelectionBackColor
        {
            get
            {
                return this._cellSelectionBackColor;
            }
            set
            {
                _cellSelectionBackColor = value;
                SetBitmapColor(imgNoneDataSelected, value);
            }
        }

        #endregion

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.BackgroundColor = Color.White;
            var ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle();
            // ColumnHeadersDefaultCellStyle
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnHeadersDefaultCellStyle.BackColor = _columnHeaderCellBackColor;
            ColumnHeadersDefaultCellStyle.Font = new Font("SimSun", 10F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            ColumnHeadersDefaultCellStyle.NullValue = "无";
            ColumnHeadersDefaultCellStyle.Padding = new Padding(5);
            ColumnHeadersDefaultCellStyle.SelectionBackColor = _cellSelectionBackColor;
            ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.White;
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.ColumnHeadersDefaultCellStyle = ColumnHeadersDefaultCellStyle;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Cursor = Cursors.Default;
            var DefaultCellStyle = new DataGridViewCellStyle();
            // DefaultCellStyle
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DefaultCellStyle.BackColor = SystemColors.Window;
            DefaultCellStyle.Font = new Font("SimSun", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            DefaultCellStyle.ForeColor = SystemColors.ControlText;
            DefaultCellStyle.SelectionBackColor = _cellSelectionBackColor;
            DefaultCellStyle.SelectionForeColor = Color.White;
            DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.DefaultCellStyle = DefaultCellStyle;
            this.ImeMode = ImeMode.NoControl;
            this.Location = new Point(7, 30);
            var RowHeadersDefaultCellStyle = new DataGridViewCellStyle();
            // RowHeadersDefaultCellStyle
            RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            RowHeadersDefaultCellStyle.BackColor = _columnHeaderCellBackColor;
            RowHeadersDefaultCellStyle.Font = new Font("SimSun", 9.0F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(134)));
            RowHeadersDefaultCellStyle.ForeColor = SystemColors.WindowText;
            RowHeadersDefaultCellStyle.SelectionBackColor = _cellSelectionBackColor;
            RowHeadersDefaultCellStyle.SelectionForeColor = Color.White;
            RowHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.RowHeadersDefaultCellStyle = RowHeadersDefaultCellStyle;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            RowTemplate.Height = 20;
            ScrollBars = ScrollBars.None;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ShowCellErrors = false;
            ShowCellToolTips = false;
            ShowEditingIcon = false;
            ShowRowErrors = false;
            this.Size = new Size(525, 186);
            this.TabIndex = 1;
        }

        /// <summary>
        /// 绘制空白部分
        /// </summary>
        /// <param name="e"></param>
        private void PaintBlank(PaintEventArgs e)
        {
            try
            {
                var columnHeadersHeight = ColumnHeadersHeight;
                var rowsHeight = Rows.GetRowsHeight(DataGridViewElementStates.Visible);
                var rowHeight = RowTemplate.Height;
                var controlHeight = this.Height;
                var lastDataRow = Rows.GetLastRow(DataGridViewElementStates.Visible);
                var columnCount = Columns.Count;
                var y = columnHeadersHeight + rowsHeight;
                var x = 1;
                //如果行高度小于控件高度或者行数小于行数计算值，绘制空白行区域
                if (hasBlankRows)
                {
                    //(控件高度-列头高度)/行高 = 表格中所有行数(时间格式被截断)
                    var rows = (controlHeight - columnHeadersHeight)/rowHeight;

                    if (rows == Rows.Count)
                    {
                        return;
                    }

                    // 初始值不固定，考虑边缘情况
                    if (gridLinePen == null)
                        gridLinePen = new Pen(this.GridColor);
                    if (rowBrush == null)
                        rowBrush = new SolidBrush(EvenRowColor);

                    // 边框所属坐标改变，考虑边缘情况
                    if (BorderStyle == BorderStyle.None)
                    {
                        x--;
                        y--;
                    }
                    else if (BorderStyle == BorderStyle.Fixed3D)
                    {
                        x++;
                        y++;
                    }


                    // 每行空白（区域为表格Top-表格Bottom,弥补表格宽度和显示范围的差异[多出的部分r.GetRowsHeight+i*rowHeight]）
                    for (int i = lastDataRow + 1; i < rows; i++)
                    {
                        rowBrush.Color = i%2 == 0 ? EvenRowColor : UnevenRowColor;
                        var realHeight = rowHeight;
                        // 最后一行考虑高度（若控件高度小于测试值则取控件值，反之去测试值）
                        if (i == rows - 1)
                        {
                            realHeight = realHeight < controlHeight - columnHeadersHeight - i*rowHeight
                                ? realHeight
                                : controlHeight - columnHeadersHeight - i*rowHeight;
                        }
                        var rect = new Rectangle(1, y + 1, this.Width - 1, realHeight);
                        e.Graphics.FillRectangle(rowBrush, rect);
                        y += realHeight;

                        // 绘制横向分割线 
                        e.Graphics.DrawLine(gridLinePen, 1, y, this.Width - 1, y);
                    }

                    // 如果具有行表头
                    if (RowHeadersVisible)
                    {
                        x += RowHeadersWidth;
                        e.Graphics.DrawLine(gridLinePen, x, columnHeadersHeight + rowsHeight, x, controlHeight);
                    }

                    if (BorderStyle == BorderStyle.FixedSingle)
                    {
                        e.Graphics.DrawLine(gridLinePen, x, columnHeadersHeight + rowsHeight, x, y);
                        //绘制右边竖线
                        e.Graphics.DrawLine(gridLinePen, this.Width - 1, columnHeadersHeight + rowsHeight, this.Width - 1, y);
                    }

                    // 每两列之间绘制纵向分割线
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (Columns[i].Visible)
                        {
                            x += Columns[i].Width;
                            e.Graphics.DrawLine(gridLinePen, x, columnHeadersHeight + rowsHeight, x, y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("重绘表格空白部分出错：", ex, true);
            }
        }

        #region Grid Event

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int columnHeadersHeight = ColumnHeadersHeight;
            int rowsHeight = Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            int controlHeight = Height;

            //记录是否进行过补齐操作
            if (columnHeadersHeight + rowsHeight < controlHeight)
            {
                //绘制空白部分
                Refresh();
                hasBlankRows = true;
            }
        }

        /// <summary>
        /// override datacontrol's DataBind method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);

            #region 给每行背景色赋值

            if (Rows.Count > 0)
            {
                for (int i = 0; i < Rows.Count; ++i)
                {
                    var color = _unevenRowColor;
                    if (i%2 == 0)
                        color = EvenRowColor;
                    Rows[i].DefaultCellStyle.BackColor = color;
                }
            }

            #endregion

            ReloadDataGridView();
        }

        private void ReloadDataGridView()
        {
            if (Rows.Count == 0)
            {
                HeaderCheckBox.Image = imgUnChecked;
                return;
            }
            foreach (DataGridViewRow r in Rows)
                ChangeChecked(r);

            // 当前选中行设定图片
            if (CurrentRow != null && string.IsNullOrEmpty(this.CreateKey(CurrentRow.DataBoundItem)) && CurrentRow.Selected)
            {
                CurrentRow.Cells["check"].Value = imgNoneDataSelected;
            }
        }

        /// <summary>
        /// 定位图片位置
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        private void ResetLocation(int columnIndex, int rowIndex)
        {
            Rectangle rect = this.GetCellDisplayRectangle(columnIndex, rowIndex, true);
            Point loc = new Point();
            loc.X = rect.Location.X + (this.check.Width - this.HeaderCheckBox.Width) / 2;
            loc.Y = rect.Location.Y + (this.ColumnHeadersHeight - this.HeaderCheckBox.Height) / 2 + 1;
            HeaderCheckBox.Location = loc;
        }

        /// <summary>
        /// add hedaer CheckBox
        /// </summary>
        private void AddHeaderCheckBox(int columnIndex, int rowIndex)
        {
            this.HeaderCheckBox.Size = new Size(16, 16);
            this.Controls.Add(this.HeaderCheckBox);
            ResetLocation(columnIndex, rowIndex);
        }

        #endregion
    }
}
