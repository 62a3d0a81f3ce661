namespace ServiceDesktop.MainWorkbench.Views
{
    partial class SPQView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (_presenter != null) _presenter.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlServiceRecord = new ServiceDesktop.Controls.BorderedPanel();
            this.btnRefreshServiceRecord = new ServiceDesktop.Controls.HoverButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlServiceRecordLogin = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.btnLogin = new ServiceDesktop.Controls.CommandLabel();
            this.pnlServiceRecordLink = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSubmitQuestionsHandled = new System.Windows.Forms.Panel();
            this.picSubmitQuestionsIndicator = new System.Windows.Forms.PictureBox();
            this.btnSubmitQuestionsHandled = new ServiceDesktop.Controls.CommandLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnCustomServiceHandled = new ServiceDesktop.Controls.CommandLabel();
            this.lblCustomServiceHandled = new System.Windows.Forms.Label();
            this.lblSubmitQuestionsHandled = new System.Windows.Forms.Label();
            this.lbl400Handled = new System.Windows.Forms.Label();
            this.btn400Handled = new ServiceDesktop.Controls.CommandLabel();
            this.btnSubmitQuestionsUnhandled = new ServiceDesktop.Controls.CommandLabel();
            this.lblSubmitQuestionsUnhandled = new System.Windows.Forms.Label();
            this.btnMyServiceRecord = new ServiceDesktop.Controls.CommandLabel();
            this.pnlQuestionsForMe = new ServiceDesktop.Controls.BorderedPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlQuestionsForMeLogin = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.btnAdminLogin = new ServiceDesktop.Controls.CommandLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.pnlQuestionsForMeLink = new System.Windows.Forms.Panel();
            this.picQuestionsForMeIndicator = new System.Windows.Forms.PictureBox();
            this.lblQuestionsForMeUnhandled = new System.Windows.Forms.Label();
            this.btnQuestionsForMeUnhandled = new ServiceDesktop.Controls.CommandLabel();
            this.btnQuestionsForMe = new ServiceDesktop.Controls.CommandLabel();
            this.pnlServiceRecord.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlServiceRecordLogin.SuspendLayout();
            this.pnlServiceRecordLink.SuspendLayout();
            this.pnlSubmitQuestionsHandled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSubmitQuestionsIndicator)).BeginInit();
            this.pnlQuestionsForMe.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlQuestionsForMeLogin.SuspendLayout();
            this.pnlQuestionsForMeLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQuestionsForMeIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlServiceRecord
            // 
            this.pnlServiceRecord.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlServiceRecord.BorderColor = System.Drawing.Color.FromArgb(218, 218, 218);
            this.pnlServiceRecord.BorderThickness = new System.Windows.Forms.Padding(1, 0, 0, 1);
            this.pnlServiceRecord.Controls.Add(this.btnRefreshServiceRecord);
            this.pnlServiceRecord.Controls.Add(this.panel1);
            this.pnlServiceRecord.Controls.Add(this.btnMyServiceRecord);
            this.pnlServiceRecord.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlServiceRecord.Location = new System.Drawing.Point(0, 0);
            this.pnlServiceRecord.Name = "pnlServiceRecord";
            this.pnlServiceRecord.Padding = new System.Windows.Forms.Padding(13, 0, 0, 1);
            this.pnlServiceRecord.Size = new System.Drawing.Size(250, 120);
            this.pnlServiceRecord.TabIndex = 3;
            // 
            // btnRefreshServiceRecord
            // 
            this.btnRefreshServiceRecord.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshServiceRecord.Command = null;
            this.btnRefreshServiceRecord.CommandParameter = null;
            this.btnRefreshServiceRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshServiceRecord.ImgGroup = ServiceDesktop.MainWorkbench.Properties.Resources.icon_Refresh;
            this.btnRefreshServiceRecord.Location = new System.Drawing.Point(217, 10);
            this.btnRefreshServiceRecord.Name = "btnRefreshServiceRecord";
            this.btnRefreshServiceRecord.Size = new System.Drawing.Size(16, 16);
            this.btnRefreshServiceRecord.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlServiceRecordLogin);
            this.panel1.Controls.Add(this.pnlServiceRecordLink);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(13, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 91);
            this.panel1.TabIndex = 2;
            // 
            // pnlServiceRecordLogin
            // 
            this.pnlServiceRecordLogin.Controls.Add(this.label10);
            this.pnlServiceRecordLogin.Controls.Add(this.btnLogin);
            this.pnlServiceRecordLogin.Location = new System.Drawing.Point(-2, 68);
            this.pnlServiceRecordLogin.Name = "pnlServiceRecordLogin";
            this.pnlServiceRecordLogin.Size = new System.Drawing.Size(240, 27);
            this.pnlServiceRecordLogin.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(30, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(173, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "后可查看您所提问题的处理情况";
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = true;
            this.btnLogin.Command = null;
            this.btnLogin.CommandParameter = null;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnLogin.Location = new System.Drawing.Point(2, 0);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnLogin.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnLogin.Size = new System.Drawing.Size(29, 12);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.TabStop = true;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pnlServiceRecordLink
            // 
            this.pnlServiceRecordLink.ColumnCount = 5;
            this.pnlServiceRecordLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.90196F));
            this.pnlServiceRecordLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.09804F));
            this.pnlServiceRecordLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.pnlServiceRecordLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.pnlServiceRecordLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.pnlServiceRecordLink.Controls.Add(this.pnlSubmitQuestionsHandled, 1, 1);
            this.pnlServiceRecordLink.Controls.Add(this.label5, 0, 0);
            this.pnlServiceRecordLink.Controls.Add(this.label7, 0, 1);
            this.pnlServiceRecordLink.Controls.Add(this.label9, 0, 2);
            this.pnlServiceRecordLink.Controls.Add(this.btnCustomServiceHandled, 1, 0);
            this.pnlServiceRecordLink.Controls.Add(this.lblCustomServiceHandled, 2, 0);
            this.pnlServiceRecordLink.Controls.Add(this.lblSubmitQuestionsHandled, 2, 1);
            this.pnlServiceRecordLink.Controls.Add(this.lbl400Handled, 2, 2);
            this.pnlServiceRecordLink.Controls.Add(this.btn400Handled, 1, 2);
            this.pnlServiceRecordLink.Controls.Add(this.btnSubmitQuestionsUnhandled, 3, 1);
            this.pnlServiceRecordLink.Controls.Add(this.lblSubmitQuestionsUnhandled, 4, 1);
            this.pnlServiceRecordLink.Location = new System.Drawing.Point(0, 0);
            this.pnlServiceRecordLink.Margin = new System.Windows.Forms.Padding(0);
            this.pnlServiceRecordLink.Name = "pnlServiceRecordLink";
            this.pnlServiceRecordLink.RowCount = 3;
            this.pnlServiceRecordLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlServiceRecordLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlServiceRecordLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlServiceRecordLink.Size = new System.Drawing.Size(240, 68);
            this.pnlServiceRecordLink.TabIndex = 1;
            this.pnlServiceRecordLink.Visible = false;
            // 
            // pnlSubmitQuestionsHandled
            // 
            this.pnlSubmitQuestionsHandled.Controls.Add(this.picSubmitQuestionsIndicator);
            this.pnlSubmitQuestionsHandled.Controls.Add(this.btnSubmitQuestionsHandled);
            this.pnlSubmitQuestionsHandled.Location = new System.Drawing.Point(58, 24);
            this.pnlSubmitQuestionsHandled.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSubmitQuestionsHandled.Name = "pnlSubmitQuestionsHandled";
            this.pnlSubmitQuestionsHandled.Size = new System.Drawing.Size(48, 24);
            this.pnlSubmitQuestionsHandled.TabIndex = 12;
            // 
            // picSubmitQuestionsIndicator
            // 
            this.picSubmitQuestionsIndicator.Image = ServiceDesktop.MainWorkbench.Properties.Resources.icon_indicator_8;
            this.picSubmitQuestionsIndicator.Location = new System.Drawing.Point(35, 0);
            this.picSubmitQuestionsIndicator.Name = "picSubmitQuestionsIndicator";
            this.picSubmitQuestionsIndicator.Size = new System.Drawing.Size(8, 8);
            this.picSubmitQuestionsIndicator.TabIndex = 11;
            this.picSubmitQuestionsIndicator.TabStop = false;
            this.picSubmitQuestionsIndicator.Visible = false;
            // 
            // btnSubmitQuestionsHandled
            // 
            this.btnSubmitQuestionsHandled.AutoSize = true;
            this.btnSubmitQuestionsHandled.Command = null;
            this.btnSubmitQuestionsHandled.CommandParameter = null;
            this.btnSubmitQuestionsHandled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmitQuestionsHandled.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnSubmitQuestionsHandled.Location = new System.Drawing.Point(0, 0);
            this.btnSubmitQuestionsHandled.Margin = new System.Windows.Forms.Padding(0);
            this.btnSubmitQuestionsHandled.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnSubmitQuestionsHandled.Name = "btnSubmitQuestionsHandled";
            this.btnSubmitQuestionsHandled.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnSubmitQuestionsHandled.Size = new System.Drawing.Size(41, 12);
            this.btnSubmitQuestionsHandled.TabIndex = 7;
            this.btnSubmitQuestionsHandled.TabStop = true;
            this.btnSubmitQuestionsHandled.Text = "已处理";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "在线客服";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 24);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "提交问题";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 48);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "400";
            // 
            // btnCustomServiceHandled
            // 
            this.btnCustomServiceHandled.AutoSize = true;
            this.btnCustomServiceHandled.Command = null;
            this.btnCustomServiceHandled.CommandParameter = null;
            this.btnCustomServiceHandled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCustomServiceHandled.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnCustomServiceHandled.Location = new System.Drawing.Point(58, 0);
            this.btnCustomServiceHandled.Margin = new System.Windows.Forms.Padding(0);
            this.btnCustomServiceHandled.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnCustomServiceHandled.Name = "btnCustomServiceHandled";
            this.btnCustomServiceHandled.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnCustomServiceHandled.Size = new System.Drawing.Size(41, 12);
            this.btnCustomServiceHandled.TabIndex = 3;
            this.btnCustomServiceHandled.TabStop = true;
            this.btnCustomServiceHandled.Text = "已处理";
            // 
            // lblCustomServiceHandled
            // 
            this.lblCustomServiceHandled.AutoSize = true;
            this.lblCustomServiceHandled.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblCustomServiceHandled.Location = new System.Drawing.Point(106, 0);
            this.lblCustomServiceHandled.Margin = new System.Windows.Forms.Padding(0);
            this.lblCustomServiceHandled.Name = "lblCustomServiceHandled";
            this.lblCustomServiceHandled.Size = new System.Drawing.Size(35, 12);
            this.lblCustomServiceHandled.TabIndex = 4;
            this.lblCustomServiceHandled.Text = "(99+)";
            // 
            // lblSubmitQuestionsHandled
            // 
            this.lblSubmitQuestionsHandled.AutoSize = true;
            this.lblSubmitQuestionsHandled.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblSubmitQuestionsHandled.Location = new System.Drawing.Point(106, 24);
            this.lblSubmitQuestionsHandled.Margin = new System.Windows.Forms.Padding(0);
            this.lblSubmitQuestionsHandled.Name = "lblSubmitQuestionsHandled";
            this.lblSubmitQuestionsHandled.Size = new System.Drawing.Size(35, 12);
            this.lblSubmitQuestionsHandled.TabIndex = 5;
            this.lblSubmitQuestionsHandled.Text = "(99+)";
            // 
            // lbl400Handled
            // 
            this.lbl400Handled.AutoSize = true;
            this.lbl400Handled.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbl400Handled.Location = new System.Drawing.Point(106, 48);
            this.lbl400Handled.Margin = new System.Windows.Forms.Padding(0);
            this.lbl400Handled.Name = "lbl400Handled";
            this.lbl400Handled.Size = new System.Drawing.Size(35, 12);
            this.lbl400Handled.TabIndex = 6;
            this.lbl400Handled.Text = "(99+)";
            // 
            // btn400Handled
            // 
            this.btn400Handled.AutoSize = true;
            this.btn400Handled.Command = null;
            this.btn400Handled.CommandParameter = null;
            this.btn400Handled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn400Handled.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btn400Handled.Location = new System.Drawing.Point(58, 48);
            this.btn400Handled.Margin = new System.Windows.Forms.Padding(0);
            this.btn400Handled.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btn400Handled.Name = "btn400Handled";
            this.btn400Handled.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btn400Handled.Size = new System.Drawing.Size(41, 12);
            this.btn400Handled.TabIndex = 8;
            this.btn400Handled.TabStop = true;
            this.btn400Handled.Text = "已处理";
            // 
            // btnSubmitQuestionsUnhandled
            // 
            this.btnSubmitQuestionsUnhandled.AutoSize = true;
            this.btnSubmitQuestionsUnhandled.Command = null;
            this.btnSubmitQuestionsUnhandled.CommandParameter = null;
            this.btnSubmitQuestionsUnhandled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmitQuestionsUnhandled.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnSubmitQuestionsUnhandled.Location = new System.Drawing.Point(145, 24);
            this.btnSubmitQuestionsUnhandled.Margin = new System.Windows.Forms.Padding(0);
            this.btnSubmitQuestionsUnhandled.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnSubmitQuestionsUnhandled.Name = "btnSubmitQuestionsUnhandled";
            this.btnSubmitQuestionsUnhandled.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnSubmitQuestionsUnhandled.Size = new System.Drawing.Size(41, 12);
            this.btnSubmitQuestionsUnhandled.TabIndex = 9;
            this.btnSubmitQuestionsUnhandled.TabStop = true;
            this.btnSubmitQuestionsUnhandled.Text = "未处理";
            // 
            // lblSubmitQuestionsUnhandled
            // 
            this.lblSubmitQuestionsUnhandled.AutoSize = true;
            this.lblSubmitQuestionsUnhandled.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblSubmitQuestionsUnhandled.Location = new System.Drawing.Point(190, 24);
            this.lblSubmitQuestionsUnhandled.Margin = new System.Windows.Forms.Padding(0);
            this.lblSubmitQuestionsUnhandled.Name = "lblSubmitQuestionsUnhandled";
            this.lblSubmitQuestionsUnhandled.Size = new System.Drawing.Size(35, 12);
            this.lblSubmitQuestionsUnhandled.TabIndex = 10;
            this.lblSubmitQuestionsUnhandled.Text = "(99+)";
            // 
            // btnMyServiceRecord
            // 
            this.btnMyServiceRecord.AutoSize = true;
            this.btnMyServiceRecord.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.btnMyServiceRecord.Command = null;
            this.btnMyServiceRecord.CommandParameter = null;
            this.btnMyServiceRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMyServiceRecord.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnMyServiceRecord.ForeColor = System.Drawing.Color.FromArgb(51, 128, 13);
            this.btnMyServiceRecord.Location = new System.Drawing.Point(13, 12);
            this.btnMyServiceRecord.Margin = new System.Windows.Forms.Padding(5);
            this.btnMyServiceRecord.MouseOverColor = System.Drawing.Color.FromArgb(80, 178, 42);
            this.btnMyServiceRecord.Name = "btnMyServiceRecord";
            this.btnMyServiceRecord.NormalColor = System.Drawing.Color.FromArgb(51, 128, 13);
            this.btnMyServiceRecord.Size = new System.Drawing.Size(80, 17);
            this.btnMyServiceRecord.TabIndex = 0;
            this.btnMyServiceRecord.Text = "我的服务记录";
            // 
            // pnlQuestionsForMe
            // 
            this.pnlQuestionsForMe.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlQuestionsForMe.BorderColor = System.Drawing.Color.FromArgb(218, 218, 218);
            this.pnlQuestionsForMe.BorderThickness = new System.Windows.Forms.Padding(1, 0, 0, 1);
            this.pnlQuestionsForMe.Controls.Add(this.panel3);
            this.pnlQuestionsForMe.Controls.Add(this.btnQuestionsForMe);
            this.pnlQuestionsForMe.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuestionsForMe.Location = new System.Drawing.Point(0, 120);
            this.pnlQuestionsForMe.Name = "pnlQuestionsForMe";
            this.pnlQuestionsForMe.Padding = new System.Windows.Forms.Padding(4, 0, 0, 1);
            this.pnlQuestionsForMe.Size = new System.Drawing.Size(250, 70);
            this.pnlQuestionsForMe.TabIndex = 6;
            this.pnlQuestionsForMe.VisibleChanged += new System.EventHandler(this.pnlQuestionsForMe_VisibleChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pnlQuestionsForMeLogin);
            this.panel3.Controls.Add(this.pnlQuestionsForMeLink);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(4, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(246, 43);
            this.panel3.TabIndex = 1;
            // 
            // pnlQuestionsForMeLogin
            // 
            this.pnlQuestionsForMeLogin.Controls.Add(this.label13);
            this.pnlQuestionsForMeLogin.Controls.Add(this.btnAdminLogin);
            this.pnlQuestionsForMeLogin.Controls.Add(this.label12);
            this.pnlQuestionsForMeLogin.Location = new System.Drawing.Point(0, 19);
            this.pnlQuestionsForMeLogin.Name = "pnlQuestionsForMeLogin";
            this.pnlQuestionsForMeLogin.Size = new System.Drawing.Size(249, 24);
            this.pnlQuestionsForMeLogin.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(74, 0);
            this.label13.Margin = new System.Windows.Forms.Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "后可查看待处理问题";
            // 
            // btnAdminLogin
            // 
            this.btnAdminLogin.AutoSize = true;
            this.btnAdminLogin.Command = null;
            this.btnAdminLogin.CommandParameter = null;
            this.btnAdminLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdminLogin.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnAdminLogin.Location = new System.Drawing.Point(48, 0);
            this.btnAdminLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdminLogin.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnAdminLogin.Name = "btnAdminLogin";
            this.btnAdminLogin.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnAdminLogin.Size = new System.Drawing.Size(29, 12);
            this.btnAdminLogin.TabIndex = 1;
            this.btnAdminLogin.TabStop = true;
            this.btnAdminLogin.Text = "登录";
            this.btnAdminLogin.Click += new System.EventHandler(this.btnAdminLogin_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "管理员";
            // 
            // pnlQuestionsForMeLink
            // 
            this.pnlQuestionsForMeLink.Controls.Add(this.picQuestionsForMeIndicator);
            this.pnlQuestionsForMeLink.Controls.Add(this.lblQuestionsForMeUnhandled);
            this.pnlQuestionsForMeLink.Controls.Add(this.btnQuestionsForMeUnhandled);
            this.pnlQuestionsForMeLink.Location = new System.Drawing.Point(0, 0);
            this.pnlQuestionsForMeLink.Margin = new System.Windows.Forms.Padding(0);
            this.pnlQuestionsForMeLink.Name = "pnlQuestionsForMeLink";
            this.pnlQuestionsForMeLink.Size = new System.Drawing.Size(249, 19);
            this.pnlQuestionsForMeLink.TabIndex = 0;
            this.pnlQuestionsForMeLink.Visible = false;
            // 
            // picQuestionsForMeIndicator
            // 
            this.picQuestionsForMeIndicator.Image = ServiceDesktop.MainWorkbench.Properties.Resources.icon_indicator_8;
            this.picQuestionsForMeIndicator.Location = new System.Drawing.Point(45, 0);
            this.picQuestionsForMeIndicator.Name = "picQuestionsForMeIndicator";
            this.picQuestionsForMeIndicator.Size = new System.Drawing.Size(8, 8);
            this.picQuestionsForMeIndicator.TabIndex = 14;
            this.picQuestionsForMeIndicator.TabStop = false;
            this.picQuestionsForMeIndicator.Visible = false;
            // 
            // lblQuestionsForMeUnhandled
            // 
            this.lblQuestionsForMeUnhandled.AutoSize = true;
            this.lblQuestionsForMeUnhandled.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblQuestionsForMeUnhandled.Location = new System.Drawing.Point(59, 0);
            this.lblQuestionsForMeUnhandled.Name = "lblQuestionsForMeUnhandled";
            this.lblQuestionsForMeUnhandled.Size = new System.Drawing.Size(17, 12);
            this.lblQuestionsForMeUnhandled.TabIndex = 1;
            this.lblQuestionsForMeUnhandled.Text = "()";
            // 
            // btnQuestionsForMeUnhandled
            // 
            this.btnQuestionsForMeUnhandled.AutoSize = true;
            this.btnQuestionsForMeUnhandled.Command = null;
            this.btnQuestionsForMeUnhandled.CommandParameter = null;
            this.btnQuestionsForMeUnhandled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuestionsForMeUnhandled.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnQuestionsForMeUnhandled.Location = new System.Drawing.Point(9, 0);
            this.btnQuestionsForMeUnhandled.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuestionsForMeUnhandled.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnQuestionsForMeUnhandled.Name = "btnQuestionsForMeUnhandled";
            this.btnQuestionsForMeUnhandled.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnQuestionsForMeUnhandled.Size = new System.Drawing.Size(41, 12);
            this.btnQuestionsForMeUnhandled.TabIndex = 0;
            this.btnQuestionsForMeUnhandled.TabStop = true;
            this.btnQuestionsForMeUnhandled.Text = "待处理";
            // 
            // btnQuestionsForMe
            // 
            this.btnQuestionsForMe.AutoSize = true;
            this.btnQuestionsForMe.Command = null;
            this.btnQuestionsForMe.CommandParameter = null;
            this.btnQuestionsForMe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuestionsForMe.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnQuestionsForMe.ForeColor = System.Drawing.Color.FromArgb(51, 128, 13);
            this.btnQuestionsForMe.Location = new System.Drawing.Point(13, 12);
            this.btnQuestionsForMe.MouseOverColor = System.Drawing.Color.FromArgb(80, 178, 42);
            this.btnQuestionsForMe.Name = "btnQuestionsForMe";
            this.btnQuestionsForMe.NormalColor = System.Drawing.Color.FromArgb(51, 128, 13);
            this.btnQuestionsForMe.Size = new System.Drawing.Size(92, 17);
            this.btnQuestionsForMe.TabIndex = 0;
            this.btnQuestionsForMe.Text = "提交给我的问题";
            // 
            // SPQView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlQuestionsForMe);
            this.Controls.Add(this.pnlServiceRecord);
            this.Name = "SPQView";
            this.Size = new System.Drawing.Size(250, 283);
            this.pnlServiceRecord.ResumeLayout(false);
            this.pnlServiceRecord.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlServiceRecordLogin.ResumeLayout(false);
            this.pnlServiceRecordLogin.PerformLayout();
            this.pnlServiceRecordLink.ResumeLayout(false);
            this.pnlServiceRecordLink.PerformLayout();
            this.pnlSubmitQuestionsHandled.ResumeLayout(false);
            this.pnlSubmitQuestionsHandled.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSubmitQuestionsIndicator)).EndInit();
            this.pnlQuestionsForMe.ResumeLayout(false);
            this.pnlQuestionsForMe.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlQuestionsForMeLogin.ResumeLayout(false);
            this.pnlQuestionsForMeLogin.PerformLayout();
            this.pnlQuestionsForMeLink.ResumeLayout(false);
            this.pnlQuestionsForMeLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQuestionsForMeIndicator)).EndInit();
            this.ResumeLayout(false);
        }

        private ServiceDesktop.Controls.BorderedPanel pnlServiceRecord;
        private ServiceDesktop.Controls.HoverButton btnRefreshServiceRecord;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlServiceRecordLogin;
        private System.Windows.Forms.Label label10;
        private ServiceDesktop.Controls.CommandLabel btnLogin;
        private System.Windows.Forms.TableLayoutPanel pnlServiceRecordLink;
        private System.Windows.Forms.Panel pnlSubmitQuestionsHandled;
        private System.Windows.Forms.PictureBox picSubmitQuestionsIndicator;
        private ServiceDesktop.Controls.CommandLabel btnSubmitQuestionsHandled;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private ServiceDesktop.Controls.CommandLabel btnCustomServiceHandled;
        private System.Windows.Forms.Label lblCustomServiceHandled;
        private System.Windows.Forms.Label lblSubmitQuestionsHandled;
        private System.Windows.Forms.Label lbl400Handled;
        private ServiceDesktop.Controls.CommandLabel btn400Handled;
        private ServiceDesktop.Controls.CommandLabel btnSubmitQuestionsUnhandled;
        private System.Windows.Forms.Label lblSubmitQuestionsUnhandled;
        private ServiceDesktop.Controls.CommandLabel btnMyServiceRecord;
        private ServiceDesktop.Controls.BorderedPanel pnlQuestionsForMe;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlQuestionsForMeLogin;
        private System.Windows.Forms.Label label13;
        private ServiceDesktop.Controls.CommandLabel btnAdminLogin;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel pnlQuestionsForMeLink;
        private System.Windows.Forms.PictureBox picQuestionsForMeIndicator;
        private System.Windows.Forms.Label lblQuestionsForMeUnhandled;
        private ServiceDesktop.Controls.CommandLabel btnQuestionsForMeUnhandled;
        private ServiceDesktop.Controls.CommandLabel btnQuestionsForMe;
    }
}
