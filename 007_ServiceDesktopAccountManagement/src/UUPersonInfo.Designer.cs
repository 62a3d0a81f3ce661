using ServiceDesktop.Controls;

namespace ServiceDesktop.AccountManagement
{
    partial class UUPersonInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UUPersonInfo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageBinding = new LeftTabHeader();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imageTextButton2 = new ServiceDesktop.Controls.SimpleButton();
            this.picHead = new System.Windows.Forms.PictureBox();
            this.imageChange = new LeftTabHeader();
            this.imageCom = new LeftTabHeader();
            this.imagePerson = new LeftTabHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtEmail = new ServiceDesktop.Controls.AutoCompleteEmail();
            this.txtMobile = new ServiceDesktop.Controls.BasicTextBox();
            this.txtRealName = new ServiceDesktop.Controls.BasicTextBox();
            this.txtNick = new ServiceDesktop.Controls.BasicTextBox();
            this.panPerson = new System.Windows.Forms.Panel();
            this.lblMobileTip2 = new System.Windows.Forms.Label();
            this.lblMobileTip1 = new System.Windows.Forms.Label();
            this.lblEmailTip2 = new System.Windows.Forms.Label();
            this.lblEmailTip1 = new System.Windows.Forms.Label();
            this.txtCompany = new ServiceDesktop.Controls.BasicTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtRole = new ServiceDesktop.Controls.BasicTextBox();
            this.txtJob = new ServiceDesktop.Controls.BasicTextBox();
            this.txtDepartment = new ServiceDesktop.Controls.BasicTextBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.lblJob = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.txtWechat = new ServiceDesktop.Controls.BasicTextBox();
            this.txtQQ = new ServiceDesktop.Controls.BasicTextBox();
            this.lblWechat = new System.Windows.Forms.Label();
            this.lblQQ = new System.Windows.Forms.Label();
            this.txtUserName = new ServiceDesktop.Controls.BasicTextBox();
            this.panComInfo = new System.Windows.Forms.Panel();
            this.txtServiceCode = new System.Windows.Forms.Label();
            this.txtUSBKey = new System.Windows.Forms.Label();
            this.txtEnterpriceName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panChangePwd = new System.Windows.Forms.Panel();
            this.txtNewPassword = new ServiceDesktop.Controls.BasicTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtConfigPassword = new ServiceDesktop.Controls.BasicTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOldPassword = new ServiceDesktop.Controls.BasicTextBox();
            this.txtUserId = new ServiceDesktop.Controls.BasicTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnSubmit = new ServiceDesktop.Controls.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new ServiceDesktop.Controls.SimpleButton();
            this.panBinding = new System.Windows.Forms.Panel();
            this.gridBinding = new System.Windows.Forms.DataGridView();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewLinkColumn();
            this.label13 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
            this.panPerson.SuspendLayout();
            this.panComInfo.SuspendLayout();
            this.panChangePwd.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panBinding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBinding)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.Controls.Add(this.imageBinding);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.imageTextButton2);
            this.panel1.Controls.Add(this.picHead);
            this.panel1.Controls.Add(this.imageChange);
            this.panel1.Controls.Add(this.imageCom);
            this.panel1.Controls.Add(this.imagePerson);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(126, 440);
            this.panel1.TabIndex = 0;
            // 
            // imageBinding
            // 
            this.imageBinding.BackColor = System.Drawing.Color.Transparent;
            this.imageBinding.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imageBinding.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.imageBinding.IconGroup = ServiceDesktop.AccountManagement.Properties.Resources.Account_associate;
            this.imageBinding.IconSize = new System.Drawing.Size(16, 16);
            this.imageBinding.IsSelected = false;
            this.imageBinding.Location = new System.Drawing.Point(0, 201);
            this.imageBinding.Margin = new System.Windows.Forms.Padding(0);
            this.imageBinding.Name = "imageBinding";
            this.imageBinding.Size = new System.Drawing.Size(125, 30);
            this.imageBinding.TabIndex = 2;
            this.imageBinding.Title = "账号关联";
            this.imageBinding.Click += new System.EventHandler(this.imageBinding_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(218, 218, 218);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(125, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 440);
            this.panel3.TabIndex = 40;
            // 
            // imageTextButton2
            // 
            this.imageTextButton2.BackColor = System.Drawing.Color.Transparent;
            this.imageTextButton2.BackgroundImage = ServiceDesktop.AccountManagement.Properties.Resources.DefaultButton_Normal;
            this.imageTextButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imageTextButton2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.imageTextButton2.ForeColor = System.Drawing.Color.Black;
            this.imageTextButton2.Location = new System.Drawing.Point(26, 102);
            this.imageTextButton2.Name = "imageTextButton2";
            this.imageTextButton2.Size = new System.Drawing.Size(75, 24);
            this.imageTextButton2.TabIndex = 39;
            this.imageTextButton2.Texts = "更换头像";
            this.imageTextButton2.Click += new System.EventHandler(this.imageTextButton2_Click);
            // 
            // picHead
            // 
            this.picHead.BackColor = System.Drawing.Color.Transparent;
            this.picHead.Image = ServiceDesktop.AccountManagement.Properties.Resources.UserInfo_Header_pic;
            this.picHead.Location = new System.Drawing.Point(23, 10);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(80, 80);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHead.TabIndex = 3;
            this.picHead.TabStop = false;
            this.picHead.Click += new System.EventHandler(this.imageTextButton2_Click);
            // 
            // imageChange
            // 
            this.imageChange.BackColor = System.Drawing.Color.Transparent;
            this.imageChange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.imageChange.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.imageChange.IconGroup = ServiceDesktop.AccountManagement.Properties.Resources.change_passwords;
            this.imageChange.IconSize = new System.Drawing.Size(16, 16);
            this.imageChange.IsSelected = false;
            this.imageChange.Location = new System.Drawing.Point(0, 171);
            this.imageChange.Margin = new System.Windows.Forms.Padding(0);
            this.imageChange.Name = "imageChange";
            this.imageChange.Size = new System.Drawing.Size(125, 30);
            this.imageChange.TabIndex = 1;
            this.imageChange.Title = "修改密码";
            this.imageChange.Click += new System.EventHandler(this.imageChange_Click);
            // 
            // imageCom
            // 
            this.imageCom.BackColor = System.Drawing.Color.Transparent;
            this.imageCom.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.imageCom.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.imageCom.IconGroup = ServiceDesktop.AccountManagement.Properties.Resources.enterprise_information;
            this.imageCom.IconSize = new System.Drawing.Size(16, 16);
            this.imageCom.IsSelected = false;
            this.imageCom.Location = new System.Drawing.Point(0, 231);
            this.imageCom.Margin = new System.Windows.Forms.Padding(0);
            this.imageCom.Name = "imageCom";
            this.imageCom.Size = new System.Drawing.Size(125, 30);
            this.imageCom.TabIndex = 3;
            this.imageCom.Title = "企业信息";
            this.imageCom.Visible = false;
            this.imageCom.Click += new System.EventHandler(this.imageCom_Click);
            // 
            // imagePerson
            // 
            this.imagePerson.BackColor = System.Drawing.Color.Transparent;
            this.imagePerson.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imagePerson.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.imagePerson.IconGroup = ServiceDesktop.AccountManagement.Properties.Resources.personal_information;
            this.imagePerson.IconSize = new System.Drawing.Size(16, 16);
            this.imagePerson.IsSelected = true;
            this.imagePerson.Location = new System.Drawing.Point(0, 141);
            this.imagePerson.Margin = new System.Windows.Forms.Padding(0);
            this.imagePerson.Name = "imagePerson";
            this.imagePerson.Size = new System.Drawing.Size(125, 30);
            this.imagePerson.TabIndex = 0;
            this.imagePerson.Title = "个人信息";
            this.imagePerson.Click += new System.EventHandler(this.imagePerson_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(35, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 24;
            this.label1.Text = "用  户 名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label3.Location = new System.Drawing.Point(35, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 17);
            this.label3.TabIndex = 26;
            this.label3.Text = "手      机：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label4.Location = new System.Drawing.Point(35, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 27;
            this.label4.Text = "真实姓名：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label5.Location = new System.Drawing.Point(35, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 17);
            this.label5.TabIndex = 28;
            this.label5.Text = "昵      称：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label6.Location = new System.Drawing.Point(35, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 17);
            this.label6.TabIndex = 29;
            this.label6.Text = "邮      箱：";
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.Color.White;
            this.txtEmail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEmail.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtEmail.IsPass = false;
            this.txtEmail.Location = new System.Drawing.Point(104, 155);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEmail.MaxLength = 50;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOn = false;
            this.txtEmail.Size = new System.Drawing.Size(170, 24);
            this.txtEmail.TabIndex = 31;
            this.txtEmail.Texts = "";
            this.txtEmail.MouseLeave += new System.EventHandler(this.txtEmail_MouseLeave);
            // 
            // txtMobile
            // 
            this.txtMobile.BackColor = System.Drawing.Color.White;
            this.txtMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMobile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtMobile.IsPass = false;
            this.txtMobile.Location = new System.Drawing.Point(104, 190);
            this.txtMobile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMobile.MaxLength = 11;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.ReadOn = false;
            this.txtMobile.Size = new System.Drawing.Size(170, 24);
            this.txtMobile.TabIndex = 32;
            this.txtMobile.Texts = "";
            this.txtMobile.TextChanged += new System.EventHandler(this.txtMobile_TextChanged);
            this.txtMobile.MouseLeave += new System.EventHandler(this.txtMobile_MouseLeave);
            // 
            // txtRealName
            // 
            this.txtRealName.BackColor = System.Drawing.Color.White;
            this.txtRealName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtRealName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtRealName.IsPass = false;
            this.txtRealName.Location = new System.Drawing.Point(104, 50);
            this.txtRealName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRealName.MaxLength = 50;
            this.txtRealName.Name = "txtRealName";
            this.txtRealName.ReadOn = false;
            this.txtRealName.Size = new System.Drawing.Size(170, 24);
            this.txtRealName.TabIndex = 33;
            this.txtRealName.Texts = "";
            this.txtRealName.MouseLeave += new System.EventHandler(this.txtRealName_MouseLeave);
            // 
            // txtNick
            // 
            this.txtNick.BackColor = System.Drawing.Color.White;
            this.txtNick.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtNick.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtNick.IsPass = false;
            this.txtNick.Location = new System.Drawing.Point(104, 85);
            this.txtNick.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNick.MaxLength = 50;
            this.txtNick.Name = "txtNick";
            this.txtNick.ReadOn = false;
            this.txtNick.Size = new System.Drawing.Size(170, 24);
            this.txtNick.TabIndex = 34;
            this.txtNick.Texts = "";
            this.txtNick.MouseLeave += new System.EventHandler(this.txtNick_MouseLeave);
            // 
            // panPerson
            // 
            this.panPerson.BackColor = System.Drawing.Color.Transparent;
            this.panPerson.Controls.Add(this.lblMobileTip2);
            this.panPerson.Controls.Add(this.lblMobileTip1);
            this.panPerson.Controls.Add(this.lblEmailTip2);
            this.panPerson.Controls.Add(this.lblEmailTip1);
            this.panPerson.Controls.Add(this.txtCompany);
            this.panPerson.Controls.Add(this.label14);
            this.panPerson.Controls.Add(this.txtRole);
            this.panPerson.Controls.Add(this.txtJob);
            this.panPerson.Controls.Add(this.txtDepartment);
            this.panPerson.Controls.Add(this.lblRole);
            this.panPerson.Controls.Add(this.lblJob);
            this.panPerson.Controls.Add(this.lblDepartment);
            this.panPerson.Controls.Add(this.txtWechat);
            this.panPerson.Controls.Add(this.txtQQ);
            this.panPerson.Controls.Add(this.lblWechat);
            this.panPerson.Controls.Add(this.lblQQ);
            this.panPerson.Controls.Add(this.txtUserName);
            this.panPerson.Controls.Add(this.label1);
            this.panPerson.Controls.Add(this.txtNick);
            this.panPerson.Controls.Add(this.label3);
            this.panPerson.Controls.Add(this.txtRealName);
            this.panPerson.Controls.Add(this.label4);
            this.panPerson.Controls.Add(this.txtMobile);
            this.panPerson.Controls.Add(this.label5);
            this.panPerson.Controls.Add(this.txtEmail);
            this.panPerson.Controls.Add(this.label6);
            this.panPerson.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.panPerson.Location = new System.Drawing.Point(0, 0);
            this.panPerson.Name = "panPerson";
            this.panPerson.Size = new System.Drawing.Size(374, 395);
            this.panPerson.TabIndex = 35;
            // 
            // lblMobileTip2
            // 
            this.lblMobileTip2.AutoSize = true;
            this.lblMobileTip2.BackColor = System.Drawing.Color.Transparent;
            this.lblMobileTip2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMobileTip2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblMobileTip2.ForeColor = System.Drawing.Color.FromArgb(0, 153, 0);
            this.lblMobileTip2.Location = new System.Drawing.Point(325, 194);
            this.lblMobileTip2.Name = "lblMobileTip2";
            this.lblMobileTip2.Size = new System.Drawing.Size(40, 17);
            this.lblMobileTip2.TabIndex = 51;
            this.lblMobileTip2.Text = "[验证]";
            this.lblMobileTip2.Click += new System.EventHandler(this.lblMobileTip2_Click);
            this.lblMobileTip2.MouseEnter += new System.EventHandler(this.lblMobileTip2_MouseEnter);
            this.lblMobileTip2.MouseLeave += new System.EventHandler(this.lblMobileTip2_MouseLeave);
            // 
            // lblMobileTip1
            // 
            this.lblMobileTip1.AutoSize = true;
            this.lblMobileTip1.BackColor = System.Drawing.Color.Transparent;
            this.lblMobileTip1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblMobileTip1.ForeColor = System.Drawing.Color.Red;
            this.lblMobileTip1.Location = new System.Drawing.Point(280, 194);
            this.lblMobileTip1.Name = "lblMobileTip1";
            this.lblMobileTip1.Size = new System.Drawing.Size(44, 17);
            this.lblMobileTip1.TabIndex = 50;
            this.lblMobileTip1.Text = "未验证";
            // 
            // lblEmailTip2
            // 
            this.lblEmailTip2.AutoSize = true;
            this.lblEmailTip2.BackColor = System.Drawing.Color.Transparent;
            this.lblEmailTip2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEmailTip2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblEmailTip2.ForeColor = System.Drawing.Color.FromArgb(0, 153, 0);
            this.lblEmailTip2.Location = new System.Drawing.Point(325, 159);
            this.lblEmailTip2.Name = "lblEmailTip2";
            this.lblEmailTip2.Size = new System.Drawing.Size(40, 17);
            this.lblEmailTip2.TabIndex = 49;
            this.lblEmailTip2.Text = "[验证]";
            this.lblEmailTip2.Click += new System.EventHandler(this.lblEmailTip2_Click);
            this.lblEmailTip2.MouseEnter += new System.EventHandler(this.lblEmailTip2_MouseEnter);
            this.lblEmailTip2.MouseLeave += new System.EventHandler(this.lblEmailTip2_MouseLeave);
            // 
            // lblEmailTip1
            // 
            this.lblEmailTip1.AutoSize = true;
            this.lblEmailTip1.BackColor = System.Drawing.Color.Transparent;
            this.lblEmailTip1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblEmailTip1.ForeColor = System.Drawing.Color.Red;
            this.lblEmailTip1.Location = new System.Drawing.Point(280, 159);
            this.lblEmailTip1.Name = "lblEmailTip1";
            this.lblEmailTip1.Size = new System.Drawing.Size(44, 17);
            this.lblEmailTip1.TabIndex = 48;
            this.lblEmailTip1.Text = "未验证";
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.Color.White;
            this.txtCompany.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtCompany.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtCompany.IsPass = false;
            this.txtCompany.Location = new System.Drawing.Point(104, 120);
            this.txtCompany.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCompany.MaxLength = 50;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOn = false;
            this.txtCompany.Size = new System.Drawing.Size(170, 24);
            this.txtCompany.TabIndex = 47;
            this.txtCompany.Texts = "";
            this.txtCompany.MouseLeave += new System.EventHandler(this.txtCompany_MouseLeave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label14.Location = new System.Drawing.Point(35, 124);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 17);
            this.label14.TabIndex = 46;
            this.label14.Text = "单位名称：";
            // 
            // txtRole
            // 
            this.txtRole.BackColor = System.Drawing.Color.White;
            this.txtRole.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRole.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtRole.IsPass = false;
            this.txtRole.Location = new System.Drawing.Point(104, 365);
            this.txtRole.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRole.MaxLength = 50;
            this.txtRole.Name = "txtRole";
            this.txtRole.ReadOn = false;
            this.txtRole.Size = new System.Drawing.Size(170, 24);
            this.txtRole.TabIndex = 45;
            this.txtRole.Texts = "";
            this.txtRole.TextChanged += new System.EventHandler(this.txtRole_TextChanged);
            this.txtRole.MouseLeave += new System.EventHandler(this.txtRole_MouseLeave);
            // 
            // txtJob
            // 
            this.txtJob.BackColor = System.Drawing.Color.White;
            this.txtJob.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtJob.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtJob.IsPass = false;
            this.txtJob.Location = new System.Drawing.Point(104, 330);
            this.txtJob.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtJob.MaxLength = 50;
            this.txtJob.Name = "txtJob";
            this.txtJob.ReadOn = false;
            this.txtJob.Size = new System.Drawing.Size(170, 24);
            this.txtJob.TabIndex = 44;
            this.txtJob.Texts = "";
            this.txtJob.TextChanged += new System.EventHandler(this.txtJob_TextChanged);
            this.txtJob.MouseLeave += new System.EventHandler(this.txtJob_MouseLeave);
            // 
            // txtDepartment
            // 
            this.txtDepartment.BackColor = System.Drawing.Color.White;
            this.txtDepartment.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDepartment.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtDepartment.IsPass = false;
            this.txtDepartment.Location = new System.Drawing.Point(104, 295);
            this.txtDepartment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDepartment.MaxLength = 50;
            this.txtDepartment.Name = "txtDepartment";
            this.txtDepartment.ReadOn = false;
            this.txtDepartment.Size = new System.Drawing.Size(170, 24);
            this.txtDepartment.TabIndex = 43;
            this.txtDepartment.Texts = "";
            this.txtDepartment.TextChanged += new System.EventHandler(this.txtDepartment_TextChanged);
            this.txtDepartment.MouseLeave += new System.EventHandler(this.txtDepartment_MouseLeave);
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.BackColor = System.Drawing.Color.Transparent;
            this.lblRole.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblRole.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblRole.Location = new System.Drawing.Point(35, 369);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(68, 17);
            this.lblRole.TabIndex = 42;
            this.lblRole.Text = "角      色：";
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.BackColor = System.Drawing.Color.Transparent;
            this.lblJob.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblJob.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblJob.Location = new System.Drawing.Point(35, 334);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(68, 17);
            this.lblJob.TabIndex = 41;
            this.lblJob.Text = "职      务：";
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartment.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblDepartment.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblDepartment.Location = new System.Drawing.Point(35, 299);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(68, 17);
            this.lblDepartment.TabIndex = 40;
            this.lblDepartment.Text = "部      门：";
            // 
            // txtWechat
            // 
            this.txtWechat.BackColor = System.Drawing.Color.White;
            this.txtWechat.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtWechat.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtWechat.IsPass = false;
            this.txtWechat.Location = new System.Drawing.Point(104, 260);
            this.txtWechat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtWechat.MaxLength = 50;
            this.txtWechat.Name = "txtWechat";
            this.txtWechat.ReadOn = false;
            this.txtWechat.Size = new System.Drawing.Size(170, 24);
            this.txtWechat.TabIndex = 39;
            this.txtWechat.Texts = "";
            this.txtWechat.TextChanged += new System.EventHandler(this.txtWechat_TextChanged);
            this.txtWechat.MouseLeave += new System.EventHandler(this.txtWechat_MouseLeave);
            // 
            // txtQQ
            // 
            this.txtQQ.BackColor = System.Drawing.Color.White;
            this.txtQQ.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQQ.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtQQ.IsPass = false;
            this.txtQQ.Location = new System.Drawing.Point(104, 225);
            this.txtQQ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQQ.MaxLength = 50;
            this.txtQQ.Name = "txtQQ";
            this.txtQQ.ReadOn = false;
            this.txtQQ.Size = new System.Drawing.Size(170, 24);
            this.txtQQ.TabIndex = 38;
            this.txtQQ.Texts = "";
            this.txtQQ.TextChanged += new System.EventHandler(this.txtQQ_TextChanged);
            this.txtQQ.MouseLeave += new System.EventHandler(this.txtQQ_MouseLeave);
            // 
            // lblWechat
            // 
            this.lblWechat.AutoSize = true;
            this.lblWechat.BackColor = System.Drawing.Color.Transparent;
            this.lblWechat.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblWechat.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblWechat.Location = new System.Drawing.Point(35, 264);
            this.lblWechat.Name = "lblWechat";
            this.lblWechat.Size = new System.Drawing.Size(68, 17);
            this.lblWechat.TabIndex = 37;
            this.lblWechat.Text = "微      信：";
            // 
            // lblQQ
            // 
            this.lblQQ.AutoSize = true;
            this.lblQQ.BackColor = System.Drawing.Color.Transparent;
            this.lblQQ.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblQQ.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblQQ.Location = new System.Drawing.Point(35, 229);
            this.lblQQ.Name = "lblQQ";
            this.lblQQ.Size = new System.Drawing.Size(68, 17);
            this.lblQQ.TabIndex = 36;
            this.lblQQ.Text = "Q       Q：";
            // 
            // txtUserName
            // 
            this.txtUserName.AutoSize = true;
            this.txtUserName.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.txtUserName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserName.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtUserName.IsPass = false;
            this.txtUserName.Location = new System.Drawing.Point(104, 15);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOn = true;
            this.txtUserName.Size = new System.Drawing.Size(170, 24);
            this.txtUserName.TabIndex = 35;
            this.txtUserName.Texts = "";
            // 
            // panComInfo
            // 
            this.panComInfo.BackColor = System.Drawing.Color.Transparent;
            this.panComInfo.Controls.Add(this.txtServiceCode);
            this.panComInfo.Controls.Add(this.txtUSBKey);
            this.panComInfo.Controls.Add(this.txtEnterpriceName);
            this.panComInfo.Controls.Add(this.label2);
            this.panComInfo.Controls.Add(this.label7);
            this.panComInfo.Controls.Add(this.label8);
            this.panComInfo.Location = new System.Drawing.Point(0, 0);
            this.panComInfo.Name = "panComInfo";
            this.panComInfo.Size = new System.Drawing.Size(374, 395);
            this.panComInfo.TabIndex = 36;
            this.panComInfo.Visible = false;
            // 
            // txtServiceCode
            // 
            this.txtServiceCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtServiceCode.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtServiceCode.Location = new System.Drawing.Point(118, 70);
            this.txtServiceCode.Name = "txtServiceCode";
            this.txtServiceCode.Size = new System.Drawing.Size(200, 17);
            this.txtServiceCode.TabIndex = 43;
            // 
            // txtUSBKey
            // 
            this.txtUSBKey.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUSBKey.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtUSBKey.Location = new System.Drawing.Point(118, 115);
            this.txtUSBKey.Name = "txtUSBKey";
            this.txtUSBKey.Size = new System.Drawing.Size(200, 266);
            this.txtUSBKey.TabIndex = 42;
            // 
            // txtEnterpriceName
            // 
            this.txtEnterpriceName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEnterpriceName.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtEnterpriceName.Location = new System.Drawing.Point(118, 25);
            this.txtEnterpriceName.Name = "txtEnterpriceName";
            this.txtEnterpriceName.Size = new System.Drawing.Size(200, 17);
            this.txtEnterpriceName.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new System.Drawing.Point(39, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 17);
            this.label2.TabIndex = 35;
            this.label2.Text = "企 业 名 称：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label7.Location = new System.Drawing.Point(39, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 17);
            this.label7.TabIndex = 36;
            this.label7.Text = "服务识别码：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label8.Location = new System.Drawing.Point(39, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 37;
            this.label8.Text = "加 密 狗 号：";
            // 
            // panChangePwd
            // 
            this.panChangePwd.BackColor = System.Drawing.Color.Transparent;
            this.panChangePwd.Controls.Add(this.txtNewPassword);
            this.panChangePwd.Controls.Add(this.label9);
            this.panChangePwd.Controls.Add(this.txtConfigPassword);
            this.panChangePwd.Controls.Add(this.label10);
            this.panChangePwd.Controls.Add(this.txtOldPassword);
            this.panChangePwd.Controls.Add(this.txtUserId);
            this.panChangePwd.Controls.Add(this.label11);
            this.panChangePwd.Controls.Add(this.label12);
            this.panChangePwd.Location = new System.Drawing.Point(0, 0);
            this.panChangePwd.Name = "panChangePwd";
            this.panChangePwd.Size = new System.Drawing.Size(374, 395);
            this.panChangePwd.TabIndex = 37;
            this.panChangePwd.Visible = false;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BackColor = System.Drawing.Color.White;
            this.txtNewPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNewPassword.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtNewPassword.IsPass = true;
            this.txtNewPassword.Location = new System.Drawing.Point(104, 85);
            this.txtNewPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtNewPassword.MaxLength = 16;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.ReadOn = false;
            this.txtNewPassword.Size = new System.Drawing.Size(180, 24);
            this.txtNewPassword.TabIndex = 48;
            this.txtNewPassword.Texts = "";
            this.txtNewPassword.MouseLeave += new System.EventHandler(this.txtNewPassword_MouseLeave);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label9.Location = new System.Drawing.Point(30, 124);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 17);
            this.label9.TabIndex = 53;
            this.label9.Text = "新密码确认:";
            // 
            // txtConfigPassword
            // 
            this.txtConfigPassword.BackColor = System.Drawing.Color.White;
            this.txtConfigPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtConfigPassword.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtConfigPassword.IsPass = true;
            this.txtConfigPassword.Location = new System.Drawing.Point(104, 120);
            this.txtConfigPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtConfigPassword.MaxLength = 16;
            this.txtConfigPassword.Name = "txtConfigPassword";
            this.txtConfigPassword.ReadOn = false;
            this.txtConfigPassword.Size = new System.Drawing.Size(180, 24);
            this.txtConfigPassword.TabIndex = 49;
            this.txtConfigPassword.Texts = "";
            this.txtConfigPassword.MouseLeave += new System.EventHandler(this.txtConfigPassword_MouseLeave);
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label10.Location = new System.Drawing.Point(30, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 17);
            this.label10.TabIndex = 52;
            this.label10.Text = "新   密   码:";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.BackColor = System.Drawing.Color.White;
            this.txtOldPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtOldPassword.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtOldPassword.IsPass = true;
            this.txtOldPassword.Location = new System.Drawing.Point(104, 50);
            this.txtOldPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtOldPassword.MaxLength = 16;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.ReadOn = false;
            this.txtOldPassword.Size = new System.Drawing.Size(180, 24);
            this.txtOldPassword.TabIndex = 47;
            this.txtOldPassword.Texts = "";
            this.txtOldPassword.TextChanged += new System.EventHandler(this.txtOldPassword_TextChanged);
            // 
            // txtUserId
            // 
            this.txtUserId.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.txtUserId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserId.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtUserId.IsPass = false;
            this.txtUserId.Location = new System.Drawing.Point(104, 15);
            this.txtUserId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtUserId.MaxLength = 50;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.ReadOn = true;
            this.txtUserId.Size = new System.Drawing.Size(180, 24);
            this.txtUserId.TabIndex = 46;
            this.txtUserId.Texts = "";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label11.Location = new System.Drawing.Point(30, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 17);
            this.label11.TabIndex = 51;
            this.label11.Text = "旧   密   码:";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label12.Location = new System.Drawing.Point(30, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 17);
            this.label12.TabIndex = 50;
            this.label12.Text = "用   户   名:";
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.Transparent;
            this.btnSubmit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.ForeColor = System.Drawing.Color.Black;
            this.btnSubmit.Location = new System.Drawing.Point(224, 401);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(60, 24);
            this.btnSubmit.TabIndex = 39;
            this.btnSubmit.Texts = "提交";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSubmit);
            this.panel2.Controls.Add(this.panPerson);
            this.panel2.Controls.Add(this.panComInfo);
            this.panel2.Controls.Add(this.panBinding);
            this.panel2.Controls.Add(this.panChangePwd);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(126, 31);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(376, 440);
            this.panel2.TabIndex = 40;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(294, 401);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 24);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Texts = "取消";
            this.btnCancel.Load += new System.EventHandler(this.btnCancel_Load);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panBinding
            // 
            this.panBinding.Controls.Add(this.gridBinding);
            this.panBinding.Controls.Add(this.label13);
            this.panBinding.Location = new System.Drawing.Point(0, 0);
            this.panBinding.Name = "panBinding";
            this.panBinding.Size = new System.Drawing.Size(374, 395);
            this.panBinding.TabIndex = 42;
            this.panBinding.Visible = false;
            this.panBinding.VisibleChanged += new System.EventHandler(this.panBinding_VisibleChanged);
            // 
            // gridBinding
            // 
            this.gridBinding.AllowUserToAddRows = false;
            this.gridBinding.AllowUserToDeleteRows = false;
            this.gridBinding.BackgroundColor = System.Drawing.Color.White;
            this.gridBinding.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridBinding.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBinding.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridBinding.ColumnHeadersHeight = 30;
            this.gridBinding.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridBinding.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colType,
            this.colUserName,
            this.colSign,
            this.colAction});
            this.gridBinding.GridColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridBinding.Location = new System.Drawing.Point(20, 42);
            this.gridBinding.Name = "gridBinding";
            this.gridBinding.ReadOnly = true;
            this.gridBinding.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.gridBinding.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridBinding.RowTemplate.Height = 30;
            this.gridBinding.Size = new System.Drawing.Size(337, 342);
            this.gridBinding.TabIndex = 1;
            this.gridBinding.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridBinding_CellPainting);
            // 
            // colType
            // 
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colType.Width = 60;
            // 
            // colUserName
            // 
            this.colUserName.HeaderText = "用户";
            this.colUserName.Name = "colUserName";
            this.colUserName.ReadOnly = true;
            this.colUserName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSign
            // 
            this.colSign.HeaderText = "服务识别码";
            this.colSign.Name = "colSign";
            this.colSign.ReadOnly = true;
            this.colSign.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAction
            // 
            this.colAction.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 154, 0);
            this.colAction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAction.HeaderText = "操作";
            this.colAction.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.colAction.LinkColor = System.Drawing.Color.FromArgb(0, 154, 0);
            this.colAction.Name = "colAction";
            this.colAction.ReadOnly = true;
            this.colAction.TrackVisitedState = false;
            this.colAction.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 154, 0);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label13.Location = new System.Drawing.Point(20, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(299, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "本用户已经与以下账号关联，可通过它们一键登录到iSD";
            // 
            // UUPersonInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(220, 236, 247);
            this.ClientSize = new System.Drawing.Size(502, 471);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UUPersonInfo";
            this.Padding = new System.Windows.Forms.Padding(0, 31, 0, 0);
            this.Text = "我的资料";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UUPersonInfo_FormClosing);
            this.Load += new System.EventHandler(this.UUPersonInfo_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
            this.panPerson.ResumeLayout(false);
            this.panPerson.PerformLayout();
            this.panComInfo.ResumeLayout(false);
            this.panComInfo.PerformLayout();
            this.panChangePwd.ResumeLayout(false);
            this.panChangePwd.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panBinding.ResumeLayout(false);
            this.panBinding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBinding)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picHead;
        private LeftTabHeader imageChange;
        private LeftTabHeader imageCom;
        private LeftTabHeader imagePerson;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ServiceDesktop.Controls.AutoCompleteEmail txtEmail;
        private ServiceDesktop.Controls.BasicTextBox txtMobile;
        private ServiceDesktop.Controls.BasicTextBox txtRealName;
        private ServiceDesktop.Controls.BasicTextBox txtNick;
        private System.Windows.Forms.Panel panPerson;
        private System.Windows.Forms.Panel panComInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panChangePwd;
        private ServiceDesktop.Controls.BasicTextBox txtNewPassword;
        public System.Windows.Forms.Label label9;
        private ServiceDesktop.Controls.BasicTextBox txtConfigPassword;
        public System.Windows.Forms.Label label10;
        private ServiceDesktop.Controls.BasicTextBox txtOldPassword;
        private ServiceDesktop.Controls.BasicTextBox txtUserId;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label txtServiceCode;
        private System.Windows.Forms.Label txtUSBKey;
        private System.Windows.Forms.Label txtEnterpriceName;
        private ServiceDesktop.Controls.BasicTextBox txtUserName;
        private ServiceDesktop.Controls.SimpleButton imageTextButton2;
        private ServiceDesktop.Controls.SimpleButton btnSubmit;
        private System.Windows.Forms.Panel panel2;
        private ServiceDesktop.Controls.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblQQ;
        private System.Windows.Forms.Label lblWechat;
        private ServiceDesktop.Controls.BasicTextBox txtQQ;
        private ServiceDesktop.Controls.BasicTextBox txtWechat;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblRole;
        private ServiceDesktop.Controls.BasicTextBox txtRole;
        private ServiceDesktop.Controls.BasicTextBox txtJob;
        private ServiceDesktop.Controls.BasicTextBox txtDepartment;
        private System.Windows.Forms.Panel panel3;
        private LeftTabHeader imageBinding;
        private System.Windows.Forms.Panel panBinding;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridView gridBinding;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSign;
        private System.Windows.Forms.DataGridViewLinkColumn colAction;
        private System.Windows.Forms.Label label14;
        private ServiceDesktop.Controls.BasicTextBox txtCompany;
        private System.Windows.Forms.Label lblEmailTip1;
        private System.Windows.Forms.Label lblEmailTip2;
        private System.Windows.Forms.Label lblMobileTip2;
        private System.Windows.Forms.Label lblMobileTip1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
