/*
 * Edits one patch subscription through a modal form: a "sub" element under
 * /configuration/csc/subscribinfo in the shared GloableVariables.ConfigDom. OnAdd and OnEdit
 * prepare the controls and open the dialog. The caption of btEdit doubles as the mode flag: "增加"
 * adds a new element, and "确定" rewrites the element whose subid is held in EditSubId. Saving, from
 * btEdit_Click or SaveValue, checks for duplicate subjects with IsExistSubObj and then calls
 * SaveToXmlFile, which turns each checkbox group into a pipe-joined code list. LoadProductTree
 * must run first, after the caller assigns setupDom and pinfoDom, because it fills the product and
 * version combos that SetDefaultCheck and saving depend on.
 */
using System;
using ServiceDesktop.Controls;
using UFIDA.SolroVan.Controls;
using UFIDA.SolroVan.SearchAndDownSpLib;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// Dialog whose state is spread across the designer controls, the mode caption on btEdit and
    /// the ctrlTriView tree instance, which several methods create or replace.
    /// </summary>
    public class SubEditForm : ServiceDesktop.Controls.FormBaseEx
    {
        /// <summary>
        /// Host panel for the module tree. Its Height is the open/closed flag: below 10 means
        /// closed, btSelect_Click opens it at 300, and ShrinkShow only collapses it when it is
        /// above 15.
        /// </summary>
        private System.Windows.Forms.Panel pnTest;
        private System.Windows.Forms.Button btSelect;
        /// <summary>
        /// Subscription subject. It must be non-empty and unique among the sub elements, and it is
        /// disabled while editing the entry whose subject is "默认订阅".
        /// </summary>
        private SimpleTextBox txtSubObject;
        private System.Windows.Forms.Label label1;
        private SimpleButton btCancel;
        /// <summary>
        /// Its Texts property is read as the add/edit mode by btEdit_Click, SaveToXmlFile,
        /// SaveValue and HasChanged, so changing either caption string changes behaviour.
        /// </summary>
        private SimpleButton btEdit;
        /// <summary>
        /// chkP1, chkP2 and chkP3 map to priority codes 1, 2 and 3 in the sppriority attribute.
        /// </summary>
        private System.Windows.Forms.CheckBox chkP3;
        private System.Windows.Forms.CheckBox chkP2;
        private System.Windows.Forms.CheckBox chkP1;
        private System.Windows.Forms.Label lblPriority;
        /// <summary>
        /// chkType1, chkType2 and chkType3 map to patch type codes 1, 2 and 3 in the sptype
        /// attribute.
        /// </summary>
        private System.Windows.Forms.CheckBox chkType2;
        private System.Windows.Forms.CheckBox chkType3;
        private System.Windows.Forms.CheckBox chkType1;
        private System.Windows.Forms.Label lblCategary;
        private System.Windows.Forms.Label lblSubModule;
        /// <summary>
        /// chkCn, chkTw and chkUs map to zh-cn, zh-tw and en-us in the language attribute.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUs;
        private System.Windows.Forms.CheckBox chkTw;
        private System.Windows.Forms.CheckBox chkCn;
        private System.Windows.Forms.Label lblLanguage;
        /// <summary>
        /// Holds at most one item, the installed version, added by FillTheProductBox.
        /// </summary>
        private System.Windows.Forms.ComboBox comboVersion;
        private System.Windows.Forms.Label lblVersion;
        /// <summary>
        /// Holds at most one item, the installed product, added by FillTheProductBox.
        /// </summary>
        private System.Windows.Forms.ComboBox comboPruduct;
        private System.Windows.Forms.Label lblPruduct;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// chkClient, chkDbServer and chkAppServer map to install-site codes 1, 2 and 3. They are
        /// set from the local setup file and then disabled, so the user cannot change them.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAppServer;
        private System.Windows.Forms.CheckBox chkDbServer;
        /// <summary>
        /// Read-only box whose mouse-down opens or closes the module tree, the same as btSelect.
        /// </summary>
        private System.Windows.Forms.TextBox txtSelect;
        private System.Windows.Forms.CheckBox chkClient;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Lower-cased "marjorversion" attribute of the local setup info, used as the product
        /// element's value when querying pinfoDom.
        /// </summary>
        private string productValue;
        /// <summary>
        /// Lower-cased "minorversion" attribute, matched against a version element under that
        /// product.
        /// </summary>
        private string versionValue;
        /// <summary>
        /// Lower-cased display text of the matched product element, which becomes the text of the
        /// combo item.
        /// </summary>
        private string productDisplay;
        private string versionDisplay;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is from Dispose() rather
            // than a finalizer. base.Dispose then releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubEditForm));
            this.pnTest = new System.Windows.Forms.Panel();
            this.btSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btCancel = new SimpleButton();
            this.btEdit = new SimpleButton();
            this.chkP3 = new System.Windows.Forms.CheckBox();
            this.chkP2 = new System.Windows.Forms.CheckBox();
            this.chkP1 = new System.Windows.Forms.CheckBox();
            this.lblPriority = new System.Windows.Forms.Label();
            this.chkType2 = new System.Windows.Forms.CheckBox();
            this.chkType3 = new System.Windows.Forms.CheckBox();
            this.chkType1 = new System.Windows.Forms.CheckBox();
            this.lblCategary = new System.Windows.Forms.Label();
            this.lblSubModule = new System.Windows.Forms.Label();
            this.chkUs = new System.Windows.Forms.CheckBox();
            this.chkTw = new System.Windows.Forms.CheckBox();
            this.chkCn = new System.Windows.Forms.CheckBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.comboVersion = new System.Windows.Forms.ComboBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.comboPruduct = new System.Windows.Forms.ComboBox();
            this.lblPruduct = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAppServer = new System.Windows.Forms.CheckBox();
            this.chkDbServer = new System.Windows.Forms.CheckBox();
            this.txtSelect = new System.Windows.Forms.TextBox();
            this.chkClient = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSubObject = new SimpleTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnTest
            // 
            this.pnTest.BackColor = System.Drawing.Color.Transparent;
            this.pnTest.Location = new System.Drawing.Point(288, 84);
            this.pnTest.Name = "pnTest";
            this.pnTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnTest.Size = new System.Drawing.Size(315, 5);
            this.pnTest.TabIndex = 85;
            this.pnTest.TabStop = true;
            // 
            // btSelect
            // 
            this.btSelect.BackColor = System.Drawing.SystemColors.Control;
            this.btSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btSelect.BackgroundImage")));
            this.btSelect.Location = new System.Drawing.Point(585, 61);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(18, 23);
            this.btSelect.TabIndex = 87;
            this.btSelect.UseVisualStyleBackColor = false;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(38, 36);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 83;
            this.label1.Text = "订阅主题：";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btCancel.Location = new System.Drawing.Point(533, 263);
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btCancel.Size = new System.Drawing.Size(61, 22);
            this.btCancel.TabIndex = 82;
            this.btCancel.Texts = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btEdit
            // 
            this.btEdit.BackColor = System.Drawing.Color.Transparent;
            this.btEdit.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btEdit.Location = new System.Drawing.Point(437, 263);
            this.btEdit.Name = "btEdit";
            this.btEdit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btEdit.Size = new System.Drawing.Size(61, 22);
            this.btEdit.TabIndex = 81;
            this.btEdit.Texts = "增加";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // chkP3
            // 
            this.chkP3.BackColor = System.Drawing.Color.Transparent;
            this.chkP3.Checked = true;
            this.chkP3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkP3.Location = new System.Drawing.Point(327, 212);
            this.chkP3.Name = "chkP3";
            this.chkP3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkP3.Size = new System.Drawing.Size(85, 19);
            this.chkP3.TabIndex = 80;
            this.chkP3.Text = "选择安装";
            this.chkP3.UseVisualStyleBackColor = false;
            // 
            // chkP2
            // 
            this.chkP2.BackColor = System.Drawing.Color.Transparent;
            this.chkP2.Checked = true;
            this.chkP2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkP2.Location = new System.Drawing.Point(218, 212);
            this.chkP2.Name = "chkP2";
            this.chkP2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkP2.Size = new System.Drawing.Size(79, 19);
            this.chkP2.TabIndex = 79;
            this.chkP2.Text = "建议安装";
            this.chkP2.UseVisualStyleBackColor = false;
            // 
            // chkP1
            // 
            this.chkP1.BackColor = System.Drawing.Color.Transparent;
            this.chkP1.Checked = true;
            this.chkP1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkP1.Location = new System.Drawing.Point(112, 212);
            this.chkP1.Name = "chkP1";
            this.chkP1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkP1.Size = new System.Drawing.Size(77, 19);
            this.chkP1.TabIndex = 78;
            this.chkP1.Text = "必须安装";
            this.chkP1.UseVisualStyleBackColor = false;
            // 
            // lblPriority
            // 
            this.lblPriority.BackColor = System.Drawing.Color.Transparent;
            this.lblPriority.Location = new System.Drawing.Point(36, 214);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPriority.Size = new System.Drawing.Size(68, 19);
            this.lblPriority.TabIndex = 77;
            this.lblPriority.Text = "安装级别：";
            this.lblPriority.Click += new System.EventHandler(this.lblPriority_Click);
            // 
            // chkType2
            // 
            this.chkType2.BackColor = System.Drawing.Color.Transparent;
            this.chkType2.Checked = true;
            this.chkType2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkType2.Location = new System.Drawing.Point(218, 171);
            this.chkType2.Name = "chkType2";
            this.chkType2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkType2.Size = new System.Drawing.Size(75, 19);
            this.chkType2.TabIndex = 76;
            this.chkType2.Text = "脚本错误";
            this.chkType2.UseVisualStyleBackColor = false;
            // 
            // chkType3
            // 
            this.chkType3.BackColor = System.Drawing.Color.Transparent;
            this.chkType3.Checked = true;
            this.chkType3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkType3.Location = new System.Drawing.Point(327, 169);
            this.chkType3.Name = "chkType3";
            this.chkType3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkType3.Size = new System.Drawing.Size(76, 23);
            this.chkType3.TabIndex = 75;
            this.chkType3.Text = "需求变动";
            this.chkType3.UseVisualStyleBackColor = false;
            // 
            // chkType1
            // 
            this.chkType1.BackColor = System.Drawing.Color.Transparent;
            this.chkType1.Checked = true;
            this.chkType1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkType1.Location = new System.Drawing.Point(112, 171);
            this.chkType1.Name = "chkType1";
            this.chkType1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkType1.Size = new System.Drawing.Size(82, 19);
            this.chkType1.TabIndex = 74;
            this.chkType1.Text = "系统Bug";
            this.chkType1.UseVisualStyleBackColor = false;
            // 
            // lblCategary
            // 
            this.lblCategary.BackColor = System.Drawing.Color.Transparent;
            this.lblCategary.Location = new System.Drawing.Point(37, 173);
            this.lblCategary.Name = "lblCategary";
            this.lblCategary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCategary.Size = new System.Drawing.Size(76, 19);
            this.lblCategary.TabIndex = 73;
            this.lblCategary.Text = "补丁类型：";
            this.lblCategary.Click += new System.EventHandler(this.lblCategary_Click);
            // 
            // lblSubModule
            // 
            this.lblSubModule.BackColor = System.Drawing.Color.Transparent;
            this.lblSubModule.Location = new System.Drawing.Point(38, 99);
            this.lblSubModule.Name = "lblSubModule";
            this.lblSubModule.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSubModule.Size = new System.Drawing.Size(66, 19);
            this.lblSubModule.TabIndex = 72;
            this.lblSubModule.Text = "安装位置：";
            this.lblSubModule.Click += new System.EventHandler(this.lblSubModule_Click);
            // 
            // chkUs
            // 
            this.chkUs.BackColor = System.Drawing.Color.Transparent;
            this.chkUs.Checked = true;
            this.chkUs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUs.Location = new System.Drawing.Point(327, 134);
            this.chkUs.Name = "chkUs";
            this.chkUs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkUs.Size = new System.Drawing.Size(58, 19);
            this.chkUs.TabIndex = 71;
            this.chkUs.Text = "英文";
            this.chkUs.UseVisualStyleBackColor = false;
            // 
            // chkTw
            // 
            this.chkTw.BackColor = System.Drawing.Color.Transparent;
            this.chkTw.Checked = true;
            this.chkTw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTw.Location = new System.Drawing.Point(218, 134);
            this.chkTw.Name = "chkTw";
            this.chkTw.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkTw.Size = new System.Drawing.Size(79, 19);
            this.chkTw.TabIndex = 70;
            this.chkTw.Text = "繁体中文";
            this.chkTw.UseVisualStyleBackColor = false;
            // 
            // chkCn
            // 
            this.chkCn.BackColor = System.Drawing.Color.Transparent;
            this.chkCn.Checked = true;
            this.chkCn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCn.Location = new System.Drawing.Point(112, 134);
            this.chkCn.Name = "chkCn";
            this.chkCn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkCn.Size = new System.Drawing.Size(77, 19);
            this.chkCn.TabIndex = 69;
            this.chkCn.Text = "简体中文";
            this.chkCn.UseVisualStyleBackColor = false;
            // 
            // lblLanguage
            // 
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Location = new System.Drawing.Point(60, 136);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLanguage.Size = new System.Drawing.Size(44, 16);
            this.lblLanguage.TabIndex = 68;
            this.lblLanguage.Text = "语言：";
            this.lblLanguage.Click += new System.EventHandler(this.lblLanguage_Click);
            // 
            // comboVersion
            // 
            this.comboVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVersion.ItemHeight = 12;
            this.comboVersion.Location = new System.Drawing.Point(112, 66);
            this.comboVersion.Name = "comboVersion";
            this.comboVersion.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboVersion.Size = new System.Drawing.Size(89, 20);
            this.comboVersion.TabIndex = 67;
            this.comboVersion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboVersion_MouseDown);
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(37, 70);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVersion.Size = new System.Drawing.Size(43, 16);
            this.lblVersion.TabIndex = 66;
            this.lblVersion.Text = "版本：";
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // comboPruduct
            // 
            this.comboPruduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPruduct.ItemHeight = 12;
            this.comboPruduct.Location = new System.Drawing.Point(352, 31);
            this.comboPruduct.Name = "comboPruduct";
            this.comboPruduct.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboPruduct.Size = new System.Drawing.Size(102, 20);
            this.comboPruduct.TabIndex = 65;
            this.comboPruduct.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboPruduct_MouseDown);
            // 
            // lblPruduct
            // 
            this.lblPruduct.BackColor = System.Drawing.Color.Transparent;
            this.lblPruduct.Location = new System.Drawing.Point(301, 35);
            this.lblPruduct.Name = "lblPruduct";
            this.lblPruduct.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPruduct.Size = new System.Drawing.Size(45, 16);
            this.lblPruduct.TabIndex = 64;
            this.lblPruduct.Text = "产品：";
            this.lblPruduct.Click += new System.EventHandler(this.lblPruduct_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(213, 66);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.TabIndex = 88;
            this.label6.Text = "功能模块：";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // chkAppServer
            // 
            this.chkAppServer.BackColor = System.Drawing.Color.Transparent;
            this.chkAppServer.Location = new System.Drawing.Point(327, 97);
            this.chkAppServer.Name = "chkAppServer";
            this.chkAppServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkAppServer.Size = new System.Drawing.Size(91, 19);
            this.chkAppServer.TabIndex = 90;
            this.chkAppServer.Text = "应用服务器";
            this.chkAppServer.UseVisualStyleBackColor = false;
            // 
            // chkDbServer
            // 
            this.chkDbServer.BackColor = System.Drawing.Color.Transparent;
            this.chkDbServer.Location = new System.Drawing.Point(218, 97);
            this.chkDbServer.Name = "chkDbServer";
            this.chkDbServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDbServer.Size = new System.Drawing.Size(104, 19);
            this.chkDbServer.TabIndex = 91;
            this.chkDbServer.Text = "数据库服务器";
            this.chkDbServer.UseVisualStyleBackColor = false;
            // 
            // txtSelect
            // 
            this.txtSelect.BackColor = System.Drawing.SystemColors.Window;
            this.txtSelect.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtSelect.Location = new System.Drawing.Point(288, 64);
            this.txtSelect.Name = "txtSelect";
            this.txtSelect.ReadOnly = true;
            this.txtSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSelect.Size = new System.Drawing.Size(297, 21);
            this.txtSelect.TabIndex = 86;
            this.txtSelect.Text = "选择";
            this.txtSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtSelect_MouseDown);
            // 
            // chkClient
            // 
            this.chkClient.BackColor = System.Drawing.Color.Transparent;
            this.chkClient.Location = new System.Drawing.Point(112, 98);
            this.chkClient.Name = "chkClient";
            this.chkClient.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkClient.Size = new System.Drawing.Size(71, 19);
            this.chkClient.TabIndex = 89;
            this.chkClient.Text = "客户端";
            this.chkClient.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnTest);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkClient);
            this.panel1.Controls.Add(this.btSelect);
            this.panel1.Controls.Add(this.txtSelect);
            this.panel1.Controls.Add(this.txtSubObject);
            this.panel1.Controls.Add(this.chkDbServer);
            this.panel1.Controls.Add(this.chkAppServer);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.btEdit);
            this.panel1.Controls.Add(this.lblPruduct);
            this.panel1.Controls.Add(this.chkP3);
            this.panel1.Controls.Add(this.comboPruduct);
            this.panel1.Controls.Add(this.chkP2);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.chkP1);
            this.panel1.Controls.Add(this.comboVersion);
            this.panel1.Controls.Add(this.lblPriority);
            this.panel1.Controls.Add(this.lblLanguage);
            this.panel1.Controls.Add(this.chkType2);
            this.panel1.Controls.Add(this.chkCn);
            this.panel1.Controls.Add(this.chkType3);
            this.panel1.Controls.Add(this.chkTw);
            this.panel1.Controls.Add(this.chkType1);
            this.panel1.Controls.Add(this.chkUs);
            this.panel1.Controls.Add(this.lblCategary);
            this.panel1.Controls.Add(this.lblSubModule);
            this.panel1.Location = new System.Drawing.Point(1, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 298);
            this.panel1.TabIndex = 92;
            // 
            // txtSubObject
            // 
            this.txtSubObject.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtSubObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSubObject.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            this.txtSubObject.Location = new System.Drawing.Point(112, 32);
            this.txtSubObject.Name = "txtSubObject";
            this.txtSubObject.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSubObject.Size = new System.Drawing.Size(178, 21);
            this.txtSubObject.TabIndex = 84;
            this.txtSubObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtSubObject_MouseDown);
            // 
            // SubEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(627, 335);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SubEditForm";
            this.Load += new System.EventHandler(this.SubEditForm_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// subid of the entry being edited, set by OnEdit. Edit-mode saves use it to find the node
        /// and to exclude that node from the duplicate-subject check. It stays empty until OnEdit
        /// runs.
        /// </summary>
        private string EditSubId="";
        /// <summary>
        /// Module tree, created lazily in several places and replaced by ClearAllCheckBox, so code
        /// should read the field each time rather than keep an old reference. While it is null,
        /// saving writes an empty module attribute.
        /// </summary>
        private CtrlTriView ctrlTriView = null;
        /// <summary>
        /// Must be assigned by the caller before LoadProductTree; FillTheProductBox queries it but
        /// never creates it.
        /// </summary>
        internal System.Xml.XmlDocument pinfoDom = null;//产品信息树
        /// <summary>
        /// Must be a non-null XmlDocument before LoadProductTree; FillTheProductBox loads the setup
        /// info file into it, replacing any earlier content.
        /// </summary>
        internal System.Xml.XmlDocument setupDom = null;//安装信息树

        public SubEditForm()
        {
            InitializeComponent();
        }

        private void SubEditForm_Load(object sender, System.EventArgs e)
        {             
        }

        /// <summary>
        /// 加载产品信息树到窗体的comboBox控件，并且加载模块树的入口方法
        /// </summary>
        internal void LoadProductTree()
        {
            txtSelect.BackColor = System.Drawing.Color.White;
            try
            {                
                // Runs synchronously before the worker starts, so a failure here shows the message
                // box and no tree thread is started.
                FillTheProductBox();//填充产品组合框
                // The worker thread hands the tree work back to this form's thread, which needs a
                // window handle to receive it.
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }
                //开一新的线程
                System.Threading.ThreadStart ts = new System.Threading.ThreadStart(InitMyTree);
                // The thread is neither joined nor marked as background. LoadProductTree returns
                // at once, and the tree is built later through InitMyTree; as a foreground thread
                // it keeps the process alive until InitMyTree returns.
                System.Threading.Thread th = new System.Threading.Thread(ts);
                th.Start();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("获取安装产品信息的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 填充产品
        /// </summary>
        private void FillTheProductBox()
        {
            UFIDA.SolroVan.CommonLib.LogManager.WriteLogFile("填充本机安装的产品信息 FillTheProductBox() ");
            try
            {
                // A missing file, or a missing setupinfo node, raises an exception that the catch
                // below logs and rethrows with a prefix.
                setupDom.Load(UFIDA.SolroVan.CommonLib.ConfigFiles.SolroVanInfo);
                System.Xml.XmlElement node = (System.Xml.XmlElement)setupDom.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                // installsite is a pipe list such as "1|3", which checks the client and app server
                // boxes. Unknown codes are ignored, and boxes are only ever checked here, never
                // unchecked.
                string[] strSite = node.Attributes.GetNamedItem("installsite").Value.Trim().Split(new char[] { '|' });
                int length = strSite.Length;
                for (int i = 0; i < length; i++)
                {
                    if (strSite[i] == "1")
                        chkClient.Checked = true;
                    else if (strSite[i] == "2")
                        chkDbServer.Checked = true;
                    else if (strSite[i] == "3")
                        chkAppServer.Checked = true;
                }
                // Disabled after being set, so the install site always reflects the local setup
                // and SaveToXmlFile writes those values back.
                chkClient.Enabled = false;
                chkAppServer.Enabled = false;
                chkDbServer.Enabled = false;
                // GetAttribute returns an empty string for a missing attribute, so the XPath below
                // then simply finds no product.
                productValue = node.GetAttribute("marjorversion").Trim().ToLower();
                versionValue = node.GetAttribute("minorversion").Trim().ToLower();
                node = null;

                System.Xml.XmlElement node2 = (System.Xml.XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + productValue + "']");
                // With no matching product, both combos stay empty. SetDefaultCheck and
                // SaveToXmlFile need one selected item in each combo and will throw in that case.
                if (node2 == null)
                {
                    return;
                }
                productDisplay = node2.GetAttribute("display").Trim().ToLower();
                // Pairs the display text with the product's standardcode attribute; SaveToXmlFile
                // later writes the item's Value as the product attribute.
                MyItem pteroductMyItem = new MyItem(productDisplay, node2.Attributes.GetNamedItem("standardcode").Value.Trim());
                comboPruduct.Items.Add(pteroductMyItem);
                comboPruduct.SelectedIndex = 0;
                // The version is searched under the same product, so it matches only when both the
                // product value and the version value equal the lower-cased setup values.
                node2 = (System.Xml.XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + productValue + "']/version[@value='" + versionValue + "']");
                if (node2 == null)
                {
                    return;
                }
                versionDisplay = node2.GetAttribute("display").Trim().ToLower();
                MyItem versionMyItem = new MyItem(versionDisplay, node2.Attributes.GetNamedItem("standardcode").Value.Trim());
                comboVersion.Items.Add(versionMyItem);
                comboVersion.SelectedIndex = 0;
                node2 = null;              
            }
            catch (System.Exception ex)
            {
                UFIDA.SolroVan.CommonLib.LogManager.WriteLogFile(ex, true);
                // Logged here, then rethrown so that LoadProductTree can show it to the user.
                throw new System.Exception("填充本机安装的产品信息的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// 初始化模块树到UserControl控件
        /// </summary>
        private void InitMyTree()
        {
            try
            {
                // A tree already created by btSelect_Click or OnEdit is reused and reinitialised,
                // not replaced. The work runs on the form's own thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    if (ctrlTriView == null)
                    {
                        ctrlTriView = new CtrlTriView();
                    }
                    ctrlTriView.InitMyTree();
                }));
            }
            catch (System.Exception ex)
            {
                // This runs on a worker thread, so the exception is logged here rather than
                // rethrown.
                UFIDA.SolroVan.CommonLib.LogManager.WriteLogFile(ex, true);
            }
        }
        /// <summary>
        /// 判断订阅模块树形控件是否在展现状态，如果是则把它收回
        /// </summary>
        public void ShrinkShow()
        {
            try
            {
                // Only heights above 15 count as open. Collapsing sets the height to 1 and hides
                // the panel, which puts it under the threshold of 10 that btSelect_Click uses to
                // reopen it.
                if (pnTest.Height > 15)
                {
                    pnTest.Height = 1;
                    pnTest.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("判断订阅模块树形控件是否在展现状态，如果是则把它收回的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// 把用户提交的信息保存到xml文件中，当点击增加按钮或确定按钮时调用
        /// </summary>
        private void btEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                //判断订阅模块树形控件是否在展现状态，如果是则把它收回
                ShrinkShow();
                //判断订阅主题是否空
                if (txtSubObject.Text.Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("订阅主题不能为空！", "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtSubObject.Focus();
                    return;
                }
                // Add mode makes a fresh GUID first, so IsExistSubObj excludes no existing node.
                // The new element is appended only after SaveToXmlFile accepts every group.
                if (btEdit.Texts.Trim() == "增加")
                {
                    try
                    {
                        string mySubId = System.Guid.NewGuid().ToString();
                        if (IsExistSubObj(txtSubObject.Text.Trim(), mySubId))
                        {
                            System.Windows.Forms.MessageBox.Show("该订阅主题已经存在！", "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            txtSubObject.Focus();
                            return;
                        }
                        string Msg = "";
                        // If this path is missing, subInfoNode is null, and AppendChild below
                        // throws into the add-failure message.
                        System.Xml.XmlElement subInfoNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                        //创建新节点
                        System.Xml.XmlElement newSubNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.CreateNode(System.Xml.XmlNodeType.Element, "sub", null);
                        newSubNode.SetAttribute("subid", mySubId);
                        // Returns null with Msg naming the first empty checkbox group; the element
                        // was never attached, so ConfigDom stays unchanged.
                        newSubNode = SaveToXmlFile(newSubNode, out Msg);
                        if (newSubNode == null)
                        {
                            System.Windows.Forms.MessageBox.Show(Msg, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        // Changes ConfigDom in memory only; nothing in this method writes it to
                        // disk.
                        subInfoNode.AppendChild(newSubNode);
                        // PreserveWhitespace affects only later Load or Save calls on ConfigDom,
                        // not nodes already in memory.
                        GloableVariables.ConfigDom.PreserveWhitespace = true;
                        // Close does not leave the method. Execution continues through the confirm
                        // test, which is skipped because the caption is still the add caption,
                        // then into ClearAllCheckBox and a second Close.
                        this.Close();
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("增加订阅失败！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }                    
                }
                // This test runs after the add branch, so resetting the caption to "增加" inside it
                // cannot send control back into the add branch.
                if (btEdit.Texts.Trim() == "确定")
                {
                    try
                    {
                        // The node being edited is excluded through EditSubId, so saving with its
                        // own unchanged subject is allowed.
                        if (IsExistSubObj(txtSubObject.Text.Trim(), EditSubId))
                        {
                            System.Windows.Forms.MessageBox.Show("该订阅主题已经存在！", "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            txtSubObject.Focus();
                            return;
                        }
                        string Msg = "";
                        System.Xml.XmlElement myNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + EditSubId + "']");
                        // The node is already part of ConfigDom, so attributes that SaveToXmlFile
                        // writes before reaching an empty group stay on it even when null is
                        // returned.
                        myNode = SaveToXmlFile(myNode, out Msg);
                        if (myNode == null)
                        {
                            System.Windows.Forms.MessageBox.Show(Msg, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        GloableVariables.ConfigDom.PreserveWhitespace = true;
                        // Returning the caption to add mode means HasChanged and SaveValue no
                        // longer treat the form as editing.
                        btEdit.Texts = "增加";
                        this.Close();
                    }
                    catch (System.Exception ex)
                    {
                        string msg = ex.Message;
                        System.Windows.Forms.MessageBox.Show("修改订阅失败！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                // Reached after either branch, including after a caught failure, and also when the
                // caption matches neither mode.
                ClearAllCheckBox();//把控件设为默认状态
                this.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("把用户提交的信息保存到xml文件中的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        private System.Xml.XmlElement SaveToXmlFile(System.Xml.XmlElement subNode,out string Msg)
        {
            try
            {
                // Writes into the given element in a fixed order: subject, flags, product,
                // version, language, module, install site, type, priority.
                subNode.SetAttribute("subobject", txtSubObject.Text.Trim());
                if (btEdit.Texts.Trim() == "增加")
                {
                    // New entries start with isdefault and enabled both set to "n".
                    subNode.SetAttribute("isdefault", "n");//默认订阅
                    subNode.SetAttribute("enabled", "n");//可用否
                }
                else
                {
                    // Edit mode writes the current values back unchanged. A missing attribute
                    // makes GetNamedItem return null, and the resulting exception is rethrown
                    // below with a prefix.
                    subNode.SetAttribute("isdefault", subNode.Attributes.GetNamedItem("isdefault").Value.Trim());
                    subNode.SetAttribute("enabled", subNode.Attributes.GetNamedItem("enabled").Value.Trim());
                }
                // Casting SelectedItem requires an item to be selected; an empty combo makes this
                // line throw.
                subNode.SetAttribute("product", ((MyItem)comboPruduct.SelectedItem).Value);
                subNode.SetAttribute("version", ((MyItem)comboVersion.SelectedItem).Value);
                // Every group is built the same way: codes of the checked boxes in a fixed order,
                // joined by '|'. For example, chkCn and chkUs checked give "zh-cn|en-us", and
                // chkTw alone gives "zh-tw".
                string sLanguage = "";
                if (chkCn.Checked)
                {
                    sLanguage = "zh-cn";
                }
                if (chkTw.Checked)
                {
                    if (sLanguage.Trim().Length == 0)
                    {
                        sLanguage = "zh-tw";
                    }
                    else
                    {
                        sLanguage += "|zh-tw";
                    }
                }
                if (chkUs.Checked)
                {
                    if (sLanguage.Trim().Length == 0)
                    {
                        sLanguage = "en-us";
                    }
                    else
                    {
                        sLanguage += "|en-us";
                    }
                }
                // An empty group stops the save with a message; later groups are neither checked
                // nor written.
                if (sLanguage.Trim().Length == 0)
                {
                    Msg = "最少选择一种语言!";
                    return null;
                }
                subNode.SetAttribute("language", sLanguage);
                string sModules = "";
                string sModulesSitemap = "";
                // If no tree has been created yet, the module attribute is written as an empty
                // string.
                if (ctrlTriView != null)
                {
                    ctrlTriView.GetAllCheckedNode(out sModules, out sModulesSitemap);
                }
                subNode.SetAttribute("module", sModules);
                string sInstallSite = "";
                // Because these boxes are locked, the value mirrors the local setup, for example
                // "1|3" for client plus app server.
                if (chkClient.Checked)
                {
                    sInstallSite = "1";
                }
                if (chkDbServer.Checked)
                {
                    if (sInstallSite.Trim().Length == 0)
                    {
                        sInstallSite = "2";
                    }
                    else
                    {
                        sInstallSite += "|2";
                    }
                }
                if (chkAppServer.Checked)
                {
                    if (sInstallSite.Trim().Length == 0)
                    {
                        sInstallSite = "3";
                    }
                    else
                    {
                        sInstallSite += "|3";
                    }
                }
                if (sInstallSite.Trim().Length == 0)
                {
                    Msg = "最少选择一种安装位置!";
                    return null;
                }
                subNode.SetAttribute("installsite", sInstallSite);
                string sSptype = "";
                // chkType1 gives 1, chkType2 gives 2 and chkType3 gives 3. With only the first and
                // third checked, the result is "1|3".
                if (chkType1.Checked)
                {
                    sSptype = "1";
                }
                if (chkType2.Checked)
                {
                    if (sSptype.Trim().Length == 0)
                    {
                        sSptype = "2";
                    }
                    else
                    {
                        sSptype += "|2";
                    }
                }
                if (chkType3.Checked)
                {
                    if (sSptype.Trim().Length == 0)
                    {
                        sSptype = "3";
                    }
                    else
                    {
                        sSptype += "|3";
                    }
                }
                if (sSptype.Trim().Length == 0)
                {
                    Msg = "最少选择一种补丁类型!";
                    return null;
                }
                subNode.SetAttribute("sptype", sSptype);
                string sSppriority = "";
                // Same scheme for priority. With SetDefaultCheck's defaults only chkP1 is checked,
                // which gives "1".
                if (chkP1.Checked)
                {
                    sSppriority = "1";
                }
                if (chkP2.Checked)
                {
                    if (sSppriority.Trim().Length == 0)
                    {
                        sSppriority = "2";
                    }
                    else
                    {
                        sSppriority += "|2";
                    }
                }
                if (chkP3.Checked)
                {
                    if (sSppriority.Trim().Length == 0)
                    {
                        sSppriority = "3";
                    }
                    else
                    {
                        sSppriority += "|3";
                    }
                }
                if (sSppriority.Trim().Length == 0)
                {
                    Msg = "最少选择一种补丁优先级!";
                    return null;
                }
                subNode.SetAttribute("sppriority", sSppriority);
                // "OK" marks success; callers test the returned node for null rather than this
                // text.
                Msg = "OK";
                return subNode;
            }
            catch (System.Exception ex)
            {
                // Wraps any failure, such as a null combo selection or a missing attribute, with a
                // prefix; btEdit_Click catches it and shows it.
                throw new System.Exception("把增加或者修改的节点保存在xml文件中的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// 把控件设为默认状态并关闭控件
        /// </summary>
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Resets the fields before closing, so the same form instance opens clean next
                // time.
                SetDefaultCheck();
                this.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("取消的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 把控件设为默认状态
        /// </summary>
        private void SetDefaultCheck()
        {
            // The defaults are simplified Chinese only, priority 1, and types 1 and 3. The
            // install-site boxes are left as they are.
            try
            {
                //判断订阅模块树形控件是否在展现状态，如果是则把它收回
                ShrinkShow();
                txtSubObject.Text = "";
                txtSubObject.Enabled = true;
                // Both combos need at least one item, which LoadProductTree provides. Otherwise
                // setting index 0 throws, and the exception is rethrown with its message only.
                comboPruduct.SelectedIndex = 0;
                comboVersion.SelectedIndex = 0;
                // Reuses the current tree if one exists and runs InitMyTree on it again for the
                // new subscription.
                if (ctrlTriView == null)
                {
                    ctrlTriView = new CtrlTriView();
                }
                ctrlTriView.InitMyTree();
                chkCn.Checked = true;
                chkTw.Checked = false;
                chkUs.Checked = false;
                chkP1.Checked = true;
                chkP2.Checked = false;
                chkP3.Checked = false;
                chkType1.Checked = true;
                chkType2.Checked = false;
                chkType3.Checked = true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 显示下级模块的列表
        /// </summary>
        private void btSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Heights under 10 count as closed. The designer starts the panel at 5, so the
                // first click opens it.
                if (pnTest.Height < 10)
                {
                    //显示下级部门列表
                    pnTest.Visible = true;
                    pnTest.Height = 300;
                    // Only a tree created here gets Dock Fill and a height; trees made by other
                    // methods are added to the panel as they are.
                    if (ctrlTriView ==null)
                    {
                        ctrlTriView = new CtrlTriView();
                        ctrlTriView.Height = pnTest.Height;
                        ctrlTriView.Dock = System.Windows.Forms.DockStyle.Fill;
                    }                
                    // Clearing first keeps a single tree in the panel and replaces any older
                    // instance left there after ClearAllCheckBox swapped ctrlTriView.
                    pnTest.Controls.Clear();
                    pnTest.Controls.Add(ctrlTriView);
                    pnTest.Focus();
                }
                else
                {
                    //隐藏下级部门列表
                    ShrinkShow();
                }                
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        private void txtSelect_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Forwards to btSelect_Click, so pressing on the read-only text opens or closes
                // the tree the same way.
                btSelect_Click(sender, e);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 增加一个订阅
        /// </summary>
        internal void OnAdd()
        {
            // Opens the dialog modally in add mode; ShowDialog blocks until the form closes. The
            // caption is set before it, so saves take the add path.
            this.Text = "增加补丁订阅";
            ShrinkShow();
            // Also collapses the tree again and requires the combos to be filled.
            SetDefaultCheck();
            btEdit.Texts = "增加";
            this.ShowDialog();
        }
        /// <summary>
        /// 编辑一个订阅
        /// </summary>
        /// <param name="item">ListView的选中节点</param>
        internal void OnEdit(SubItem item)
        {
            try
            {
                this.Text = "修改补丁订阅";
                ShrinkShow();
                // Looks the entry up with item.Value as its subid. An unknown id gives null, the
                // next attribute read throws, the message box appears and the dialog is not shown.
                System.Xml.XmlElement subNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + item.Value + "']");
                // Created here only so that a tree exists; ClearAllCheckBox below replaces it with
                // a fresh instance, and that fresh one is what SetValue fills.
                if (ctrlTriView == null)
                {
                    ctrlTriView = new CtrlTriView();
                }
                // Clears the boxes first so that only codes stored on the entry end up checked.
                // The three install-site boxes are not cleared, and below they are only ever set
                // to checked.
                ClearAllCheckBox();//把控件设为默认状态
                EditSubId = subNode.Attributes.GetNamedItem("subid").Value.Trim();
                txtSubObject.Text = subNode.Attributes.GetNamedItem("subobject").Value.Trim();
                // The entry whose subject is "默认订阅" keeps its name because the box is disabled.
                if (txtSubObject.Text.Trim() == "默认订阅")
                    txtSubObject.Enabled = false;
                else
                    txtSubObject.Enabled = true;
                string sInstallSite = subNode.Attributes.GetNamedItem("installsite").Value.Trim();
                string[] strValue = sInstallSite.Split(new char[] { '|' });
                int length = strValue.Length;
                for (int i = 0; i < length; i++)
                {
                    // Install-site, type and priority codes are compared exactly; a code such as "
                    // 1" with a space would check nothing.
                    if (strValue[i] == "1")
                        chkClient.Checked = true;
                    if (strValue[i] == "2")
                        chkDbServer.Checked = true;
                    if (strValue[i] == "3")
                        chkAppServer.Checked = true;
                }
                string sLanguage = subNode.Attributes.GetNamedItem("language").Value.Trim();
                string[] strLanguageValue = sLanguage.Split(new char[] { '|' });
                length = strLanguageValue.Length;
                for (int i = 0; i < length; i++)
                {
                    // Language codes compare case-insensitively through ToUpper, so a stored
                    // "ZH-CN" still checks chkCn.
                    if (strLanguageValue[i].ToUpper() == "zh-cn".ToUpper())
                        chkCn.Checked = true;
                    if (strLanguageValue[i].ToUpper() == "zh-tw".ToUpper())
                        chkTw.Checked = true;
                    if (strLanguageValue[i].ToUpper() == "en-us".ToUpper())
                        chkUs.Checked = true;
                }
                string sSptype = subNode.Attributes.GetNamedItem("sptype").Value.Trim();
                string[] sStrSptype = sSptype.Split(new char[] { '|' });
                length = sStrSptype.Length;
                for (int i = 0; i < length; i++)
                {
                    if (sStrSptype[i] == "1")
                        chkType1.Checked = true;
                    if (sStrSptype[i] == "2")
                        chkType2.Checked = true;
                    if (sStrSptype[i] == "3")
                        chkType3.Checked = true;
                }
                string sSppriority = subNode.Attributes.GetNamedItem("sppriority").Value.Trim();
                string[] strSppriority = sSppriority.Split(new char[] { '|' });
                length = strSppriority.Length;
                for (int i = 0; i < length; i++)
                {
                    if (strSppriority[i] == "1")
                        chkP1.Checked = true;
                    if (strSppriority[i] == "2")
                        chkP2.Checked = true;
                    if (strSppriority[i] == "3")
                        chkP3.Checked = true;
                }
                // Hands the stored module list to the fresh tree created by ClearAllCheckBox.
                ctrlTriView.SetValue(subNode.Attributes.GetNamedItem("module").Value.Trim(), true);
                // The caption is set last, so a failure while loading leaves the previous mode in
                // place and shows no dialog.
                btEdit.Texts = "确定";
                this.ShowDialog();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("加载信息的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 把控件设为默认状态
        /// </summary>
        public void ClearAllCheckBox()
        {
            // Unchecks every option box except the install-site ones and empties the subject.
            // Until something is checked again, saving fails at the language group.
            try
            {
                chkP1.Checked = false;
                chkP2.Checked = false;
                chkP3.Checked = false;
                chkTw.Checked = false;
                chkCn.Checked = false;
                chkUs.Checked = false;
                chkType1.Checked = false;
                chkType2.Checked = false;
                chkType3.Checked = false;
                txtSubObject.Text = "";
                // The new tree replaces the old one without InitMyTree. The old instance can
                // remain inside pnTest until btSelect_Click clears the panel and adds the current
                // one.
                ctrlTriView = new CtrlTriView();
                txtSubObject.Enabled = true;   
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("把控件设为默认状态的过程中出现异常->" + ex.Message);
            }
        } 

        /// <summary>
        /// Label clicks, and mouse-downs on the subject box and both combos, only collapse the
        /// module tree, so clicking elsewhere in the form closes it.
        /// </summary>
        private void label1_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblPruduct_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblVersion_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void label6_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblLanguage_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblSubModule_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblCategary_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void lblPriority_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void txtSubObject_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void comboPruduct_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void comboVersion_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 把用户提交的信息保存到xml文件中
        /// </summary>
        public bool SaveValue(out string Msg)
        {
            try
            {
                // Follows the same save paths as btEdit_Click for callers without a click. It
                // returns false with Msg for a duplicate or an empty group, and it never shows a
                // message or closes the form. In add mode an empty subject skips saving entirely.
                if (btEdit.Texts.Trim() == "增加" && txtSubObject.Text.Trim().Length != 0)
                {
                    try
                    {
                        string mySubId = System.Guid.NewGuid().ToString();
                        if (IsExistSubObj(txtSubObject.Text.Trim(), mySubId))
                        {
                            Msg = "该订阅主题已经存在！";
                            txtSubObject.Focus();
                            return false;
                        }
                        System.Xml.XmlElement subInfoNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                        //创建新节点
                        System.Xml.XmlElement newSubNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.CreateNode(System.Xml.XmlNodeType.Element, "sub", null);
                        newSubNode.SetAttribute("subid", mySubId);
                        newSubNode = SaveToXmlFile(newSubNode, out Msg);
                        if (newSubNode == null)
                        {
                            return false;
                        }
                        subInfoNode.AppendChild(newSubNode);
                        GloableVariables.ConfigDom.PreserveWhitespace = true;
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception(ex.Message);
                    }  
                }
                // Unlike btEdit_Click, edit mode here does not reject an empty subject.
                if (btEdit.Texts.Trim() == "确定")
                {
                    try
                    {
                        if (IsExistSubObj(txtSubObject.Text.Trim(), EditSubId))
                        {
                            Msg = "该订阅主题已经存在！";
                            txtSubObject.Focus();
                            return false;
                        }
                        System.Xml.XmlElement subNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + EditSubId + "']");
                        subNode = SaveToXmlFile(subNode, out Msg);
                        if (subNode == null)
                        {
                            return false;
                        }
                        GloableVariables.ConfigDom.PreserveWhitespace = true;
                        // After a successful edit the caption returns to add mode, so a repeated
                        // call with an empty subject then saves nothing.
                        btEdit.Texts = "增加";
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception(ex.Message);
                    }
                }
                // Reached when neither mode applies, or in add mode with no subject: nothing is
                // saved, and the call reports success.
                Msg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
        /// <summary>
        /// 判断订阅是否有修改
        /// </summary>
        /// <returns>true──表示有修改；false──表示没有修改</returns>
        public bool HasChanged()
        {
            try
            {
                // A typed subject in add mode, or any state in edit mode, counts as a change
                // without comparing content.
                if (txtSubObject.Text.Trim().Length != 0 && btEdit.Texts.Trim() == "增加")
                {
                    return true;
                }
                else if (btEdit.Texts.Trim() == "确定")
                {
                    return true;
                }
                else
                {
                    System.Xml.XmlElement tempSubNode = (System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                    System.Xml.XmlDocument tempDom = new System.Xml.XmlDocument();
                    // Otherwise the in-memory subscription section is compared with the one
                    // freshly loaded from the SpusConfig file; an added sub element or a changed
                    // attribute makes the two strings differ.
                    tempDom.Load(UFIDA.SolroVan.CommonLib.ConfigFiles.SpusConfig);
                    System.Xml.XmlElement tempSubNode2 = (System.Xml.XmlElement)tempDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                    // ToUpper makes the comparison ignore case, so a change only in letter case is
                    // reported as no change.
                    if (tempSubNode.OuterXml.ToUpper() == tempSubNode2.OuterXml.ToUpper())
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("判断订阅页面是否需要保存的过程中出现异常-->" + ex.Message);
            }
        }        
        /// <summary>
        /// 判断订阅主题是否已经存在
        /// </summary>
        /// <param name="mySubObj">订阅主题</param>
        /// <param name="subid">节点ID</param>
        /// <returns>true--存在；false--不存在</returns>
        private bool IsExistSubObj(string mySubObj, string subid)
        {
            try
            {
                bool isExit = false;
                System.Xml.XmlElement tempSubInfoNode=(System.Xml.XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                // Every child of subscribinfo must be an element with subid and subobject. Any
                // other child node, or a missing attribute, throws and is rethrown with a prefix.
                int length=tempSubInfoNode.ChildNodes.Count;
                for(int i=0;i<length;i++)
                {
                    string tempSubId=tempSubInfoNode.ChildNodes[i].Attributes.GetNamedItem("subid").Value.Trim();
                    string tempSubObj=tempSubInfoNode.ChildNodes[i].Attributes.GetNamedItem("subobject").Value.Trim();
                    // A match on any other node counts as a duplicate. Stored subjects are
                    // trimmed, and the comparison is case-sensitive, so "Daily" and "daily" are
                    // different subjects.
                    if (tempSubId != subid && tempSubObj == mySubObj)
                    {
                        isExit = true;
                        // The first duplicate is enough, so the scan stops there.
                        break; 
                    }
                }
                return isExit;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("判断订阅主题是否已经存在的过程中出现异常->" + ex.Message);
            }
        }        
    }
}
