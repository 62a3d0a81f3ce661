namespace ServiceDesktop.AccountManagement
{
    partial class UURegisterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label01 = new System.Windows.Forms.Label();
            this.label06 = new System.Windows.Forms.Label();
            this.label02 = new System.Windows.Forms.Label();
            this.txtPassword = new ServiceDesktop.Controls.BasicTextBox();
            this.txtEmail = new ServiceDesktop.Controls.AutoCompleteEmail();
            this.txtMobile = new ServiceDesktop.Controls.BasicTextBox();
            this.label04 = new System.Windows.Forms.Label();
            this.txtNickName = new ServiceDesktop.Controls.BasicTextBox();
            this.txtUserName_lbl = new System.Windows.Forms.Label();
            this.txtPassword_lbl = new System.Windows.Forms.Label();
            this.txtNickName_lbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPwdCon_lbl = new System.Windows.Forms.Label();
            this.txtPwdCon = new ServiceDesktop.Controls.BasicTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMobile_lbl = new System.Windows.Forms.Label();
            this.chkAgree = new ServiceDesktop.Controls.BasicCheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.picUserName = new System.Windows.Forms.PictureBox();
            this.picPwd = new System.Windows.Forms.PictureBox();
            this.picMobile = new System.Windows.Forms.PictureBox();
            this.picPwdCon = new System.Windows.Forms.PictureBox();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.picEmail = new System.Windows.Forms.PictureBox();
            this.btnPrevious = new ServiceDesktop.Controls.SimpleButton();
            this.btnAgree = new ServiceDesktop.Controls.SimpleButton();
            this.txtEmail_lbl = new System.Windows.Forms.Label();
            this.label03 = new System.Windows.Forms.Label();
            this.label05 = new System.Windows.Forms.Label();
            this.txtRealName = new ServiceDesktop.Controls.BasicTextBox();
            this.txtRealName_lbl = new System.Windows.Forms.Label();
            this.picRealName = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.rdoEmail = new System.Windows.Forms.RadioButton();
            this.rdoMobile = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.picCompany = new System.Windows.Forms.PictureBox();
            this.txtCompany_lbl = new System.Windows.Forms.Label();
            this.txtCompany = new ServiceDesktop.Controls.BasicTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.picNickName = new System.Windows.Forms.PictureBox();
            this.btnNext = new ServiceDesktop.Controls.SimpleButton();
            this.txtUserName = new ServiceDesktop.Controls.BasicTextBox();
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.lblShowUserName = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlStep3_Mobile = new System.Windows.Forms.Panel();
            this.picTip = new System.Windows.Forms.PictureBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnGetCode = new ServiceDesktop.Controls.SimpleButton();
            this.txtCode = new ServiceDesktop.Controls.BasicTextBox();
            this.btnSubmitCode = new ServiceDesktop.Controls.SimpleButton2();
            this.lblShowMobile = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblReSendCodeTip = new System.Windows.Forms.Label();
            this.pnlStep3_Email = new System.Windows.Forms.Panel();
            this.lblReSendEmailTip = new System.Windows.Forms.Label();
            this.lblSendEmail = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblShowEmail = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOpneEmail = new ServiceDesktop.Controls.SimpleButton2();
            this.label9 = new System.Windows.Forms.Label();
            this.btnLogin = new ServiceDesktop.Controls.SimpleButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.picCurrentStep = new System.Windows.Forms.PictureBox();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picRecommender = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRecommender = new ServiceDesktop.Controls.BasicTextBox();
            this.lblRecommender = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwdCon)).BeginInit();
            this.pnlStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRealName)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNickName)).BeginInit();
            this.pnlStep3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlStep3_Mobile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            this.pnlStep3_Email.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecommender)).BeginInit();
            this.SuspendLayout();
            // 
            // label01
            // 
            this.label01.AutoSize = true;
            this.label01.BackColor = System.Drawing.Color.Transparent;
            this.label01.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label01.Location = new System.Drawing.Point(43, 18);
            this.label01.Name = "label01";
            this.label01.Size = new System.Drawing.Size(63, 17);
            this.label01.TabIndex = 35;
            this.label01.Text = "用 户 名  :";
            // 
            // label06
            // 
            this.label06.AutoSize = true;
            this.label06.BackColor = System.Drawing.Color.Transparent;
            this.label06.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label06.Location = new System.Drawing.Point(43, 18);
            this.label06.Name = "label06";
            this.label06.Size = new System.Drawing.Size(63, 17);
            this.label06.TabIndex = 38;
            this.label06.Text = "手机号码 :";
            // 
            // label02
            // 
            this.label02.AutoSize = true;
            this.label02.BackColor = System.Drawing.Color.Transparent;
            this.label02.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label02.Location = new System.Drawing.Point(43, 58);
            this.label02.Name = "label02";
            this.label02.Size = new System.Drawing.Size(63, 17);
            this.label02.TabIndex = 18;
            this.label02.Text = "密     码  :";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPassword.IsPass = true;
            this.txtPassword.Location = new System.Drawing.Point(107, 55);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ReadOn = false;
            this.txtPassword.Size = new System.Drawing.Size(180, 24);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.Texts = "";
            this.txtPassword.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtPassword.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.Color.White;
            this.txtEmail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtEmail.IsPass = false;
            this.txtEmail.Location = new System.Drawing.Point(107, 55);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEmail.MaxLength = 50;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOn = false;
            this.txtEmail.Size = new System.Drawing.Size(180, 24);
            this.txtEmail.TabIndex = 2;
            this.txtEmail.Texts = "";
            this.txtEmail.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtEmail.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtMobile
            // 
            this.txtMobile.BackColor = System.Drawing.Color.White;
            this.txtMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtMobile.IsPass = false;
            this.txtMobile.Location = new System.Drawing.Point(107, 15);
            this.txtMobile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMobile.MaxLength = 11;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.ReadOn = false;
            this.txtMobile.Size = new System.Drawing.Size(180, 24);
            this.txtMobile.TabIndex = 1;
            this.txtMobile.Texts = "";
            this.txtMobile.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtMobile.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // label04
            // 
            this.label04.AutoSize = true;
            this.label04.BackColor = System.Drawing.Color.Transparent;
            this.label04.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label04.Location = new System.Drawing.Point(43, 218);
            this.label04.Name = "label04";
            this.label04.Size = new System.Drawing.Size(63, 17);
            this.label04.TabIndex = 25;
            this.label04.Text = "昵      称 :";
            // 
            // txtNickName
            // 
            this.txtNickName.BackColor = System.Drawing.Color.White;
            this.txtNickName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtNickName.IsPass = false;
            this.txtNickName.Location = new System.Drawing.Point(107, 215);
            this.txtNickName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNickName.MaxLength = 50;
            this.txtNickName.Name = "txtNickName";
            this.txtNickName.ReadOn = false;
            this.txtNickName.Size = new System.Drawing.Size(180, 24);
            this.txtNickName.TabIndex = 6;
            this.txtNickName.Texts = "";
            this.txtNickName.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtNickName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtUserName_lbl
            // 
            this.txtUserName_lbl.AutoSize = true;
            this.txtUserName_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtUserName_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtUserName_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtUserName_lbl.Location = new System.Drawing.Point(297, 18);
            this.txtUserName_lbl.Name = "txtUserName_lbl";
            this.txtUserName_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtUserName_lbl.TabIndex = 26;
            this.txtUserName_lbl.Tag = "";
            // 
            // txtPassword_lbl
            // 
            this.txtPassword_lbl.AutoSize = true;
            this.txtPassword_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtPassword_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtPassword_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtPassword_lbl.Location = new System.Drawing.Point(297, 58);
            this.txtPassword_lbl.Name = "txtPassword_lbl";
            this.txtPassword_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtPassword_lbl.TabIndex = 27;
            this.txtPassword_lbl.Tag = "";
            // 
            // txtNickName_lbl
            // 
            this.txtNickName_lbl.AutoSize = true;
            this.txtNickName_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtNickName_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtNickName_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtNickName_lbl.Location = new System.Drawing.Point(297, 218);
            this.txtNickName_lbl.Name = "txtNickName_lbl";
            this.txtNickName_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtNickName_lbl.TabIndex = 29;
            this.txtNickName_lbl.Tag = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(35, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(35, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(35, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "*";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(-8, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(35, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "*";
            // 
            // txtPwdCon_lbl
            // 
            this.txtPwdCon_lbl.AutoSize = true;
            this.txtPwdCon_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtPwdCon_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtPwdCon_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtPwdCon_lbl.Location = new System.Drawing.Point(297, 98);
            this.txtPwdCon_lbl.Name = "txtPwdCon_lbl";
            this.txtPwdCon_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtPwdCon_lbl.TabIndex = 40;
            this.txtPwdCon_lbl.Tag = "";
            // 
            // txtPwdCon
            // 
            this.txtPwdCon.BackColor = System.Drawing.Color.White;
            this.txtPwdCon.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtPwdCon.IsPass = true;
            this.txtPwdCon.Location = new System.Drawing.Point(107, 95);
            this.txtPwdCon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPwdCon.MaxLength = 16;
            this.txtPwdCon.Name = "txtPwdCon";
            this.txtPwdCon.ReadOn = false;
            this.txtPwdCon.Size = new System.Drawing.Size(180, 24);
            this.txtPwdCon.TabIndex = 3;
            this.txtPwdCon.Texts = "";
            this.txtPwdCon.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtPwdCon.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(43, 98);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 17);
            this.label10.TabIndex = 39;
            this.label10.Text = "确认密码 :";
            // 
            // txtMobile_lbl
            // 
            this.txtMobile_lbl.AutoSize = true;
            this.txtMobile_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtMobile_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtMobile_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtMobile_lbl.Location = new System.Drawing.Point(297, 18);
            this.txtMobile_lbl.Name = "txtMobile_lbl";
            this.txtMobile_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtMobile_lbl.TabIndex = 45;
            this.txtMobile_lbl.Tag = "";
            // 
            // chkAgree
            // 
            this.chkAgree.AutoSize = true;
            this.chkAgree.BackColor = System.Drawing.Color.Transparent;
            this.chkAgree.Checked = true;
            this.chkAgree.CheckState = ServiceDesktop.Controls.BasicCheckBox.CheckStates.Checked;
            this.chkAgree.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.chkAgree.Location = new System.Drawing.Point(19, 262);
            this.chkAgree.MinimumSize = new System.Drawing.Size(15, 15);
            this.chkAgree.Name = "chkAgree";
            this.chkAgree.Size = new System.Drawing.Size(63, 21);
            this.chkAgree.TabIndex = 12;
            this.chkAgree.Texts = "我接受";
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.FromArgb(91, 178, 20);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(0, 153, 0);
            this.linkLabel1.Location = new System.Drawing.Point(73, 265);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(171, 17);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "iSD用友绿色服务桌面使用协议";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // picUserName
            // 
            this.picUserName.BackColor = System.Drawing.Color.Transparent;
            this.picUserName.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picUserName.Location = new System.Drawing.Point(297, 18);
            this.picUserName.Name = "picUserName";
            this.picUserName.Size = new System.Drawing.Size(16, 16);
            this.picUserName.TabIndex = 48;
            this.picUserName.TabStop = false;
            this.picUserName.Visible = false;
            // 
            // picPwd
            // 
            this.picPwd.BackColor = System.Drawing.Color.Transparent;
            this.picPwd.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picPwd.Location = new System.Drawing.Point(297, 58);
            this.picPwd.Name = "picPwd";
            this.picPwd.Size = new System.Drawing.Size(16, 16);
            this.picPwd.TabIndex = 49;
            this.picPwd.TabStop = false;
            this.picPwd.Visible = false;
            // 
            // picMobile
            // 
            this.picMobile.BackColor = System.Drawing.Color.Transparent;
            this.picMobile.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picMobile.Location = new System.Drawing.Point(297, 18);
            this.picMobile.Name = "picMobile";
            this.picMobile.Size = new System.Drawing.Size(16, 16);
            this.picMobile.TabIndex = 51;
            this.picMobile.TabStop = false;
            this.picMobile.Visible = false;
            // 
            // picPwdCon
            // 
            this.picPwdCon.BackColor = System.Drawing.Color.Transparent;
            this.picPwdCon.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picPwdCon.Location = new System.Drawing.Point(297, 98);
            this.picPwdCon.Name = "picPwdCon";
            this.picPwdCon.Size = new System.Drawing.Size(16, 16);
            this.picPwdCon.TabIndex = 52;
            this.picPwdCon.TabStop = false;
            this.picPwdCon.Visible = false;
            // 
            // pnlStep2
            // 
            this.pnlStep2.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep2.Controls.Add(this.label6);
            this.pnlStep2.Controls.Add(this.picEmail);
            this.pnlStep2.Controls.Add(this.linkLabel1);
            this.pnlStep2.Controls.Add(this.chkAgree);
            this.pnlStep2.Controls.Add(this.txtMobile);
            this.pnlStep2.Controls.Add(this.btnPrevious);
            this.pnlStep2.Controls.Add(this.label06);
            this.pnlStep2.Controls.Add(this.txtMobile_lbl);
            this.pnlStep2.Controls.Add(this.btnAgree);
            this.pnlStep2.Controls.Add(this.txtEmail_lbl);
            this.pnlStep2.Controls.Add(this.label4);
            this.pnlStep2.Controls.Add(this.label03);
            this.pnlStep2.Controls.Add(this.txtEmail);
            this.pnlStep2.Controls.Add(this.label3);
            this.pnlStep2.Controls.Add(this.picMobile);
            this.pnlStep2.Location = new System.Drawing.Point(0, 71);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(498, 298);
            this.pnlStep2.TabIndex = 63;
            this.pnlStep2.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(35, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 68;
            this.label6.Text = "*";
            this.label6.Visible = false;
            // 
            // picEmail
            // 
            this.picEmail.BackColor = System.Drawing.Color.Transparent;
            this.picEmail.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picEmail.Location = new System.Drawing.Point(297, 58);
            this.picEmail.Name = "picEmail";
            this.picEmail.Size = new System.Drawing.Size(16, 16);
            this.picEmail.TabIndex = 67;
            this.picEmail.TabStop = false;
            this.picEmail.Visible = false;
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnPrevious.Location = new System.Drawing.Point(299, 260);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(65, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Texts = "上一步";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnAgree
            // 
            this.btnAgree.BackColor = System.Drawing.Color.Transparent;
            this.btnAgree.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnAgree.Location = new System.Drawing.Point(374, 260);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(104, 23);
            this.btnAgree.TabIndex = 15;
            this.btnAgree.Texts = "同意协议并注册";
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // txtEmail_lbl
            // 
            this.txtEmail_lbl.AutoSize = true;
            this.txtEmail_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtEmail_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtEmail_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtEmail_lbl.Location = new System.Drawing.Point(297, 58);
            this.txtEmail_lbl.Name = "txtEmail_lbl";
            this.txtEmail_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtEmail_lbl.TabIndex = 28;
            this.txtEmail_lbl.Tag = "";
            // 
            // label03
            // 
            this.label03.AutoSize = true;
            this.label03.BackColor = System.Drawing.Color.Transparent;
            this.label03.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label03.Location = new System.Drawing.Point(43, 58);
            this.label03.Name = "label03";
            this.label03.Size = new System.Drawing.Size(63, 17);
            this.label03.TabIndex = 36;
            this.label03.Text = "邮箱账号 :";
            // 
            // label05
            // 
            this.label05.AutoSize = true;
            this.label05.BackColor = System.Drawing.Color.Transparent;
            this.label05.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label05.Location = new System.Drawing.Point(43, 138);
            this.label05.Name = "label05";
            this.label05.Size = new System.Drawing.Size(63, 17);
            this.label05.TabIndex = 56;
            this.label05.Text = "真实姓名 :";
            // 
            // txtRealName
            // 
            this.txtRealName.BackColor = System.Drawing.Color.White;
            this.txtRealName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtRealName.IsPass = false;
            this.txtRealName.Location = new System.Drawing.Point(107, 135);
            this.txtRealName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRealName.MaxLength = 50;
            this.txtRealName.Name = "txtRealName";
            this.txtRealName.ReadOn = false;
            this.txtRealName.Size = new System.Drawing.Size(180, 24);
            this.txtRealName.TabIndex = 4;
            this.txtRealName.Texts = "";
            this.txtRealName.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtRealName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtRealName_lbl
            // 
            this.txtRealName_lbl.AutoSize = true;
            this.txtRealName_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtRealName_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtRealName_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtRealName_lbl.Location = new System.Drawing.Point(297, 138);
            this.txtRealName_lbl.Name = "txtRealName_lbl";
            this.txtRealName_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtRealName_lbl.TabIndex = 57;
            this.txtRealName_lbl.Tag = "";
            // 
            // picRealName
            // 
            this.picRealName.BackColor = System.Drawing.Color.Transparent;
            this.picRealName.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picRealName.Location = new System.Drawing.Point(297, 138);
            this.picRealName.Name = "picRealName";
            this.picRealName.Size = new System.Drawing.Size(16, 16);
            this.picRealName.TabIndex = 58;
            this.picRealName.TabStop = false;
            this.picRealName.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(35, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 59;
            this.label5.Text = "*";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pnlStep1);
            this.panel2.Controls.Add(this.pnlStep2);
            this.panel2.Controls.Add(this.pnlStep3);
            this.panel2.Controls.Add(this.panelTop);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(498, 409);
            this.panel2.TabIndex = 61;
            // 
            // pnlStep1
            // 
            this.pnlStep1.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep1.Controls.Add(this.picRecommender);
            this.pnlStep1.Controls.Add(this.label16);
            this.pnlStep1.Controls.Add(this.txtRecommender);
            this.pnlStep1.Controls.Add(this.lblRecommender);
            this.pnlStep1.Controls.Add(this.rdoEmail);
            this.pnlStep1.Controls.Add(this.rdoMobile);
            this.pnlStep1.Controls.Add(this.label13);
            this.pnlStep1.Controls.Add(this.picCompany);
            this.pnlStep1.Controls.Add(this.txtCompany_lbl);
            this.pnlStep1.Controls.Add(this.txtCompany);
            this.pnlStep1.Controls.Add(this.label12);
            this.pnlStep1.Controls.Add(this.label11);
            this.pnlStep1.Controls.Add(this.picNickName);
            this.pnlStep1.Controls.Add(this.label01);
            this.pnlStep1.Controls.Add(this.btnNext);
            this.pnlStep1.Controls.Add(this.txtUserName);
            this.pnlStep1.Controls.Add(this.label10);
            this.pnlStep1.Controls.Add(this.txtRealName_lbl);
            this.pnlStep1.Controls.Add(this.label04);
            this.pnlStep1.Controls.Add(this.label8);
            this.pnlStep1.Controls.Add(this.txtNickName);
            this.pnlStep1.Controls.Add(this.txtNickName_lbl);
            this.pnlStep1.Controls.Add(this.picRealName);
            this.pnlStep1.Controls.Add(this.label02);
            this.pnlStep1.Controls.Add(this.txtPwdCon_lbl);
            this.pnlStep1.Controls.Add(this.txtPwdCon);
            this.pnlStep1.Controls.Add(this.picUserName);
            this.pnlStep1.Controls.Add(this.txtPassword);
            this.pnlStep1.Controls.Add(this.picPwd);
            this.pnlStep1.Controls.Add(this.label2);
            this.pnlStep1.Controls.Add(this.txtPassword_lbl);
            this.pnlStep1.Controls.Add(this.label1);
            this.pnlStep1.Controls.Add(this.picPwdCon);
            this.pnlStep1.Controls.Add(this.label05);
            this.pnlStep1.Controls.Add(this.label5);
            this.pnlStep1.Controls.Add(this.txtUserName_lbl);
            this.pnlStep1.Controls.Add(this.txtRealName);
            this.pnlStep1.Location = new System.Drawing.Point(0, 71);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(498, 338);
            this.pnlStep1.TabIndex = 62;
            // 
            // rdoEmail
            // 
            this.rdoEmail.AutoSize = true;
            this.rdoEmail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rdoEmail.Location = new System.Drawing.Point(189, 297);
            this.rdoEmail.Name = "rdoEmail";
            this.rdoEmail.Size = new System.Drawing.Size(50, 21);
            this.rdoEmail.TabIndex = 8;
            this.rdoEmail.Text = "邮件";
            this.rdoEmail.UseVisualStyleBackColor = true;
            this.rdoEmail.CheckedChanged += new System.EventHandler(this.rdoEmail_CheckedChanged);
            // 
            // rdoMobile
            // 
            this.rdoMobile.AutoSize = true;
            this.rdoMobile.Checked = true;
            this.rdoMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rdoMobile.Location = new System.Drawing.Point(119, 297);
            this.rdoMobile.Name = "rdoMobile";
            this.rdoMobile.Size = new System.Drawing.Size(50, 21);
            this.rdoMobile.TabIndex = 7;
            this.rdoMobile.TabStop = true;
            this.rdoMobile.Text = "手机";
            this.rdoMobile.UseVisualStyleBackColor = true;
            this.rdoMobile.CheckedChanged += new System.EventHandler(this.rdoMobile_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(43, 298);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 17);
            this.label13.TabIndex = 68;
            this.label13.Text = "验证方式 :";
            // 
            // picCompany
            // 
            this.picCompany.BackColor = System.Drawing.Color.Transparent;
            this.picCompany.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picCompany.Location = new System.Drawing.Point(297, 178);
            this.picCompany.Name = "picCompany";
            this.picCompany.Size = new System.Drawing.Size(16, 16);
            this.picCompany.TabIndex = 67;
            this.picCompany.TabStop = false;
            this.picCompany.Visible = false;
            // 
            // txtCompany_lbl
            // 
            this.txtCompany_lbl.AutoSize = true;
            this.txtCompany_lbl.BackColor = System.Drawing.Color.Transparent;
            this.txtCompany_lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtCompany_lbl.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtCompany_lbl.Location = new System.Drawing.Point(297, 178);
            this.txtCompany_lbl.Name = "txtCompany_lbl";
            this.txtCompany_lbl.Size = new System.Drawing.Size(0, 17);
            this.txtCompany_lbl.TabIndex = 66;
            this.txtCompany_lbl.Tag = "";
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.Color.White;
            this.txtCompany.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtCompany.IsPass = false;
            this.txtCompany.Location = new System.Drawing.Point(107, 175);
            this.txtCompany.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCompany.MaxLength = 50;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOn = false;
            this.txtCompany.Size = new System.Drawing.Size(180, 24);
            this.txtCompany.TabIndex = 5;
            this.txtCompany.Texts = "";
            this.txtCompany.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtCompany.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(35, 181);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 64;
            this.label12.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(43, 178);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 17);
            this.label11.TabIndex = 63;
            this.label11.Text = "单位名称 :";
            // 
            // picNickName
            // 
            this.picNickName.BackColor = System.Drawing.Color.Transparent;
            this.picNickName.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picNickName.Location = new System.Drawing.Point(297, 218);
            this.picNickName.Name = "picNickName";
            this.picNickName.Size = new System.Drawing.Size(16, 16);
            this.picNickName.TabIndex = 60;
            this.picNickName.TabStop = false;
            this.picNickName.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnNext.Location = new System.Drawing.Point(413, 300);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(65, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Texts = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtUserName.IsPass = false;
            this.txtUserName.Location = new System.Drawing.Point(107, 15);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOn = false;
            this.txtUserName.Size = new System.Drawing.Size(180, 24);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.Texts = "";
            this.txtUserName.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtUserName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // pnlStep3
            // 
            this.pnlStep3.BackColor = System.Drawing.Color.Transparent;
            this.pnlStep3.Controls.Add(this.flowLayoutPanel1);
            this.pnlStep3.Controls.Add(this.panel1);
            this.pnlStep3.Controls.Add(this.btnLogin);
            this.pnlStep3.Controls.Add(this.pictureBox3);
            this.pnlStep3.Location = new System.Drawing.Point(0, 71);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(498, 298);
            this.pnlStep3.TabIndex = 64;
            this.pnlStep3.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label14);
            this.flowLayoutPanel1.Controls.Add(this.lblShowUserName);
            this.flowLayoutPanel1.Controls.Add(this.label15);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(116, 40);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(360, 20);
            this.flowLayoutPanel1.TabIndex = 68;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.label14.Location = new System.Drawing.Point(3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 19);
            this.label14.TabIndex = 3;
            this.label14.Text = "恭喜，";
            // 
            // lblShowUserName
            // 
            this.lblShowUserName.AutoSize = true;
            this.lblShowUserName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblShowUserName.ForeColor = System.Drawing.Color.FromArgb(0, 136, 0);
            this.lblShowUserName.Location = new System.Drawing.Point(60, 0);
            this.lblShowUserName.Name = "lblShowUserName";
            this.lblShowUserName.Size = new System.Drawing.Size(0, 19);
            this.lblShowUserName.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.label15.Location = new System.Drawing.Point(66, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 19);
            this.label15.TabIndex = 4;
            this.label15.Text = "已注册成功！";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 217, 179);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(25, 123);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(450, 156);
            this.panel1.TabIndex = 67;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(255, 255, 232);
            this.panel3.Controls.Add(this.pnlStep3_Mobile);
            this.panel3.Controls.Add(this.pnlStep3_Email);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Location = new System.Drawing.Point(1, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(448, 154);
            this.panel3.TabIndex = 68;
            // 
            // pnlStep3_Mobile
            // 
            this.pnlStep3_Mobile.Controls.Add(this.picTip);
            this.pnlStep3_Mobile.Controls.Add(this.lblTip);
            this.pnlStep3_Mobile.Controls.Add(this.btnGetCode);
            this.pnlStep3_Mobile.Controls.Add(this.txtCode);
            this.pnlStep3_Mobile.Controls.Add(this.btnSubmitCode);
            this.pnlStep3_Mobile.Controls.Add(this.lblShowMobile);
            this.pnlStep3_Mobile.Controls.Add(this.label22);
            this.pnlStep3_Mobile.Controls.Add(this.label17);
            this.pnlStep3_Mobile.Controls.Add(this.lblReSendCodeTip);
            this.pnlStep3_Mobile.Location = new System.Drawing.Point(15, 45);
            this.pnlStep3_Mobile.Name = "pnlStep3_Mobile";
            this.pnlStep3_Mobile.Size = new System.Drawing.Size(418, 100);
            this.pnlStep3_Mobile.TabIndex = 69;
            // 
            // picTip
            // 
            this.picTip.Image = ServiceDesktop.AccountManagement.Properties.Resources.icon_attention_16;
            this.picTip.Location = new System.Drawing.Point(164, 40);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(16, 16);
            this.picTip.TabIndex = 72;
            this.picTip.TabStop = false;
            this.picTip.Visible = false;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblTip.Location = new System.Drawing.Point(179, 40);
            this.lblTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(147, 17);
            this.lblTip.TabIndex = 71;
            this.lblTip.Text = "请输入您收到的6位验证码";
            this.lblTip.Visible = false;
            // 
            // btnGetCode
            // 
            this.btnGetCode.BackColor = System.Drawing.Color.Transparent;
            this.btnGetCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnGetCode.Location = new System.Drawing.Point(164, 5);
            this.btnGetCode.Name = "btnGetCode";
            this.btnGetCode.Size = new System.Drawing.Size(80, 23);
            this.btnGetCode.TabIndex = 70;
            this.btnGetCode.Texts = "获取验证码";
            this.btnGetCode.Click += new System.EventHandler(this.btnGetCode_Click);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.White;
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtCode.IsPass = false;
            this.txtCode.Location = new System.Drawing.Point(68, 35);
            this.txtCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCode.MaxLength = 6;
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOn = false;
            this.txtCode.Size = new System.Drawing.Size(90, 24);
            this.txtCode.TabIndex = 69;
            this.txtCode.Texts = "";
            this.txtCode.Enter += new System.EventHandler(this.txtCode_Enter);
            this.txtCode.Leave += new System.EventHandler(this.txtCode_Leave);
            // 
            // btnSubmitCode
            // 
            this.btnSubmitCode.BackColor = System.Drawing.Color.Transparent;
            this.btnSubmitCode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSubmitCode.ForeColor = System.Drawing.Color.White;
            this.btnSubmitCode.Location = new System.Drawing.Point(0, 72);
            this.btnSubmitCode.Name = "btnSubmitCode";
            this.btnSubmitCode.Size = new System.Drawing.Size(105, 28);
            this.btnSubmitCode.TabIndex = 68;
            this.btnSubmitCode.Texts = "提交验证码";
            this.btnSubmitCode.Click += new System.EventHandler(this.btnSubmitCode_Click);
            // 
            // lblShowMobile
            // 
            this.lblShowMobile.AutoSize = true;
            this.lblShowMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblShowMobile.ForeColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.lblShowMobile.Location = new System.Drawing.Point(67, 8);
            this.lblShowMobile.Margin = new System.Windows.Forms.Padding(0);
            this.lblShowMobile.Name = "lblShowMobile";
            this.lblShowMobile.Size = new System.Drawing.Size(0, 17);
            this.lblShowMobile.TabIndex = 11;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label22.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label22.Location = new System.Drawing.Point(0, 40);
            this.label22.Margin = new System.Windows.Forms.Padding(0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(68, 17);
            this.label22.TabIndex = 10;
            this.label22.Text = "验 证 码 ：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label17.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label17.Location = new System.Drawing.Point(0, 8);
            this.label17.Margin = new System.Windows.Forms.Padding(0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 17);
            this.label17.TabIndex = 9;
            this.label17.Text = "手机号码：";
            // 
            // lblReSendCodeTip
            // 
            this.lblReSendCodeTip.AutoSize = true;
            this.lblReSendCodeTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblReSendCodeTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblReSendCodeTip.Location = new System.Drawing.Point(167, 8);
            this.lblReSendCodeTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblReSendCodeTip.Name = "lblReSendCodeTip";
            this.lblReSendCodeTip.Size = new System.Drawing.Size(0, 17);
            this.lblReSendCodeTip.TabIndex = 73;
            this.lblReSendCodeTip.Visible = false;
            this.lblReSendCodeTip.VisibleChanged += new System.EventHandler(this.lblReSendCodeTip_VisibleChanged);
            // 
            // pnlStep3_Email
            // 
            this.pnlStep3_Email.Controls.Add(this.lblReSendEmailTip);
            this.pnlStep3_Email.Controls.Add(this.lblSendEmail);
            this.pnlStep3_Email.Controls.Add(this.label21);
            this.pnlStep3_Email.Controls.Add(this.label20);
            this.pnlStep3_Email.Controls.Add(this.label18);
            this.pnlStep3_Email.Controls.Add(this.lblShowEmail);
            this.pnlStep3_Email.Controls.Add(this.label7);
            this.pnlStep3_Email.Controls.Add(this.btnOpneEmail);
            this.pnlStep3_Email.Location = new System.Drawing.Point(15, 45);
            this.pnlStep3_Email.Name = "pnlStep3_Email";
            this.pnlStep3_Email.Size = new System.Drawing.Size(418, 100);
            this.pnlStep3_Email.TabIndex = 3;
            // 
            // lblReSendEmailTip
            // 
            this.lblReSendEmailTip.AutoSize = true;
            this.lblReSendEmailTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblReSendEmailTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblReSendEmailTip.Location = new System.Drawing.Point(210, 40);
            this.lblReSendEmailTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblReSendEmailTip.Name = "lblReSendEmailTip";
            this.lblReSendEmailTip.Size = new System.Drawing.Size(0, 17);
            this.lblReSendEmailTip.TabIndex = 69;
            this.lblReSendEmailTip.Visible = false;
            this.lblReSendEmailTip.VisibleChanged += new System.EventHandler(this.lblReSendEmailTip_VisibleChanged);
            // 
            // lblSendEmail
            // 
            this.lblSendEmail.AutoSize = true;
            this.lblSendEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSendEmail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSendEmail.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.lblSendEmail.Location = new System.Drawing.Point(141, 40);
            this.lblSendEmail.Margin = new System.Windows.Forms.Padding(0);
            this.lblSendEmail.Name = "lblSendEmail";
            this.lblSendEmail.Size = new System.Drawing.Size(56, 17);
            this.lblSendEmail.TabIndex = 7;
            this.lblSendEmail.Text = "重新发送";
            this.lblSendEmail.Click += new System.EventHandler(this.lblSendEmail_Click);
            this.lblSendEmail.MouseEnter += new System.EventHandler(this.lblSendEmail_MouseEnter);
            this.lblSendEmail.MouseLeave += new System.EventHandler(this.lblSendEmail_MouseLeave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label21.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label21.Location = new System.Drawing.Point(0, 20);
            this.label21.Margin = new System.Windows.Forms.Padding(0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(416, 17);
            this.label21.TabIndex = 68;
            this.label21.Text = "发送了一封验证邮件，请您登录邮箱点击邮件中的连接完成邮箱验证。如果您";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label20.Location = new System.Drawing.Point(189, 40);
            this.label20.Margin = new System.Windows.Forms.Padding(0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(20, 17);
            this.label20.TabIndex = 8;
            this.label20.Text = "！";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label18.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label18.Location = new System.Drawing.Point(0, 40);
            this.label18.Margin = new System.Windows.Forms.Padding(0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(147, 17);
            this.label18.TabIndex = 6;
            this.label18.Text = "超过2分钟未收到邮件，请";
            // 
            // lblShowEmail
            // 
            this.lblShowEmail.AutoSize = true;
            this.lblShowEmail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblShowEmail.ForeColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.lblShowEmail.Location = new System.Drawing.Point(107, 0);
            this.lblShowEmail.Margin = new System.Windows.Forms.Padding(0);
            this.lblShowEmail.Name = "lblShowEmail";
            this.lblShowEmail.Size = new System.Drawing.Size(0, 17);
            this.lblShowEmail.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 17);
            this.label7.TabIndex = 3;
            this.label7.Text = "系统已向您的邮箱";
            // 
            // btnOpneEmail
            // 
            this.btnOpneEmail.BackColor = System.Drawing.Color.Transparent;
            this.btnOpneEmail.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpneEmail.ForeColor = System.Drawing.Color.White;
            this.btnOpneEmail.Location = new System.Drawing.Point(0, 72);
            this.btnOpneEmail.Name = "btnOpneEmail";
            this.btnOpneEmail.Size = new System.Drawing.Size(130, 28);
            this.btnOpneEmail.TabIndex = 67;
            this.btnOpneEmail.Texts = "登录邮箱验证";
            this.btnOpneEmail.Click += new System.EventHandler(this.btnOpneEmail_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label9.Location = new System.Drawing.Point(15, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(425, 19);
            this.label9.TabIndex = 2;
            this.label9.Text = "为确保我们及时联系到您并为您提供更多服务，建议立即验证您的账号！";
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnLogin.Location = new System.Drawing.Point(119, 70);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(70, 23);
            this.btnLogin.TabIndex = 66;
            this.btnLogin.Texts = "立即登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ServiceDesktop.AccountManagement.Properties.Resources.对号;
            this.pictureBox3.Location = new System.Drawing.Point(50, 40);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(48, 48);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Controls.Add(this.picCurrentStep);
            this.panelTop.Controls.Add(this.lblStep3);
            this.panelTop.Controls.Add(this.lblStep1);
            this.panelTop.Controls.Add(this.lblStep2);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(498, 71);
            this.panelTop.TabIndex = 70;
            // 
            // picCurrentStep
            // 
            this.picCurrentStep.BackColor = System.Drawing.Color.Transparent;
            this.picCurrentStep.Image = ServiceDesktop.AccountManagement.Properties.Resources.注册TAB标签1;
            this.picCurrentStep.Location = new System.Drawing.Point(37, 13);
            this.picCurrentStep.Name = "picCurrentStep";
            this.picCurrentStep.Size = new System.Drawing.Size(422, 34);
            this.picCurrentStep.TabIndex = 63;
            this.picCurrentStep.TabStop = false;
            // 
            // lblStep3
            // 
            this.lblStep3.AutoSize = true;
            this.lblStep3.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            this.lblStep3.Location = new System.Drawing.Point(417, 57);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(53, 12);
            this.lblStep3.TabIndex = 69;
            this.lblStep3.Text = "注册成功";
            // 
            // lblStep1
            // 
            this.lblStep1.AutoSize = true;
            this.lblStep1.ForeColor = System.Drawing.Color.FromArgb(0, 135, 0);
            this.lblStep1.Location = new System.Drawing.Point(17, 57);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(77, 12);
            this.lblStep1.TabIndex = 67;
            this.lblStep1.Text = "填写账户信息";
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            this.lblStep2.Location = new System.Drawing.Point(211, 57);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(77, 12);
            this.lblStep2.TabIndex = 68;
            this.lblStep2.Text = "填写联系方式";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // picRecommender
            // 
            this.picRecommender.BackColor = System.Drawing.Color.Transparent;
            this.picRecommender.Image = ServiceDesktop.AccountManagement.Properties.Resources.Checked;
            this.picRecommender.Location = new System.Drawing.Point(297, 258);
            this.picRecommender.Name = "picRecommender";
            this.picRecommender.Size = new System.Drawing.Size(16, 16);
            this.picRecommender.TabIndex = 72;
            this.picRecommender.TabStop = false;
            this.picRecommender.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(43, 258);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 17);
            this.label16.TabIndex = 70;
            this.label16.Text = "推 荐 人  :";
            // 
            // txtRecommender
            // 
            this.txtRecommender.BackColor = System.Drawing.Color.White;
            this.txtRecommender.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtRecommender.IsPass = false;
            this.txtRecommender.Location = new System.Drawing.Point(107, 255);
            this.txtRecommender.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecommender.MaxLength = 50;
            this.txtRecommender.Name = "txtRecommender";
            this.txtRecommender.ReadOn = false;
            this.txtRecommender.Size = new System.Drawing.Size(180, 24);
            this.txtRecommender.TabIndex = 69;
            this.txtRecommender.Texts = "";
            this.txtRecommender.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtRecommender.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // lblRecommender
            // 
            this.lblRecommender.AutoSize = true;
            this.lblRecommender.BackColor = System.Drawing.Color.Transparent;
            this.lblRecommender.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblRecommender.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblRecommender.Location = new System.Drawing.Point(297, 258);
            this.lblRecommender.Name = "lblRecommender";
            this.lblRecommender.Size = new System.Drawing.Size(0, 17);
            this.lblRecommender.TabIndex = 71;
            this.lblRecommender.Tag = "";
            // 
            // UURegisterForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(220, 236, 247);
            this.ClientSize = new System.Drawing.Size(500, 440);
            this.Controls.Add(this.panel2);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.KeyPreview = true;
            this.Name = "UURegisterForm";
            this.Padding = new System.Windows.Forms.Padding(1, 30, 1, 1);
            this.Text = "用户注册";
            this.Load += new System.EventHandler(this.UURegisterForm_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwdCon)).EndInit();
            this.pnlStep2.ResumeLayout(false);
            this.pnlStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRealName)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnlStep1.ResumeLayout(false);
            this.pnlStep1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNickName)).EndInit();
            this.pnlStep3.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlStep3_Mobile.ResumeLayout(false);
            this.pnlStep3_Mobile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            this.pnlStep3_Email.ResumeLayout(false);
            this.pnlStep3_Email.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecommender)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceDesktop.Controls.AutoCompleteEmail txtEmail;
        private ServiceDesktop.Controls.BasicTextBox txtMobile;
        private System.Windows.Forms.Label label01;
        private System.Windows.Forms.Label label06;
        private System.Windows.Forms.Label label02;
        private ServiceDesktop.Controls.BasicTextBox txtPassword;
        private System.Windows.Forms.Label label04;
        private ServiceDesktop.Controls.BasicTextBox txtNickName;
        private System.Windows.Forms.Label txtUserName_lbl;
        private System.Windows.Forms.Label txtPassword_lbl;
        private System.Windows.Forms.Label txtNickName_lbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtPwdCon_lbl;
        private ServiceDesktop.Controls.BasicTextBox txtPwdCon;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label txtMobile_lbl;
        private ServiceDesktop.Controls.BasicCheckBox chkAgree;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox picUserName;
        private System.Windows.Forms.PictureBox picPwd;
        private System.Windows.Forms.PictureBox picMobile;
        private System.Windows.Forms.PictureBox picPwdCon;
        private System.Windows.Forms.Panel pnlStep2;
        private System.Windows.Forms.Label label05;
        private ServiceDesktop.Controls.BasicTextBox txtRealName;
        private System.Windows.Forms.Label txtRealName_lbl;
        private System.Windows.Forms.PictureBox picRealName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private ServiceDesktop.Controls.BasicTextBox txtUserName;
        private System.Windows.Forms.Panel pnlStep1;
        private ServiceDesktop.Controls.SimpleButton btnNext;
        private System.Windows.Forms.PictureBox picCurrentStep;
        private System.Windows.Forms.Panel pnlStep3;
        private System.Windows.Forms.Label lblShowUserName;
        private System.Windows.Forms.PictureBox pictureBox3;
        private ServiceDesktop.Controls.SimpleButton btnAgree;
        private ServiceDesktop.Controls.SimpleButton btnPrevious;
        private System.Windows.Forms.Label label03;
        private System.Windows.Forms.Label txtEmail_lbl;
        private System.Windows.Forms.PictureBox picNickName;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.PictureBox picEmail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private ServiceDesktop.Controls.BasicTextBox txtCompany;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox picCompany;
        private System.Windows.Forms.Label txtCompany_lbl;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rdoMobile;
        private System.Windows.Forms.RadioButton rdoEmail;
        private ServiceDesktop.Controls.SimpleButton btnLogin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlStep3_Email;
        private ServiceDesktop.Controls.SimpleButton2 btnOpneEmail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblShowEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblSendEmail;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel pnlStep3_Mobile;
        private System.Windows.Forms.Label lblShowMobile;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label17;
        private ServiceDesktop.Controls.SimpleButton2 btnSubmitCode;
        private ServiceDesktop.Controls.BasicTextBox txtCode;
        private ServiceDesktop.Controls.SimpleButton btnGetCode;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.PictureBox picTip;
        private System.Windows.Forms.Label lblReSendEmailTip;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblReSendCodeTip;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picRecommender;
        private System.Windows.Forms.Label label16;
        private ServiceDesktop.Controls.BasicTextBox txtRecommender;
        private System.Windows.Forms.Label lblRecommender;
    }
}
