/*
 * Wraps the WinForms DataGridView in a fixed look: full-row selection, explicit columns, SimSun
 * fonts, a blue-tinted palette and alternating row colors. The constructor applies the style once
 * through SetGridStyle. Because the native border is turned off, it also hooks Paint to draw a
 * one-pixel border in BorderColor. OnDataBindingComplete recolors rows each time a bind finishes.
 * The color properties are plain fields read only at those points, so when they are set decides
 * what is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class UTUGrid : DataGridView
    {
        public UTUGrid():base()
        {
            //默认单行选模式
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Columns must be added in code or the designer; binding a data source alone shows no
            // columns.
            this.AutoGenerateColumns = false;
            // The native border is removed so the outline drawn in UTUDataGrid_Paint is the only
            // one.
            this.BorderStyle = BorderStyle.None;
            this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            SetGridStyle();
            // Grid lines share the outer outline's color; the BorderColor setter keeps both in
            // step after construction.
            this.GridColor = _borderColor;
            this.Paint +=new PaintEventHandler(UTUDataGrid_Paint);
        }

        /// <summary>
        /// Drives both the outline drawn on Paint and GridColor.
        /// </summary>
        private Color _borderColor = Color.FromArgb(154, 190, 229);
        public Color BorderColor{
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                this.GridColor = value;
            }
        }

        //设置Grid边框的颜色
        private void UTUDataGrid_Paint(object sender, PaintEventArgs e)
        {
            // Draws a solid one-pixel line on all four edges of the client area on each Paint
            // event, so the outline follows resizes without extra code.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Background for odd-indexed rows (1, 3, 5…) in OnDataBindingComplete; row index 0 counts
        /// as even.
        /// </summary>
        private Color _unevenRowColor = Color.White;
        public Color UnevenRowColor
        {
            get { return _unevenRowColor; }
            set { _unevenRowColor = value; }
        }

        //偶数行的颜色
        private Color _evenRowColor = Color.FromArgb(238, 243, 251);
        public Color EvenRowColor
        {
            get { return _evenRowColor; }
            set { _evenRowColor = value; }
        }

        private Color _headerColor = Color.LightSkyBlue;
        //表格标题颜色
        public Color HeaderColor
        {
            get { return _headerColor; }
            set { _headerColor = value; }
        }

        public bool ShowGridBorder { get; set; }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
        }

        private Color _columnHeaderCellBackColor = Color.FromArgb(208, 230, 254);
        //列表头背景颜色
        public Color ColumnHeaderCellBackColor
        {
            get { return _columnHeaderCellBackColor; }
            set { _columnHeaderCellBackColor = value; }
        }

        private Color _cellSelectionBackColor = Color.FromArgb(83, 142, 231);
        //单元格选中背景颜色
        public Color CellSelectionBackColor
        {
            get { return _cellSelectionBackColor; }
            set { _cellSelectionBackColor = value; }
        }

        /// <summary>
        /// Called only from the constructor. The header and selection colors are copied into new
        /// DataGridViewCellStyle objects here, so setting ColumnHeaderCellBackColor or
        /// CellSelectionBackColor later changes the field but not the styles already assigned.
        /// </summary>
        private void SetGridStyle()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            // Fill mode makes the columns share the full width instead of needing horizontal
            // scrolling, which matches ScrollBars.None below.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.BackgroundColor = Color.White;

            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = _columnHeaderCellBackColor;
            // SimSun 10pt for column headers; the last argument is the GDI character set passed to
            // the Font constructor.
            dataGridViewCellStyle1.Font = new Font("SimSun", 10, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            // A column header cell whose value is null shows this text instead of being blank.
            dataGridViewCellStyle1.NullValue = "无";
            dataGridViewCellStyle1.Padding = new Padding(5);
            dataGridViewCellStyle1.SelectionBackColor = _cellSelectionBackColor;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Cursor = Cursors.Default;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("SimSun", 9, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = _cellSelectionBackColor;
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.DefaultCellStyle = dataGridViewCellStyle2;
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            // Location, Size and TabIndex are only starting values; a designer or parent that sets
            // them after construction overrides them.
            this.Location = new System.Drawing.Point(7, 30);
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = _columnHeaderCellBackColor;
            dataGridViewCellStyle3.Font = new Font("SimSun", 9, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = _cellSelectionBackColor;
            dataGridViewCellStyle3.SelectionForeColor = Color.White;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.RowTemplate.Height = 20;
            // No scroll bars are shown, so rows beyond the visible height have no bar to reach
            // them.
            this.ScrollBars = ScrollBars.None;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ShowCellErrors = false;
            this.ShowCellToolTips = false;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;
            this.Size = new System.Drawing.Size(525, 186);
            this.TabIndex = 1;
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (this.Rows.Count > 0)
            {
                // Recolors every row after each bind by index parity. With the defaults, rows 0
                // and 2 get EvenRowColor and row 1 gets UnevenRowColor (white).
                for (int c = 0; c < this.Rows.Count; c++)
                {
                    Color color =_unevenRowColor;
                    if (c % 2 == 0)
                    {
                        color =EvenRowColor;
                    }
                    this.Rows[c].DefaultCellStyle.BackColor = color;
                }
            }
        }
    }
}
