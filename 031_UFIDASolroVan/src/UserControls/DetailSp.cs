/*
 * Shows the details of one patch as label-value rows in a two-column read-only grid, below a
 * bordered name header. A host calls ClearRows, adds pairs with AddRow and sets SpName. Each time
 * the grid becomes visible it is resized to its total row height, so the surrounding flow panel
 * scrolls instead of the grid, whose own scroll bars are turned off. The return button raises the
 * Return event for the host to handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.SolroVan.CommonLib;
using ServiceDesktop.Controls;

namespace UFIDA.SolroVan.UserControls
{
    public class DetailSp : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private SimpleButton btnReturn;
        private Label lblSpDetail;
        private DataGridView gridSpDetail;
        private Panel panel1;
        private Panel pnlName;
        private Label lblName;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private FlowLayoutPanel pnlGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自定义事件

        /// <summary>
        /// Raised when the return button is clicked, with this control as sender and empty
        /// arguments.
        /// </summary>
        public event EventHandler Return;

        #endregion

        #region 设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSpDetail = new System.Windows.Forms.Label();
            this.gridSpDetail = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlName = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.btnReturn = new ServiceDesktop.Controls.SimpleButton();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridSpDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpDetail
            // 
            this.lblSpDetail.AutoSize = true;
            this.lblSpDetail.Location = new System.Drawing.Point(314, 13);
            this.lblSpDetail.Name = "lblSpDetail";
            this.lblSpDetail.Size = new System.Drawing.Size(77, 12);
            this.lblSpDetail.TabIndex = 1;
            this.lblSpDetail.Text = "补丁详细信息";
            // 
            // gridSpDetail
            // 
            this.gridSpDetail.AllowUserToAddRows = false;
            this.gridSpDetail.AllowUserToDeleteRows = false;
            this.gridSpDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridSpDetail.BackgroundColor = System.Drawing.Color.White;
            this.gridSpDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSpDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSpDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridSpDetail.ColumnHeadersVisible = false;
            this.gridSpDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSpDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridSpDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.gridSpDetail.Location = new System.Drawing.Point(0, 0);
            this.gridSpDetail.Margin = new System.Windows.Forms.Padding(0);
            this.gridSpDetail.Name = "gridSpDetail";
            this.gridSpDetail.ReadOnly = true;
            this.gridSpDetail.RowHeadersVisible = false;
            this.gridSpDetail.RowTemplate.Height = 30;
            this.gridSpDetail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridSpDetail.Size = new System.Drawing.Size(686, 432);
            this.gridSpDetail.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pnlGrid);
            this.panel1.Controls.Add(this.pnlName);
            this.panel1.Location = new System.Drawing.Point(10, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 461);
            this.panel1.TabIndex = 3;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AutoScroll = true;
            this.pnlGrid.Controls.Add(this.gridSpDetail);
            this.pnlGrid.Location = new System.Drawing.Point(0, 29);
            this.pnlGrid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(686, 432);
            this.pnlGrid.TabIndex = 4;
            // 
            // pnlName
            // 
            this.pnlName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlName.Controls.Add(this.lblName);
            this.pnlName.Location = new System.Drawing.Point(0, 0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(686, 30);
            this.pnlName.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(686, 30);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnReturn.Location = new System.Drawing.Point(10, 7);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(72, 23);
            this.btnReturn.TabIndex = 0;
            this.btnReturn.Texts = "< 返回";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 90;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // DetailSp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblSpDetail);
            this.Controls.Add(this.btnReturn);
            this.Name = "DetailSp";
            this.Size = new System.Drawing.Size(708, 502);
            ((System.ComponentModel.ISupportInitialize)(this.gridSpDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public string SpName 
        { 
            get { return lblName.Text; } 
            set { lblName.Text = value; }
        }



        public DetailSp()
        {
            InitializeComponent();

            lblName.Parent = pnlName;
            gridSpDetail.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            pnlName.Paint += new PaintEventHandler(pnlName_Paint);
            // Rows sized by AllCells can grow for wrapped text but never shrink below 30 pixels.
            gridSpDetail.RowTemplate.MinimumHeight = 30;
            gridSpDetail.VisibleChanged += new EventHandler(gridSpDetail_VisibleChanged);
        }

        void gridSpDetail_VisibleChanged(object sender, EventArgs e)
        {
            if (!gridSpDetail.Visible) return;
            // Starts at 2 for the grid's border, so three rows of 30 give 2 + 90 = 92. Adding rows
            // while the grid is already visible does not raise this event, so the size is only
            // recalculated on a visibility change.
            int height = 2;
            foreach (DataGridViewRow r in gridSpDetail.Rows)
            {
                height += r.Height;
            }
            gridSpDetail.Height = height;

            // When the panel shows a vertical scroll bar, the grid is narrowed by 16 pixels so
            // that its right edge is not hidden behind the bar.
            if (pnlGrid.VerticalScroll.Visible)
                gridSpDetail.Width = pnlGrid.Width - 16;
            else
                gridSpDetail.Width = pnlGrid.Width;
        }

        public void ClearRows()
        {
            gridSpDetail.Rows.Clear();
        }

        public void AddRow(string title, string content)
        {
            // title goes into the right-aligned left column and content into the right column,
            // which fills the remaining width.
            gridSpDetail.Rows.Add(new object[] { title, content });
        }

        void pnlName_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlName.ClientRectangle,
                System.Drawing.ColorTranslator.FromHtml("#D5D5D5"), ButtonBorderStyle.Solid);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot lead to invoking null.
            EventHandler handler = Return;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
