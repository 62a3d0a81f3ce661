/*
 * Shows a patch-selection window: the catalogue XML set in SpInfoXml is parsed into myFilesDom,
 * listed in a checked list box, filtered by name, problem number, description or module tree, and
 * the checked set is handed to a DownProgress window for download and install. myFilesDom and the
 * list box are the shared state that the loaders, filters, detail view and tree builder all read
 * or rewrite, so LoadAllSp must run before any of them. Every check change in the list goes
 * through lstSpFileList_ItemCheck, which resolves dependencies with TreatRelyOnChecked and
 * TreatRelyOnUnchecked and, for most patches, runs a service-validity check whose outcome is
 * latched in static flags. On download, MakeSequenceFileList orders the checked patches
 * dependencies-first in myArray, and that order becomes the download and install order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Data;
using UFIDA.SolroVan;
using UFIDA.SolroVan.Controls;
using System.Collections.Generic;
using UFIDA.SolroVan.CommonLib;
using ServiceDesktop.EnterpriseAuth.Services;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.Utils;
using ServiceDesktop.EnterpriseAuth.Interface.Constants;

namespace UFIDA.SolroVan.SearchAndDownSpLib 
{
	/// <summary>
	/// ShowUpdateForm 的摘要说明。
	/// </summary>
	public class ShowUpdateForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btCancel;
        //u8的产品线信息
        private string productValue = string.Empty;
        //u8的版本信息
        private string versionValue = string.Empty;
        //u8的版本对应的显示
        private string versionDisplay = string.Empty;
        /// <summary>
        /// Static service-state code shared by every instance and exposed through
        /// IsOkValidPeriodGet. The validity checks treat only the value 2 as allowing an update;
        /// any other value, including the initial 0, leads to false, with or without a message box.
        /// </summary>
        private static int _IsOkValidPeriod = 0;

        /// <summary>
        /// Instance property over a static field, so setting it on one form changes it for every
        /// form in the process. IsOkValidPeriod only reads it and never computes it, so the caller
        /// must set it before items are checked or downloaded.
        /// </summary>
        public int IsOkValidPeriodGet
        {
            get { return _IsOkValidPeriod; }
            set { _IsOkValidPeriod = value; }
        }
        /// <summary>
        /// Latched to true once a validity check succeeds. Because it is static, later checks in
        /// any instance skip IsOkValidPeriod, and nothing in this class resets it.
        /// </summary>
        private static bool bIsOkValidPeriod = false;
        /// <summary>
        /// Latched to true once the validity check fails for a patch outside the special suffix
        /// list. From then on SetAllItemsState and the ItemCheck handler force such patches
        /// unchecked without calling IsOkValidPeriod again.
        /// </summary>
        private static bool bIsOkValidPeriodNotSps = false;

        /// <summary>
        /// Product line and version of the patch last shown by ShowTheMessage, both lower-cased.
        /// FillModuleList passes them to ShowSpInfo.ModulesShow, so the module display names it
        /// produces depend on which patch was shown last.
        /// </summary>
        private string product = string.Empty;
        private string version = string.Empty;
        /// <summary>
        /// Service objects shared by all instances. _serviceProviderInfo supplies the provider
        /// name, phone number and period read in the expiry branches, and _dogInfoService is
        /// configured and queried by IsOkValidPeriod on its online path.
        /// </summary>
        private static readonly GetDogInfoService _dogInfoService = new GetDogInfoService();
        private static readonly ServiceProviderInfo _serviceProviderInfo = new ServiceProviderInfo();
        private static readonly ServiceValidPeriodService ServiceValidPeriodService = new ServiceValidPeriodService();
        /// <summary>
        /// A single tooltip for the whole patch list. ShowTip overwrites its text each time it
        /// finds a module display name, so the tooltip describes the most recent such item, not the
        /// item under the mouse.
        /// </summary>
        private System.Windows.Forms.ToolTip tip = new ToolTip();

        /// <summary>
        /// Form size recorded at Load and after each resize. ShowUpdateForm_Resize scales the child
        /// controls by the ratio of the new size to these values and then stores the new size here.
        /// </summary>
        private double bwidth;
        private double bheight;
        private double ewidth;
        private double eheight;
        
        private System.Windows.Forms.RichTextBox txtDisplay;
        private System.Windows.Forms.Button btDownLoad;
        private System.Windows.Forms.HelpProvider spusHelp;
        private System.Windows.Forms.GroupBox group;
        private System.Windows.Forms.Button btSelectNone;
        private System.Windows.Forms.Button btSelectAll;
        private System.Windows.Forms.Label lblShowNote;
        private Panel panel3;
        private RadioButton radioDate;
        private RadioButton radioOrder;
        /// <summary>
        /// Created with zero size at the origin. FillModuleList adds module display names to its
        /// drop-down tree.
        /// </summary>
        private UtilityLibrary.Combos.CheckCombo cmbData;
        /// <summary>
        /// Module tree built by SetValue. Its checked leaves drive productmodulebutton_Click.
        /// </summary>
        private TreeView triView;
        /// <summary>
        /// Working set of MySpItem entries. myArray stores list positions as strings, so the list
        /// must not be reordered between MakeSequenceFileList and the download loops that read
        /// those positions back.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstSpFileList;


        private string sSendIsd = string.Empty;

        /// <summary>
        /// Raw catalogue XML whose splist root holds spinfo elements. LoadAllSp reparses it on
        /// every full reload, and after a manual download it is replaced by the output of
        /// ShowMessage.FilterSp.
        /// </summary>
        public string SpInfoXml
        {
            get { return m_SpInfoXml; }
            set { m_SpInfoXml = value; }
        }
        private string m_SpInfoXml;


        private bool _IsAutoDownload = false;

        /// <summary>
        /// When true, Load checks every item and starts the download without showing the progress
        /// window modally, and an empty selection ends the app instead of showing a message.
        /// </summary>
        public bool IsAutoDownload
        {
            get { return _IsAutoDownload; }
            set { _IsAutoDownload = value; }

        }

        private bool _IsAllInstall = false;

        /// <summary>
        /// Copied onto DownProgress, but only in automatic mode; this form does not otherwise read
        /// it.
        /// </summary>
        public bool IsAllInstall
        {
            get { return _IsAllInstall; }
            set { _IsAllInstall = value; }

        }

        private bool _IsClientChoose = false;

        /// <summary>
        /// Like IsAllInstall, this is forwarded to DownProgress only when IsAutoDownload is set.
        /// </summary>
        public bool IsClientChoose
        {
            get { return _IsClientChoose; }
            set { _IsClientChoose = value; }

        }
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        //主要解决依赖关系的顺序问题
        private System.Collections.ArrayList myArray = null;
        //注册表
        private RegistryKey regSpInfo = null;
        //从配置文件中读出的XML
        private XmlDocument myFilesDom = null;
        /// <summary>
        /// Distinct module codes held as MyItem keys, with their display text as values.
        /// FillModuleList fills it in order of first appearance.
        /// </summary>
        private System.Collections.ArrayList moduleArray = null;

        //数据库补丁数组
        private System.Collections.ArrayList DbSpArray = null;

        //是否需要处理依赖
        private bool NeedTreateRely = true;
        //全选还是全不选
        private bool bSetAllItem = false;
        private bool bUnSetAllItem = false;
        /// <summary>
        /// Accumulator that GetTreeLeafValue fills in the form "code|code|".
        /// productmodulebutton_Click clears it before each tree walk.
        /// </summary>
        private string moduleCodes = string.Empty;
        /// <summary>
        /// Full issuedesc text of the patch last shown. The history check box rebuilds the
        /// description from it, showing either every entry or only three.
        /// </summary>
        private string m_allmyPublishdesc = string.Empty;
        /// <summary>
        /// While this is true, closing the form calls CommonClass.AppExit.
        /// </summary>
        private Boolean IsClosed = true;
		/// <summary>
		/// Set while UpdateParentNode changes a parent's check state, so the AfterCheck raised for
		/// that parent does not push the new state back down through SelectNodes and overwrite the
		/// siblings.
		/// </summary>
		private bool _isUpdatingParentTreeNode = false;
        private System.Windows.Forms.Button btnFilterBySpName;
		/// <summary>
		/// 构造函数
		/// </summary>
		public ShowUpdateForm()
		{
            // If designer setup throws, the form cannot be used. The error is shown and AppExit(0)
            // is called.
            try
            {
                //
                // Windows 窗体设计器支持所必需的
                //
                InitializeComponent();
            }
            catch (Exception exp)
            {
                MessageBox.Show("初始化补丁更新列表窗体的过程中出现异常，异常信息：" + exp.Message,
                    "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                CommonClass.AppExit(0);
            }
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Designer components are disposed only when disposing from code. A failure here is
            // reported and ends the app, the same way as a failure during construction.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception exp)
            {
                MessageBox.Show("关闭补丁更新列表窗体的过程中出现异常，异常信息：" + exp.Message,
                    "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent creates and wires these filter buttons, the history check box and
        /// the two count labels.
        /// </summary>
        private Button btnFilterByProblemID;
        private Button btnFilterByDesc;
        private Button productmodulebutton;
        private CheckBox HistoryShowcheckBox;
        private Label labellstspfilelistCount;
        private TextBox TextBoxkeyproblem;
        private Label labelcount; 
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            btCancel = new System.Windows.Forms.Button();
            btDownLoad = new System.Windows.Forms.Button();
            txtDisplay = new System.Windows.Forms.RichTextBox();
            spusHelp = new System.Windows.Forms.HelpProvider();
            group = new System.Windows.Forms.GroupBox();            
            this.labelcount = new System.Windows.Forms.Label();
            this.labellstspfilelistCount = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioOrder = new System.Windows.Forms.RadioButton();
            this.radioDate = new System.Windows.Forms.RadioButton();
            btSelectNone = new System.Windows.Forms.Button();
            lstSpFileList = new CheckedListBox();
            btSelectAll = new System.Windows.Forms.Button();
            lblShowNote = new System.Windows.Forms.Label();
            triView = new System.Windows.Forms.TreeView();
            cmbData = new UtilityLibrary.Combos.CheckCombo();
            this.btnFilterByProblemID = new System.Windows.Forms.Button();
            this.btnFilterByDesc = new System.Windows.Forms.Button();
            this.productmodulebutton = new System.Windows.Forms.Button();
            this.HistoryShowcheckBox = new System.Windows.Forms.CheckBox();
            this.TextBoxkeyproblem = new System.Windows.Forms.TextBox();
            this.btnFilterBySpName = new System.Windows.Forms.Button();
            group.SuspendLayout();
            this.panel3.SuspendLayout();
            SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btCancel.BackColor = SystemColors.ControlLight;
            btCancel.Font = new System.Drawing.Font("SimSun", 10F);
            btCancel.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            btCancel.Location = new Point(928, 77);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(80, 23);
            btCancel.TabIndex = 51;
            btCancel.Text = "关闭";
            btCancel.UseVisualStyleBackColor = false;
            btCancel.Click += new System.EventHandler(btCancel_Click);
            // 
            // btDownLoad
            // 
            this.btDownLoad.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btDownLoad.BackColor = SystemColors.ControlLight;
            btDownLoad.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            btDownLoad.Font = new System.Drawing.Font("SimSun", 10F, FontStyle.Regular,
                                                      GraphicsUnit.Point, ((Byte)(134)));
            btDownLoad.Location = new Point(688, 77);
            btDownLoad.Name = "btDownLoad";
            btDownLoad.Size = new System.Drawing.Size(80, 23);
            btDownLoad.TabIndex = 50;
            btDownLoad.Text = "下载安装";
            btDownLoad.UseVisualStyleBackColor = false;
            btDownLoad.Click += new System.EventHandler(btDownLoad_Click);
            // 
            // txtDisplay
            // 
            this.txtDisplay.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.txtDisplay.AutoSize = true;
            this.txtDisplay.BorderStyle = BorderStyle.FixedSingle;
            this.txtDisplay.Font = new System.Drawing.Font("SimSun", 9F, FontStyle.Regular,
                                                           GraphicsUnit.Point, ((Byte)(0)));
            this.txtDisplay.Location = new Point(608, 130);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.Size = new System.Drawing.Size(416, 566);
            this.txtDisplay.TabIndex = 54;
            this.txtDisplay.Text = "";
            // 
            // group
            // 
            group.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            group.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            group.Controls.Add(this.labelcount);
            group.Controls.Add(this.labellstspfilelistCount);
            group.Controls.Add(this.panel3);
            group.Controls.Add(btSelectNone);
            group.Controls.Add((Control)lstSpFileList);
            group.Controls.Add(btSelectAll);
            group.Font = new System.Drawing.Font("SimSun", 9F, FontStyle.Regular,
                                                GraphicsUnit.Point, ((Byte)(134)));
            group.ForeColor = SystemColors.ControlText;
            group.Location = new Point(232, 80);
            group.Name = "group";
            group.Size = new System.Drawing.Size(376, 616);
            group.TabIndex = 84;
            group.TabStop = false;
            group.Text = "补丁列表";
            // 
            // labelcount
            // 
            this.labelcount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelcount.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.labelcount.Location = new Point(192, 584);
            this.labelcount.Name = "labelcount";
            this.labelcount.Size = new System.Drawing.Size(40, 23);
            this.labelcount.TabIndex = 100;
            this.labelcount.Text = "3个";
            this.labelcount.Visible = false;
            // 
            // labellstspfilelistCount
            // 
            this.labellstspfilelistCount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labellstspfilelistCount.BackColor = System.Drawing.SystemColors.Control;
            this.labellstspfilelistCount.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.labellstspfilelistCount.Location = new Point(16, 584);
            this.labellstspfilelistCount.Name = "labellstspfilelistCount";
            this.labellstspfilelistCount.Size = new System.Drawing.Size(168, 23);
            this.labellstspfilelistCount.TabIndex = 99;
            this.labellstspfilelistCount.Text = "客户端共获取补丁的个数是：";
            this.labellstspfilelistCount.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.radioOrder);
            this.panel3.Controls.Add(this.radioDate);
            this.panel3.Location = new Point(16, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(344, 24);
            this.panel3.TabIndex = 98;
            // 
            // radioOrder
            // 
            this.radioOrder.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Left)
                    | AnchorStyles.Right)));
            this.radioOrder.Location = new Point(232, 3);
            this.radioOrder.Name = "radioOrder";
            this.radioOrder.Size = new System.Drawing.Size(96, 18);
            this.radioOrder.TabIndex = 0;
            this.radioOrder.Text = "按补丁编号排序";
            this.radioOrder.CheckedChanged +=
                new System.EventHandler(this.radioOrder_CheckedChanged);
            // 
            // radioDate
            // 
            this.radioDate.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Left)
                    | AnchorStyles.Right)));
            this.radioDate.Checked = true;
            this.radioDate.Location = new Point(3, 3);
            this.radioDate.Name = "radioDate";
            this.radioDate.Size = new System.Drawing.Size(93, 18);
            this.radioDate.TabIndex = 0;
            this.radioDate.TabStop = true;
            this.radioDate.Text = "按发布时间排序";
            // 
            // btSelectNone
            // 
            btSelectNone.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btSelectNone.BackColor = SystemColors.ControlLight;
            btSelectNone.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            btSelectNone.Location = new Point(312, 584);
            btSelectNone.Name = "btSelectNone";
            btSelectNone.Size = new System.Drawing.Size(56, 23);
            btSelectNone.TabIndex = 91;
            btSelectNone.Text = "全不选";
            btSelectNone.UseVisualStyleBackColor = false;
            btSelectNone.Click += new System.EventHandler(btSelectNone_Click);
            // 
            // lstSpFileList
            // 
            this.lstSpFileList.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.lstSpFileList.BackColor = System.Drawing.Color.White;
            this.lstSpFileList.Font = new System.Drawing.Font("SimSun", 10F);
            this.lstSpFileList.HorizontalScrollbar = true;
            this.lstSpFileList.Location = new Point(10, 50);
            this.lstSpFileList.Name = "lstSpFileList";
            this.lstSpFileList.Size = new System.Drawing.Size(360, 508);
            this.lstSpFileList.TabIndex = 89;
            this.lstSpFileList.ItemCheck +=
                new ItemCheckEventHandler(lstSpFileList_ItemCheck);
            this.lstSpFileList.SelectedIndexChanged +=
                new System.EventHandler(lstSpFileList_SelectedIndexChanged);
            // 
            // btSelectAll
            // 
            btSelectAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btSelectAll.BackColor = SystemColors.ControlLight;
            btSelectAll.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            btSelectAll.Location = new Point(240, 584);
            btSelectAll.Name = "btSelectAll";
            btSelectAll.Size = new System.Drawing.Size(56, 23);
            btSelectAll.TabIndex = 90;
            btSelectAll.Text = "全选";
            btSelectAll.UseVisualStyleBackColor = false;
            btSelectAll.Click += new System.EventHandler(btSelectAll_Click);
            // 
            // lblShowNote
            // 
            this.lblShowNote.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblShowNote.BackColor = Color.FromArgb(228, 231, 238);
            this.lblShowNote.Font = new System.Drawing.Font("KaiTi_GB2312", 13F, FontStyle.Bold,
                                                            GraphicsUnit.Point, ((Byte)(134)));
            this.lblShowNote.ForeColor = Color.Red;
            this.lblShowNote.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.LabelImage;
            this.lblShowNote.Location = new Point(608, 16);
            this.lblShowNote.Name = "lblShowNote";
            this.lblShowNote.Size = new System.Drawing.Size(400, 58);
            this.lblShowNote.TabIndex = 86;
            this.lblShowNote.Text = "建议只下载安装所需补丁。\r\n请注意：如果有产品进行了二次开发，请谨慎更新该产品的补丁。";
            // 
            // triView
            // 
            triView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            triView.BorderStyle = BorderStyle.FixedSingle;
            triView.CheckBoxes = true;
            triView.Location = new Point(8, 8);
            triView.Name = "triView";
            triView.Size = new System.Drawing.Size(212, 688);
            triView.TabIndex = 0;
            triView.AfterCheck += new TreeViewEventHandler(triView_AfterCheck);
            triView.AfterSelect += new TreeViewEventHandler(triView_AfterSelect);
            // 
            // cmbData
            // 
            this.cmbData.Location = new Point(0, 0);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(0, 0);
            this.cmbData.TabIndex = 0;
            this.cmbData.TreeImageList = null;
            // 
            // btnFilterByProblemID
            //
            this.btnFilterByProblemID.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnFilterByProblemID.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnFilterByProblemID.Location = new Point(517, 48);
            this.btnFilterByProblemID.Name = "btnFilterByProblemID";
            this.btnFilterByProblemID.Size = new System.Drawing.Size(75, 23);
            this.btnFilterByProblemID.TabIndex = 89;
            this.btnFilterByProblemID.Text = "问题号过滤";
            this.btnFilterByProblemID.Click += new System.EventHandler(this.btnFilterByProblemID_Click);
            // 
            // btnFilterByDesc
            // 
            this.btnFilterByDesc.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            this.btnFilterByDesc.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnFilterByDesc.Location = new Point(436, 48);
            this.btnFilterByDesc.Name = "btnFilterByDesc";
            this.btnFilterByDesc.Size = new System.Drawing.Size(75, 23);
            this.btnFilterByDesc.TabIndex = 90;
            this.btnFilterByDesc.Text = "按描述过滤";
            this.btnFilterByDesc.Click += new System.EventHandler(this.btnFilterByDesc_Click);
            // 
            // productmodulebutton
            // 
            this.productmodulebutton.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.productmodulebutton.Location = new Point(232, 48);
            this.productmodulebutton.Name = "productmodulebutton";
            this.productmodulebutton.Size = new System.Drawing.Size(88, 23);
            this.productmodulebutton.TabIndex = 91;
            this.productmodulebutton.Text = "产品模块过滤";
            this.productmodulebutton.Click += new System.EventHandler(this.productmodulebutton_Click);
            // 
            // HistoryShowcheckBox
            // 
            this.HistoryShowcheckBox.BackgroundImage = ((Image)(global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage));
            this.HistoryShowcheckBox.Location = new Point(608, 105);
            this.HistoryShowcheckBox.Name = "HistoryShowcheckBox";
            this.HistoryShowcheckBox.Size = new System.Drawing.Size(104, 24);
            this.HistoryShowcheckBox.TabIndex = 92;
            this.HistoryShowcheckBox.Text = "显示历史";
            this.HistoryShowcheckBox.CheckedChanged += new System.EventHandler(this.HistoryShowcheckBox_CheckedChanged);
            // 
            // TextBoxkeyproblem
            //
            this.TextBoxkeyproblem.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.TextBoxkeyproblem.Location = new Point(232, 16);
            this.TextBoxkeyproblem.Name = "TextBoxkeyproblem";
            this.TextBoxkeyproblem.Size = new System.Drawing.Size(360, 21);
            this.TextBoxkeyproblem.TabIndex = 93;
            // 
            // btnFilterBySpName
            // 
            this.btnFilterBySpName.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            this.btnFilterBySpName.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnFilterBySpName.Location = new Point(355, 48);
            this.btnFilterBySpName.Name = "btnFilterBySpName";
            this.btnFilterBySpName.Size = new System.Drawing.Size(75, 23);
            this.btnFilterBySpName.TabIndex = 94;
            this.btnFilterBySpName.Text = "补丁号过滤";
            this.btnFilterBySpName.Click += new System.EventHandler(this.btnFilterBySpName_Click);
            // 
            // ShowUpdateForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.ClientSize = new System.Drawing.Size(1028, 701);
            this.Controls.Add(this.btnFilterBySpName);
            this.Controls.Add(this.TextBoxkeyproblem);
            this.Controls.Add(this.HistoryShowcheckBox);
            this.Controls.Add(this.productmodulebutton);
            this.Controls.Add(this.btnFilterByDesc);
            this.Controls.Add(this.btnFilterByProblemID);
            this.Controls.Add(this.lblShowNote);
            this.Controls.Add(group);
            this.Controls.Add(this.txtDisplay);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btDownLoad);
            this.Controls.Add(triView);
            this.ForeColor = System.Drawing.Color.Black;
            spusHelp.SetHelpKeyword(this, "用友ERP-U8自动更新/U8SolroVan.htm");
            spusHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ShowUpdateForm";
            spusHelp.SetShowHelp(this, true);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新补丁列表";
            this.Closed += new System.EventHandler(ShowUpdateForm_Closed);
            this.Load += new System.EventHandler(ShowUpdateForm_Load);
            group.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

	    /// <summary>
	    /// Runs for every check change, including changes made from code. It pushes the new state
	    /// down to the children unless a parent update is in progress, recomputes the parent's
	    /// check state, and then colours the parent green when any child is checked and white when
	    /// none is.
	    /// </summary>
	    private void triView_AfterCheck(object sender, TreeViewEventArgs e)
	    {
            // Without this guard, unchecking one child would uncheck the parent through
            // UpdateParentNode, and the parent's own AfterCheck would then uncheck every sibling.
            if(!_isUpdatingParentTreeNode)
	        SelectNodes(e.Node);
            
            UpdateParentNode(e.Node);
	        //树形控件颜色
	        
	        if (e.Node.Parent != null)
	        {
	            
                if(e.Node.Checked)
                {
                    e.Node.Parent.BackColor = Color.LightGreen;
                }
                    //树节点没勾选并且有子节点
	            else
	            {
	                //如果还存在节点则循环判断其他节点有没有选中
                    if(e.Node.Parent.Nodes.Count>0)
                    {
                        // i counts the unchecked siblings. The parent turns white only when i
                        // reaches the sibling count, meaning no sibling is checked, so a single
                        // checked sibling keeps it green.
                        int i= 0;
                        foreach (TreeNode node in e.Node.Parent.Nodes)
                        {
                            if(node.Checked)
                            {
                                e.Node.Parent.BackColor = Color.LightGreen;
                            }
                            else
                            {
                                i++;
                            }
                            if(i>=e.Node.Parent.Nodes.Count)
                            {
                                e.Node.Parent.BackColor = Color.White;
                            }
                        }
                    }
                    else
                    {
                        if (e.Node.Checked)
                        {
                            e.Node.Parent.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            e.Node.Parent.BackColor = Color.White;
                        }
                    }
                    
	            }
	        }

	    }
         

	    /// <summary>
	    /// The parent becomes checked only when every sibling is checked. result starts as this
	    /// node's state and drops to false at the first sibling that differs, so all-unchecked also
	    /// gives false. Example: siblings checked, checked and unchecked give an unchecked parent.
	    /// </summary>
	    private void UpdateParentNode(TreeNode treeNode)
        {
	        _isUpdatingParentTreeNode = true;
            try
            {
                if (treeNode.Parent == null) return;

                var result = treeNode.Checked;

                foreach (TreeNode brotherNode in treeNode.Parent.Nodes)
                {
                    if (brotherNode.Checked != result)
                    {
                        result = false;
                        break;
                    }
                }

                // Assigning Checked raises AfterCheck for the parent, which in turn updates the
                // level above it. The flag stays set during this assignment, and the nested call's
                // finally clears it before this call's finally does.
                treeNode.Parent.Checked = result;
            }
            finally
            {
                _isUpdatingParentTreeNode = false;
            }
	    }
		
		/// <summary>
		/// Pushes a node's check state down its whole subtree. Children of a checked node are
		/// checked and coloured green, children of an unchecked node are unchecked, and leaves are
		/// coloured by their own state. Each Checked assignment also raises AfterCheck for that
		/// child, which runs this same handler for it.
		/// </summary>
		private void SelectNodes(TreeNode node)
		{
			if (node.Nodes.Count > 0)
			{
				//处理选中第一级或第二级的节点
				TreeNode node2;

                if (node.Checked)
                {
                    
                    foreach (object t in node.Nodes)
                    {
                        node2 = (TreeNode) t;
                        node2.Checked = true;
                        SelectNodes(node2);
                        node2.BackColor = Color.LightGreen;
                    }
                }
                else
                {
                    
                    foreach (object t in node.Nodes)
                    {
                        node2 = (TreeNode) t;
                        node2.Checked = false;
                        SelectNodes(node2);
                    }
                }

			}
			else
			{
			    
                if(node.Checked)
                {
                    node.BackColor = Color.LightGreen;
                }
                else
                {
                    node.BackColor = BackColor = Color.White;
                }
			}
			
		}

		///  <summary>
		/// 重置树结构的除报兼容
		/// </summary>
		/// <param name="root"></param>
		private void ResetTree(TreeNode root) 
		{
			// Unchecks the given node and every descendant and collapses each descendant, leaving
			// the root's own expansion as it was. Every Checked assignment raises AfterCheck.
			root.Checked = false;
			foreach(TreeNode curNode in root.Nodes) 
			{
				curNode.Collapse();
				curNode.Checked = false;
				ResetTree(curNode);
			}
		}

		#region 各种过滤和搜索方式

		/// <summary>
		/// 过滤方式
		/// </summary>
		/// <param name="keyword">关键词</param>
		/// <param name="isSpNodeMatchKeyword">判读补丁节点与关键词匹配的规则</param>
		private void FilterByKeyword(string keyword, Func<string, XmlNode, bool> isSpNodeMatchKeyword)
		{
		    // A blank or null keyword reloads the full list through LoadAllSp. That method clears
		    // the list, so the checked items kept by ClearSpList are dropped as well.
		    string filterKeyword = (keyword ?? "").Trim();
            if(filterKeyword.Length == 0)
            {
                LoadAllSp();
                return;
            }

			// Scans every spinfo element of the catalogue and skips non-element children such as
			// comments or whitespace. The predicate receives the keyword as passed, not the
			// trimmed copy; the callers here already pass trimmed text.
			int elementCount = myFilesDom.DocumentElement.ChildNodes.Count;
			for(int i = 0;i < elementCount;i++)
			{
				if(myFilesDom.DocumentElement.ChildNodes[i].NodeType != XmlNodeType.Element) 
                {
                    continue;
                }

                XmlNode spNode = myFilesDom.DocumentElement.ChildNodes.Item(i);
                if (!isSpNodeMatchKeyword(keyword, spNode))
                {
                    continue;
                }

                //若存在同名的唯一不予考虑
                int lstSpFileListCount = lstSpFileList.Items.Count;
                // Names already in the list are compared case-insensitively and skipped. These are
                // usually checked items left by ClearSpList or dependencies added earlier in this
                // scan.
                bool bExitRepeat = false;
                for (int j = 0; j < lstSpFileListCount; j++)
                {
                    if (((MySpItem)lstSpFileList.Items[j]).Name.ToUpper() == spNode.Attributes.GetNamedItem("spname").Value.Trim().ToUpper())
                    {
                        bExitRepeat = true;
                        break;
                    }
                }

                if (bExitRepeat)
                {
                    continue;
                }

                // InserBySequence keeps the list ascending by the number that GetSequenceFromName
                // reads from each name. The callers then re-sort with OrderSp.
                var newSpItem = new MySpItem(spNode.Attributes.GetNamedItem("spname").Value.Trim(), spNode.OuterXml);
                InserBySequence(newSpItem);
                    
                //过滤时将它所依赖的补丁也加入到过滤结果列表中
                var relyStr = spNode.Attributes.GetNamedItem("relysp").Value.Trim();
                // Each match also pulls in the patches it relies on, so checking a filtered result
                // can still resolve its dependencies within the list.
                AddDepSp(relyStr);
                    
			}
			
			if (lstSpFileList.Items.Count > 0)
			{
				lstSpFileList.SelectedIndex = 0;
				// Looks up the first item again by spname through an XPath built from its name,
				// and shows that element's details in the text box.
				var dispaplayNode = (XmlElement) myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='" + ((MySpItem) lstSpFileList.SelectedItem).Name + "']");
				ShowTheMessage(dispaplayNode);
			}
		}

		private void FilterByDesc(string spDesc)
		{
            // Matches when the keyword occurs in either issuedesc or problemdesc.
            // String.IndexOf(string) is case-sensitive and culture-aware here.
            Func<string, XmlNode, bool> isSpNodeMatchKeyword = (key, spNode) =>
                                                                   {
                                                                       return
                                                                           spNode.Attributes.GetNamedItem("issuedesc").Value.Trim().IndexOf(key)
                                                                           >= 0
                                                                           ||
                                                                           spNode.Attributes.GetNamedItem("problemdesc").Value.Trim().
                                                                               IndexOf(key) >= 0;
                                                                   };

		    FilterByKeyword(spDesc, isSpNodeMatchKeyword);
		}

		/// <summary>
		/// 判断是否是数据库服务器
		/// </summary>
		/// <returns></returns>
        private bool IsDbServer()
        {
            //取得补丁安装位置
            var solroVanInfo = new XmlDocument();
			// Reads installsite from the setupinfo entry of the configuration file and returns
			// true when the attribute contains the character '2' anywhere. A missing node or
			// attribute throws NullReferenceException.
			solroVanInfo.Load(ConfigFiles.SolroVanInfo);
			var ufsoftuNode  =	(XmlElement)solroVanInfo.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");

			var installsiteValue = ufsoftuNode.Attributes.GetNamedItem("installsite").Value.Trim();
			if(installsiteValue.IndexOf("2") >= 0) 
            {
				return true;
			}
            else
            {
				return false;
			}
		}

		/// <summary>
		/// 判断是否设置了数据库服务器
		/// </summary>
		/// <returns></returns>
        private bool HasSetDbServer()
        {
            // Returns true only when both dbserver and database under dbauthinfo are non-empty
            // after trimming. The file is loaded from disk again on every call.
            XmlDocument spusConfig = new XmlDocument();
            spusConfig.Load(ConfigFiles.SpusConfig);
            //获得服务器相关的信息
            var dbNode = (XmlElement)spusConfig.DocumentElement.SelectSingleNode("/configuration/csc/updatesetting/dbauthinfo");
            var dbServerValue = dbNode.Attributes.GetNamedItem("dbserver").Value.Trim();
            var dataBaseValue = dbNode.Attributes.GetNamedItem("database").Value.Trim();
            if (dbServerValue != "" && dataBaseValue != "")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// 从配置文件中获取有关于连接服务器时候的信息
		/// 包括　连接方式　本地下载目录　线程个数
		/// </summary>
		/// <param name="myMethod"></param>
		/// <param name="myLocalPath"></param>
		/// <param name="myThreadNum"></param>
		private void GetDownInfoFromConfig(out string myMethod, out string myLocalPath, out int myThreadNum)
		{
			// Reads the three settings in one pass. Any failure is wrapped in a new Exception that
			// carries only the original message text.
			try
			{
				//从配置文件中获得本地下载目录
				XmlDocument spusConfig = null;

				spusConfig = new XmlDocument();
				try
				{
					spusConfig.Load(ConfigFiles.SpusConfig);
				}
				catch(Exception ep)
				{
					MessageBox.Show(ep.Message, "SPUS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					CommonClass.AppExit(0);
				}
				var localSettingNode  =	(XmlElement)spusConfig.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath");
				var threadnumNode  =	(XmlElement)spusConfig.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/threadnum");
											
				
				// A blank localpath falls back to a downloads folder on the system drive. The
				// system directory is split at backslashes and only its first part is kept, so a
				// system directory on drive C: gives C:\downloads.
				myLocalPath = localSettingNode.Attributes.GetNamedItem("value").Value.Trim();
				if(myLocalPath.Trim().Length == 0 || myLocalPath == null)
				{
					string[] arrSystemDirectory = System.Environment.SystemDirectory.Split('\\');
					myLocalPath = arrSystemDirectory[0] + "\\downloads";
				}

				//从配置文件中获得线程个数
			    myThreadNum = 5;
				// The thread count defaults to 5 when threadnum is missing, is not a whole number,
				// or is zero or less. For example, "0" and "abc" both give 5.
				try
				{
					myThreadNum = Convert.ToInt32(threadnumNode.Attributes.GetNamedItem("value").Value.Trim());
					if(myThreadNum <= 0)
						myThreadNum = 5;
				}
				catch
				{
					myThreadNum = 5;
				}
			    var netConfig = (XmlElement)spusConfig.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
				// Any connectmethod other than FTP, in any casing, becomes "http". A value such as
				// "ftp" keeps its casing, which is why later checks compare with ToUpper.
				myMethod = netConfig.Attributes.GetNamedItem("connectmethod").Value.Trim();
				if(myMethod.ToUpper()!= "FTP")
				{
					myMethod = "http";
				}
			}
			catch(Exception exp)
			{
				throw new Exception("从配置文件中获取下载需要用到的信息的过程中出现异常->" + exp.Message);
			}
		}

		private XmlElement GetElement(string xml)
		{
			// Parses one spinfo fragment into a document of its own and returns the root element.
			// With XmlResolver null, no external entities or DTDs are fetched. Each MySpItem keeps
			// its fragment in SpXml, so the dependency code reparses it on every lookup.
			var temDom = new XmlDocument();
			temDom.XmlResolver = null;
			temDom.LoadXml(xml);
			var curNode = temDom.DocumentElement;

			return curNode;
		}

		/// <summary>
		/// 选中结点的时候处理结点依赖关系
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private bool TreatRelyOnChecked(int index)
		{
			// Checks every patch that the item at index relies on, and recursively what those rely
			// on, then returns whether the item itself may become checked. Dependencies are
			// matched by spname against the whole list; because the inner search does not stop at
			// the first hit, the last match wins when names repeat.
			try
			{
				//control if the status is  changed to checked
				bool bFlag = true;
				//这个函数只用作获取依赖关系，不对当前补丁的选择状态有任何影响

				var curNode = GetElement(((MySpItem)lstSpFileList.Items[index]).SpXml);

				// relysp is a '|'-separated list of names, for example "B|C". An empty attribute
				// means there are no dependencies, and the method returns true at once.
				if(curNode.Attributes.GetNamedItem("relysp").Value.Trim().Length > 0)
				{
					string[] arrayRelySp = curNode.Attributes.GetNamedItem("relysp").Value.Trim().Split('|');
                    
					int arrayLenth = arrayRelySp.Length;
					if(arrayLenth > 0)
					{
						int[] index1 = new int[arrayLenth];
						for(int i = 0; i < arrayLenth; i++)
						{
							index1[i] = -1;
						}

						for (int i = 0; i < arrayLenth; i++)
						{
							int count = lstSpFileList.Items.Count;
							for(int j = 0; j < count; j++)
							{
								if(GetElement(((MySpItem)lstSpFileList.Items[j]).SpXml).Attributes.GetNamedItem("spname").Value.Trim().ToUpper() == arrayRelySp[i].Trim().ToUpper())
								{
									index1[i] = j;
								}
							}
						}

						for(int i = 0; i < arrayLenth; i++)
						{
							if(index1[i] != -1)
							{
								// SetItemChecked raises ItemCheck for the dependency. While
								// NeedTreateRely is true, that handler resolves the dependency's
								// own dependencies, and the explicit recursive call below repeats
								// the resolution.
								if(!(lstSpFileList.CheckedItems.Contains(lstSpFileList.Items[index1[i]])))
								{
									lstSpFileList.SetItemChecked(index1[i], true);
									bFlag = TreatRelyOnChecked(index1[i]);
								}
							}
							else//说明客户端不存在此包所依赖的补丁
							{
                                // A dependency missing from the list is still accepted when the
                                // registry lists it as installed or the download records already
                                // hold it. Otherwise the user is told that it is missing.
                                if ((!IsInReg(arrayRelySp[i])) && (!IsDownLoad(arrayRelySp[i])))
								{
									MessageBox.Show(((MySpItem)lstSpFileList.Items[index]).Name + "所依赖补丁" + arrayRelySp[i] + "不存在!", "SPUS");
									
									// During ItemCheck the item's new state has not yet been
									// applied, so CheckedItems does not contain it; this branch
									// then returns false, which the handler turns into Unchecked.
									// Example: A relies on "B|C", B is listed and C is found
									// nowhere. B gets checked, a message names C, and A stays
									// unchecked while B remains checked.
									if(lstSpFileList.CheckedItems.Contains(lstSpFileList.Items[index]))  
									{
										lstSpFileList.SetItemChecked(index, false);
										TreatRelyOnUnchecked(index);
									}
									else
									{
										bFlag = false;
									}
								}
							}
						}
					}

				}
				return bFlag;
			}
			catch(Exception exp)
			{
				throw new Exception("选中的时候处理依赖信息的过程中出现异常->" + exp.Message);
			}

		}
        private bool IsInReg(string spname)
        {
            try
            {

                // regSpInfo is assigned during Load. Before that, or when the key could not be
                // read, every name counts as not installed.
                if (regSpInfo == null)
                {
                    return false;
                }
                string[] ArraySubKey = regSpInfo.GetSubKeyNames();
                if (ArraySubKey.Length > 0)
                {
                    foreach (string strTemp in ArraySubKey)
                    {
                        // A subkey counts only when its name matches case-insensitively and its
                        // default value is a non-empty string. A matching subkey without a default
                        // value is ignored.
                        if (strTemp.ToUpper() == spname.ToUpper())
                        {
                            RegistryKey eachSubKeys = regSpInfo.OpenSubKey(strTemp);
                            if (eachSubKeys != null)
                            {
                                string sSpName = (String)eachSubKeys.GetValue("");
                                if (sSpName != null && sSpName.Trim().Length > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                throw new Exception(" 判断补丁是否在产品的SPINFO中存在的过程中出现异常->" + exp.Message);
            }
        }
        private bool IsDownLoad(string strSpName)
        {
            // Asks PackDownloadInfo whether the name is in its download list, creating a new
            // instance on every call.
            PackDownloadInfo pdinfo = new PackDownloadInfo();
            return pdinfo.PackIsInDownLoadList(strSpName);
        }

		/// <summary>
		/// 取消选中的时候处理结点依赖关系
		/// </summary>
		/// <param name="index"></param>
		private void TreatRelyOnUnchecked(int index)
		{
			try
			{
				// Unchecks every listed item whose relysp names the item at index, then repeats
				// the step for each of those, following dependencies in reverse. Example: C relies
				// on B and B relies on A. Unchecking A unchecks B, which in turn unchecks C.
				var count = lstSpFileList.Items.Count;
				if(count > 0)
				{
					var spName = ((MySpItem)lstSpFileList.Items[index]).Name;
					var flags = new int[count];
					int i;

					for(i = 0; i < count; i++)
					{
						flags[i] = -1;
					}

					for(i = 0; i < count; i++)
					{
						var curNode = GetElement(((MySpItem)lstSpFileList.Items[i]).SpXml);
						if(curNode.Attributes.GetNamedItem("relysp").Value.Trim().Length > 0)
						{
							var relySp = curNode.Attributes.GetNamedItem("relysp").Value.Trim().Split('|');
							int lenth = relySp.Length;
							if(lenth > 0)
							{
								for(var j = 0; j < lenth; j++)
								{
									// The relysp parts are not trimmed, so a space next to a '|'
									// keeps a name from matching. Item names created in this class
									// come from trimmed spname values.
									if(relySp[j].ToUpper() == spName.ToUpper())
									{
										flags[i] = 1;
										break;
									}
								}
							}
						}
					}

					for(i = 0; i < count; i++)
					{
						if(flags[i] == 1)
						{
							// SetItemChecked raises ItemCheck. For an item that was checked, the
							// handler calls this method again for i while NeedTreateRely is true.
							lstSpFileList.SetItemChecked(i, false);
							TreatRelyOnUnchecked(i);
						}
					}
				}
			}
			catch(Exception exp)
			{
				throw new Exception("取消选中的时候处理依赖信息的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 把列表中按补丁的依赖关系排序并加入到ArrayList中
		/// </summary>
		private void MakeSequenceFileListForCloud()
		{
		    // Builds the same dependency-first order as MakeSequenceFileList, with one difference:
		    // a dependency missing from the list leaves _index at 0, so InsertToArray is called
		    // with the first list item's position for it.
		    LogManager.WriteLogFile("MakeSequenceFileList  Start ");
			try 
			{
				int myIndex = lstSpFileList.Items.Count;
				//把当前列表的个数赋给该Array的大小变量
				int count = lstSpFileList.Items.Count;

				if(count > 0)
				{
					var index = new int[myIndex];
					myArray = new ArrayList();
					

					for(int i = 0; i < myIndex; i++)
					{
						index[i] = -1;
					}

					for(int i = 0; i < myIndex; i++)
					{
						if(lstSpFileList.CheckedItems.Contains(lstSpFileList.Items[i]))
						{
							XmlElement curNode = GetElement(((MySpItem)lstSpFileList.Items[i]).SpXml);
							if(curNode.Attributes.GetNamedItem("relysp").Value.Trim().Length > 0)
							{
								//依赖的补丁集合
								string[] relySp = curNode.Attributes.GetNamedItem("relysp").Value.Trim().Split('|');
								int lenth = relySp.Length;
								for (int j = 0; j < lenth; j++)
								{
									int _count = lstSpFileList.Items.Count;//当前列表中的补丁数
									int _index =0;
									for (int k = 0; k < _count; k++)
									{
										//找到依赖补丁的索引
										if(((MySpItem)lstSpFileList.Items[k]).Name.ToUpper() == relySp[j].ToUpper())
										{
											_index = k;
											break;
										}
									}
									InsertToArray(relySp[j], myArray,Convert.ToString(_index));
								}
                                string spName = ((MySpItem)lstSpFileList.Items[i]).Name;
								if(!IsInArray(spName))
								{
									MyItem item = new MyItem(spName, Convert.ToString(i));
									myArray.Add(item);
								}
							}
							else
							{
								LogManager.WriteLogFile("不存在依赖  END");
                                string spName = ((MySpItem)lstSpFileList.Items[i]).Name.ToString();
								if(!IsInArray(spName))
								{
									MyItem item = new MyItem(spName, Convert.ToString(i));
									myArray.Add(item);
								}
							}
						}
					}
				}
			}
			catch(Exception exp)
			{
				throw new Exception("根据补丁的依赖关系，形成正确的文件安装顺序的过程中出现异常->" + exp.Message);
			}
            LogManager.WriteLogFile("MakeSequenceFileList  END");
		}

		/// <summary>
		/// 把列表中按补丁的依赖关系排序并加入到ArrayList中
		/// </summary>
        private void MakeSequenceFileList()
        {
            // Rebuilds myArray as MyItem entries pairing a name with its list position as a
            // string, in install order. Each checked item, taken in list order, first has its
            // dependencies placed through InsertToArray and is then added itself. Example: list C,
            // B, A, where C relies on B and B on A, all checked. C's dependency B places A
            // (position 2), then B (position 1), then C (position 0), giving A, B, C.
            LogManager.WriteLogFile("MakeSequenceFileList  Start ");
            try
            {
                int myIndex = lstSpFileList.Items.Count;
                //把当前列表的个数赋给该Array的大小变量
                int count = lstSpFileList.Items.Count;

                if (count > 0)
                {
                    int[] index = new int[myIndex];
                    myArray = new ArrayList();


                    for (int i = 0; i < myIndex; i++)
                    {
                        index[i] = -1;
                    }

                    for (int i = 0; i < myIndex; i++)
                    {
                        if (lstSpFileList.CheckedItems.Contains(lstSpFileList.Items[i]))
                        {
                            var curNode = GetElement(((MySpItem)lstSpFileList.Items[i]).SpXml);
                            if (curNode.Attributes.GetNamedItem("relysp").Value.Trim().Length > 0)
                            {
                                //依赖的补丁集合
                                var relySp = curNode.Attributes.GetNamedItem("relysp").Value.Trim().Split('|');
                                var lenth = relySp.Length;
                                // Dependencies enter myArray whether or not they are checked.
                                // btDownLoad_Click later keeps only the checked entries.
                                for (int j = 0; j < lenth; j++)
                                {
                                    int _count = lstSpFileList.Items.Count;//当前列表中的补丁数
                                    // _index stays -1 when the dependency is not in the list,
                                    // and InsertToArray is then not called for it.
                                    int _index = -1;
                                    for (int k = 0; k < _count; k++)
                                    {
                                        //找到依赖补丁的索引
                                        if (((MySpItem)lstSpFileList.Items[k]).Name.ToUpper() == relySp[j].ToUpper())
                                        {
                                            _index = k;
                                            break;
                                        }
                                    }
                                    if (_index >= 0)
                                        InsertToArray(relySp[j], myArray,Convert.ToString(_index));
                                }
                                var spName = ((MySpItem)lstSpFileList.Items[i]).Name;
                                // IsInArray keeps each name only once, so an item already placed
                                // as another item's dependency keeps its earlier position.
                                if (!IsInArray(spName))
                                {
                                    var item = new MyItem(spName, Convert.ToString(i));
                                    myArray.Add(item);
                                }
                            }
                            else
                            {
                                LogManager.WriteLogFile("不存在依赖  END");
                                var spName = ((MySpItem)lstSpFileList.Items[i]).Name.ToString();
                                if (!IsInArray(spName))
                                {
                                    var item = new MyItem(spName, Convert.ToString(i));
                                    myArray.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new Exception("根据补丁的依赖关系，形成正确的文件安装顺序的过程中出现异常->" + exp.Message);
            }
            LogManager.WriteLogFile("MakeSequenceFileList  END");
        }

		/// <summary>
		/// 判断指定的补丁是否在myArray中
		/// </summary>
		/// <param name="strSpName"></param>
		/// <returns></returns>
		private bool IsInArray(string strSpName)
		{
			try 
			{
				// Performs a case-insensitive linear search of the myArray keys. myArray stays
				// null until a sequence builder has run on a non-empty list.
				int count = myArray.Count;
				bool flag = false;
				if(count > 0)
				{
					for(int i = 0; i < count; i++)
					{
						if(((MyItem)myArray[i]).Key.ToUpper() == strSpName.ToUpper())
						{
							flag = true;
							break;
						}
					}
				}
				return flag;
			}
			catch(Exception exp)
			{
				throw new Exception("判断补丁" + strSpName + "是否在myArray中的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 判断该节点所依赖的补丁是否已经加入Array,没有加入的话加入
		/// </summary>
		private void InsertToArray(string mySpName, ArrayList myArray, string Index)
		{
			try 
			{
                // Places mySpName in myArray after the names it relies on, recursively, so each
                // dependency lands before the items that need it. A name that is already in
                // myArray, listed as installed in the registry, or already downloaded is not
                // added.
                int count = myArray.Count;
                bool flag = false;
                for (int i = 0; i < count; i++)
                {
                    if (((MyItem)myArray[i]).Key.ToUpper() == mySpName.ToUpper())
                    {
                        flag = true;
                        break;
                    }
                }

                // The installed/downloaded test comes before the recursion, so an installed
                // dependency also cuts off the chain beneath it and its own dependencies are not
                // visited.
                if (IsInReg(mySpName) || IsDownLoad(mySpName))
                {
                    return;
                }

                if (!flag)
				{
                    // Index is the list position the caller found for mySpName. That item's own
                    // XML supplies the next level of relysp names.
                    XmlElement curNode = GetElement(((MySpItem)lstSpFileList.Items[Convert.ToInt32(Index)]).SpXml);
					if(curNode.Attributes.GetNamedItem("relysp").Value.Trim().Length > 0)
					{
						//依赖的补丁集合
						string[] relySp = curNode.Attributes.GetNamedItem("relysp").Value.Trim().Split('|');
						int lenth = relySp.Length;
						for(int i = 0; i < lenth; i++)
						{
							int _count = lstSpFileList.Items.Count;//当前列表中的补丁数
							int _index = -1;
							for (int j = 0; j < _count; j++)
							{
								//找到依赖补丁的索引
								if (((MySpItem)lstSpFileList.Items[j]).Name.ToUpper() == relySp[i].ToUpper())
								{
									_index = j;
									break;
								}
							}

							if (_index >= 0)
								InsertToArray(relySp[i], myArray, Convert.ToString(_index));
						}
						string spName = ((MySpItem)lstSpFileList.Items[Convert.ToInt32(Index)]).Name;
						if(!IsInArray(spName))
						{
							var item = new MyItem(spName, Convert.ToString(Index));
							myArray.Add(item);
						}
					}
					else
					{
						// A name with no dependencies is appended directly.
						var item = new MyItem(mySpName, Convert.ToString(Index));
						myArray.Add(item);
					}
				}
			}
			catch(Exception exp)
			{
				throw new Exception("判断节点所依赖的补丁是否已经加入ArrayList的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 排序
		/// </summary>
		private void OrderSp()
		{
            // Rebuilds the list sorted by publish time when radioDate is checked, and by
            // MySpItem.Sequence otherwise. The sort value is used as a Hashtable key, and the
            // collected keys are sorted.
            LogManager.WriteLogFile("   OrderSp()  Start ");
			try
			{
			    int iCount = lstSpFileList.Items.Count;
				if(iCount < 1)
					return;
				var noOrderSps = new Hashtable();//hashtable of no sequence sps
				var sequences = new ArrayList();//arraylist of sequences exist			
				for(int i = 0; i < lstSpFileList.Items.Count; i++) 
				{
					var spItem = (MySpItem)lstSpFileList.Items[i];
					if(radioDate.Checked) //by time
					{
						DateTime tempDate = spItem.PublishTime;
						// Equal publish times are separated by adding 5 ms until a free key is
						// found. The first of two simultaneous items keeps its time, and the
						// second sorts 5 ms later.
						while(true)
						{
							//若已经存在则往后推
							if(noOrderSps.Contains(tempDate))
							{
								tempDate = tempDate.AddMilliseconds(5);
							}
							else
							{
								noOrderSps.Add(tempDate, spItem);
								sequences.Add(tempDate);
							}
							if(noOrderSps.Contains(tempDate))
								break;
						}//while 
					}
					else  //by sequence
					{
						var tempSequence = spItem.Sequence;
					    // A sequence collision moves on to the following numbers, with up to five
					    // increments. If the final number is also taken, Hashtable.Add throws on
					    // the duplicate key and the catch below reports it. Example: two items
					    // numbered 4 become 4 and 5.
					    if (IsmyALContainRepeat(tempSequence, sequences) == "true")
						{
							tempSequence++;
							if (IsmyALContainRepeat(tempSequence, sequences) == "true")
							{
								tempSequence++;
								if (IsmyALContainRepeat(tempSequence, sequences) == "true")
								{
									tempSequence++;
									if (IsmyALContainRepeat(tempSequence, sequences) == "true")
									{
										tempSequence++;
										if (IsmyALContainRepeat(tempSequence, sequences) == "true")
										{
											tempSequence++;
										}
									}
								}
							}
						}
                        noOrderSps.Add(tempSequence, spItem);
                        sequences.Add(tempSequence);
					}//else
				}
				//sort想法：A.先排序sequence,测试排序排法是否是从小到大 B.然后在填充itemList ok
				sequences.Sort();
				// The items are cleared and re-added here. Each item keeps its check state, and
				// dependency handling is paused while the states are restored.
				var checkedSps = new ArrayList(lstSpFileList.CheckedItems);
				bool needTreateRely = NeedTreateRely;
				NeedTreateRely = false;
				try
				{
					lstSpFileList.Items.Clear();
					for(int i = 0; i < sequences.Count; i++)
					{
						var sortedItem = (MySpItem)noOrderSps[sequences[i]];
						// ArrayList.Contains uses Equals, and the hashtable values are the same
						// MySpItem objects that were in the list before Clear, so each item gets
						// its earlier check state back.
						lstSpFileList.Items.Add(sortedItem, checkedSps.Contains(sortedItem));
					}
				}
				finally
				{
					NeedTreateRely = needTreateRely;
				}
			}
			catch(Exception exp) 
			{
				// Errors are shown and swallowed here, so the callers carry on with whatever the
				// list holds at that point.
				MessageBox.Show("排序过程中发生异常：" + exp.Message ,"自动更新客户端" ,MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            LogManager.WriteLogFile("   OrderSp() End ");
		}

        private string IsmyALContainRepeat(int iSequence, ArrayList myAL)
        {
            // Returns the text "true" or "false" rather than a bool, and the callers compare
            // against "true". Each entry is reparsed with int.Parse from its ToString(), which
            // works because the sequence branch of OrderSp stores only integers.
            string flag = "false";
            for (int i = 0; i < myAL.Count; i++)
            {
                if (iSequence == int.Parse(myAL[i].ToString()))
                {
                    flag = "true";
                    return flag;
                }
            }
            return flag;     
        }
        
		/// <summary>
		/// 补丁不按产品线分类，而是在一个列表中列出
		/// </summary>
		private void LoadAllSp()
		{
            // Performs a full reload: clears the list, reparses SpInfoXml into myFilesDom, and
            // inserts each matching spinfo in sequence order. All check marks are lost.
            LogManager.WriteLogFile(" 显示所有补丁  LoadAllSp()");
			try
			{
				//载入当前列表项
				lstSpFileList.Items.Clear();
				myFilesDom = new XmlDocument();
				myFilesDom.XmlResolver = null;
				myFilesDom.LoadXml(m_SpInfoXml);

				for(int i = myFilesDom.DocumentElement.ChildNodes.Count, j = 0; j < i; j++)
				{
					if(myFilesDom.DocumentElement.ChildNodes[j].NodeType == XmlNodeType.Element) 
					{
						var element = (XmlElement)myFilesDom.DocumentElement.ChildNodes[j];
					    var spItem = new MySpItem(element.Attributes.GetNamedItem("spname").Value.Trim(), element.OuterXml);
                        // ReturnMsiVersion uses the item only for a null test and reads the
                        // registry again for every element. An element is kept when the key is
                        // absent ("otherversion"), or when the returned token occurs after the
                        // first character of the upper-cased name. A token found at position 0
                        // does not count, because the test is greater than 0.
                        string sMsiVersion = ReturnMsiVersion(spItem);
                        //列出当前与用户U8相关的补丁
                        if (sMsiVersion == "otherversion" || spItem.Name.ToUpper().ToString().IndexOf(sMsiVersion) > 0)
                        {
                            //加载补丁时直接按照序号从小到大排序，不再需要加载完以后再排序了
                            InserBySequence(spItem);
                        }
                    }
				}

                if (lstSpFileList.Items.Count > 0)
                {
                    lstSpFileList.SelectedIndex = 0;
                    XmlElement xe = (XmlElement)myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='"
                        + ((MySpItem)lstSpFileList.SelectedItem).Name + "']");
                    ShowTheMessage(xe);
                }

                // Only the count text is updated here. The labels' visibility is handled in Load
                // and in the module filter.
                this.labelcount.Text = this.lstSpFileList.Items.Count.ToString()+"个";
			}
			catch(Exception exp)
			{
				throw new Exception("列出所有补丁的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 填充u8模块列表
		/// </summary>
		private void FillModuleList()
		{			
			try
			{
				// Collects distinct module codes across all spinfo modules attributes, comparing
				// case-insensitively, and adds each code's display text to cmbData's drop-down
				// tree. Example: "M1|M2" followed by "m2|M3" yields M1, M2 and M3. The display
				// text comes from ModulesShow, using the product and version fields left by the
				// last ShowTheMessage call.
				int count = myFilesDom.DocumentElement.ChildNodes.Count;
				moduleArray = new ArrayList();
                ShowSpInfo showTran = new ShowSpInfo();
                for(int i=0;i < count;i++)
				{
					if(myFilesDom.DocumentElement.ChildNodes[i].NodeType == XmlNodeType.Element) 
					{
						var element = (XmlElement)myFilesDom.DocumentElement.ChildNodes[i];
						var m = element.Attributes.GetNamedItem("modules").Value.Trim();
						var arrModules = m.Split('|');
						var moduleLenth = arrModules.Length;
						for (int j = 0; j < moduleLenth; j++)
						{
							int moduleNum = moduleArray.Count;//当前列表中的模块数
							bool bInModule = false;
							for(int k = 0; k< moduleNum; k++)
							{
								if (((MyItem)moduleArray[k]).Key.ToUpper() == arrModules[j].ToUpper())
								{
									bInModule = true;
									break;
								}
							}
                            if(!bInModule)
                            {
                                string showValue = showTran.ModulesShow(arrModules[j], product, version);
                                var item = new MyItem(arrModules[j], showValue);
                                moduleArray.Add(item);
                            }
						}
					}
				}
				for(int i=0; i< moduleArray.Count; i++)
				{
					cmbData.TreeDropDown.Nodes.Add(((MyItem)moduleArray[i]).Value);
				}
			}
			catch(Exception exp)
			{
				throw new Exception("加载问题涉及到的产品模块的过程中出现异常->" + exp.Message);
			}
		}

		string ReturnMsiVersion(MySpItem item )
		{
			string sReturn = "nocontainmsiverison";
			if(item != null)
			{
				
				RegistryKey folder = Registry.LocalMachine;

                // The key is opened read-only.
                RegistryKey key = folder.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version", false);

				if(key != null)
				{

                    //  获取MSI资源的版本

					string strValue = key.GetValue("").ToString();

					if(strValue != "")
					{

						//  如果MSI版本为U8+  
						//  显示的名字格式是  : "U8+10.5" 或 "U8+10.6"
						double v = Convert.ToDouble(strValue);

						if(v >= 10)
						{
							string msiTrueVersion = strValue.Substring(0, strValue.IndexOf(".") + 2);

							sReturn = "U8V" + msiTrueVersion;
						}
						else
						{
							//  转换为111或112格式
							double server_number = Convert.ToDouble(strValue.Substring(0, strValue.IndexOf(".") + 3));

							string msiTrueVersion = (server_number * 100).ToString();

							sReturn = "U" + msiTrueVersion;
						}
					}
				}
				else
				{
					sReturn = "otherversion";
				}
			}

			return sReturn;
		}

		/// <summary>
		/// 把要加载的补丁的依赖补丁也加载进来
		/// </summary>
		/// <param name="relySp"></param>
		private void AddDepSp(string relySp)
		{
			try
			{
				// Splits the dependency names on '|'. An empty string splits into one empty name,
				// which matches no spinfo, so nothing is added. Each unlisted dependency is looked
				// up in myFilesDom, inserted in sequence order, and followed through its own
				// relysp. The version filter of LoadAllSp is not applied here. Because an inserted
				// item is already in the list when its dependencies are visited, a cycle such as
				// A→B→A stops at the second A.
				string[] arrRelySp = relySp.Split('|');
				int relySpLength = arrRelySp.Length;
				if(relySpLength > 0)
				{
					for(int i = 0; i < relySpLength; i++)
					{
						//若果依赖补丁已经存在在当前列表，则不加入
						bool bExitInList = false;
						int lstSpFileListCount = lstSpFileList.Items.Count;
						for(int j = 0; j < lstSpFileListCount; j++)
						{
							if(((MySpItem)lstSpFileList.Items[j]).Name.ToUpper() == arrRelySp[i].ToUpper())
							{
								bExitInList = true;
								break;
							}
						}

						if(!bExitInList) 
						{
							int _count = myFilesDom.DocumentElement.ChildNodes.Count;
							for(int j = 0; j < _count; j++)
							{
								if(myFilesDom.DocumentElement.ChildNodes[j].NodeType == XmlNodeType.Element) 
								{
									XmlElement e = (XmlElement)myFilesDom.DocumentElement.ChildNodes[j];
									if(e.Attributes.GetNamedItem("spname").Value.Trim().ToUpper() == arrRelySp[i].ToUpper()) 
									{
										MySpItem spItem = new MySpItem(e.Attributes.GetNamedItem("spname").Value.Trim(), e.OuterXml);
                                        InserBySequence(spItem);

										string strRe = e.Attributes.GetNamedItem("relysp").Value.Trim();
										AddDepSp(strRe);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exp)
			{
				throw new Exception("往列表中增加该补丁的依赖补丁的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 根据序号把生成的列表也排序
		/// </summary>
		/// <param name="item1"></param>
		private void InserBySequence(MySpItem item1)
		{
			try 
			{
				//放在数据库中的顺序和在客户端显示的顺序刚好相反

				if(ExistItem(item1.Name)) // 已经存在
					return;

                // GetSequenceFromName returns -1 when a name carries no number, and such items go
                // to the end. Any other item is inserted before the first entry whose number is
                // greater than or equal to its own. Example: entries numbered 3, 7 and 9 with a
                // new 7 put the new item at position 1, before the existing 7.
                SequenceHandle sp = new SequenceHandle();
                int sequence1 = sp.GetSequenceFromName(item1.Name);
			    if (sequence1 == -1)
			    {
                    lstSpFileList.Items.Add(item1);
			    }
			    else
			    {
                    int count = lstSpFileList.Items.Count;
                    bool bInserted = false;
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            int nSequence = sp.GetSequenceFromName(((MySpItem)lstSpFileList.Items[i]).Name);
                            if (nSequence >= sequence1)
                            {
                                lstSpFileList.Items.Insert(i, item1);
                                bInserted = true;
                                break;
                            }
                        }
                        if (!bInserted)
                        {
                            lstSpFileList.Items.Add(item1);
                        }
                    }
                    else
                    {
                        lstSpFileList.Items.Add(item1);
                    }
                }
			}
			catch(Exception exp)
			{
				throw new Exception("在对补丁列表进行排序的过程中出现异常->" + exp.Message);
			}			
		}

		/// <summary>
		/// 判断列表中是否存在某个记录
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private bool ExistItem(string name)
		{
			// Compares each item's ToString() text, trimmed and upper-cased, with the trimmed and
			// upper-cased name. The match therefore depends on MySpItem.ToString returning the
			// patch name.
			for(int i = 0; i < lstSpFileList.Items.Count; i++)
			{
				string a = lstSpFileList.Items[i].ToString().Trim().ToUpper();
				if(lstSpFileList.Items[i].ToString().Trim().ToUpper() == name.Trim().ToUpper())
					return true;
			}
			return false;
		}

		/// <summary>
		/// 将所有补丁设为选中或不选中状态
		/// </summary>
		/// <param name="myState"></param>
		private void SetAllItemsState(Boolean myState)
		{
			try
			{
				// Both flags are set for the whole loop. NeedTreateRely false makes the ItemCheck
				// handler skip dependency handling, and bSetAllItem true makes the validity checks
				// return without message boxes, so select-all does not pop a dialog for each item.
				bSetAllItem = true;
				NeedTreateRely = false;
				//当前列表中补丁的个数
				int count = lstSpFileList.Items.Count;
				for(int i = 0; i < count; i++)
				{
                    string strCurItem = lstSpFileList.Items[i].ToString();
                    string sLastPartSpName = strCurItem;
                    bool bSpecialDealForCloud = false;
                    List<string> sSpecialDealListForCloud = SpecialDealListForCloud();
                    // The first pass of this loop cuts the name to the text after its last '-',
                    // and later passes leave it unchanged. The effect is an upper-cased exact
                    // comparison of that last segment with each entry. Example: "X-Y-ar" becomes
                    // "AR", which is in the list. A name without '-' is compared whole.
                    foreach (string item in sSpecialDealListForCloud)
			        {   
                        sLastPartSpName = sLastPartSpName.Substring(sLastPartSpName.LastIndexOf("-") + 1);
                        if (sLastPartSpName.ToUpper().Equals(item))
				        {
                            LogManager.WriteLogFile("全选 Cloud补丁,特殊处理");
                            bSpecialDealForCloud = true;
                            break;
                        }else{
                            LogManager.WriteLogFile("全选 不是Cloud补丁");
				        }
                    }
                    if (bSpecialDealForCloud)
                    {
                        // Names that end in a listed segment bypass the validity check and take
                        // the requested state. SetItemChecked still raises ItemCheck for each
                        // item, with dependency handling off.
                        lstSpFileList.SetItemChecked(i, myState);
                    }
                    else
                    {
                        // For other items the validity result is latched. The first success sets
                        // bIsOkValidPeriod, so later items skip IsOkValidPeriod. The first failure
                        // sets bIsOkValidPeriodNotSps, so every later such item is forced
                        // unchecked even when myState is true.
                        if (!bIsOkValidPeriodNotSps)
                        {
                            if ((bIsOkValidPeriod) || (IsOkValidPeriod(false)))
                            {
                                bIsOkValidPeriod = true;
                                lstSpFileList.SetItemChecked(i, myState);
                            }
                            else
                            {
                                bIsOkValidPeriodNotSps = true;//只有不是Cloud补丁时才需要判断补丁
                                lstSpFileList.SetItemChecked(i, false);
                            }
                        }
                        else
                        {
                            lstSpFileList.SetItemChecked(i, false);
                        }
                    }
				}
                
				NeedTreateRely = true;
				bSetAllItem = false;
			}
			catch (Exception exp)
			{
				throw new Exception("把所有的元素设为选中不选中的过程中出现异常->" + exp.Message);
			}
		}

		/// <summary>
		/// 把节点的内容显示在文本框中
		/// </summary>
		/// <param name="theNode"></param>
		private void ShowTheMessage(XmlElement theNode)
		{
		    LogManager.WriteLogFile(" 把节点的内容显示在文本框中  ShowTheMessage (XmlElement theNode) ");
			try
			{
                //原来的都是直接取节点中的值显示在文本框中，这里就先预留这些接口，用来对值进行转化，只需修改对应的类中的方法即可
                ShowSpInfo ssi = new ShowSpInfo();

				// Attributes are read straight from the spinfo element. Any missing attribute
				// throws NullReferenceException, which is rewrapped with this method's message. A
				// null theNode, as when an XPath lookup finds nothing, fails the same way.
				var spName = theNode.Attributes.GetNamedItem("spname").Value.Trim();
				var productLine = theNode.Attributes.GetNamedItem("productline").Value.Trim();
				var problemIDLine = theNode.Attributes.GetNamedItem("problemid").Value.Trim();

                //U8
				product = productLine.ToLower();
                // The product line is lower-cased into the shared product field, and one specific
                // value is mapped to "v8". ModulesShow receives this field, not the displayed
                // text, both here and in FillModuleList.
                if (product.ToUpper() == "U8")
                {
                    product = "v8";
                }
				// The local version keeps its original casing for display, while the field
				// receives a lower-cased copy for ModulesShow.
				string version = theNode.Attributes.GetNamedItem("version").Value.Trim();
                this.version = version.ToLower();
				var issueTime = theNode.Attributes.GetNamedItem("issuetime").Value.Trim();
				var installSite = theNode.Attributes.GetNamedItem("installsite").Value.Trim();
                installSite = ssi.SiteShow(installSite);
				var lang = theNode.Attributes.GetNamedItem("lang").Value.Trim().ToLower();
                lang = ssi.LanguageShow(lang);
				var modules = theNode.Attributes.GetNamedItem("modules").Value.Trim();
                modules = ssi.ModulesShow(modules, product, this.version);
				var spType = theNode.Attributes.GetNamedItem("sptype").Value.Trim();
                spType = ssi.SpTypeShow(spType);
				var installType = theNode.Attributes.GetNamedItem("installtype").Value.Trim();
                installType = ssi.InstallSuggestShow(installType);
				var spState = theNode.Attributes.GetNamedItem("spstate").Value.Trim();
                spState = ssi.SpStateShow(spState);
				var issueDesc = theNode.Attributes.GetNamedItem("issuedesc").Value.Trim();
				//存储所有publishdesc
				m_allmyPublishdesc = issueDesc;
				
				// The full text is stored in m_allmyPublishdesc before trimming, so the history
				// check box can switch between the full and trimmed descriptions without reading
				// the node again.
				issueDesc = this.GetAheadThirdPublishdesc(issueDesc);

                var reliedspInfo = theNode.Attributes.GetNamedItem("relysp").Value.Trim();

				// The description heading in this text is also the marker that
				// HistoryShowcheckBox_CheckedChanged searches for, so the two must stay in step.
				string displayStr = "补丁名称：" + spName + "\r\n对应产品：" + productLine + "\r\n  版本号：" + version +
                    "\r\n依赖补丁：" + reliedspInfo + "\r\n发布时间：" + issueTime + "\r\n安装位置：" + installSite +
				    "\r\n  问题号：" + problemIDLine + "\r\n    语言：" + lang + "\r\n涉及模块：" + modules + "\r\n补丁类别：" + spType + "\r\n安装级别：" + installType +
					"\r\n补丁状态：" + spState + "\r\n描述信息：\r\n" + issueDesc;

				txtDisplay.Text = displayStr;
			}
			catch(Exception exp)
			{
				throw new Exception("把节点的内容显示在文本框中的过程中出现异常->" + exp.Message);
			}
		}

		#endregion

        #region 事件触发函数


		/// <summary>
		/// 执行补丁搜索程序。
		/// </summary>
		public void ShowUpdateForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The order matters. The list is filled and sorted first, and the installed-patch
				// registry key is opened before any check or download can call IsInReg. The start
				// size is then stored as the scaling base. In automatic mode, select-all and
				// download run straight away, before the product tree is built.
				spusHelp.HelpNamespace = Path.GetDirectoryName(GetType().Assembly.Location) + "\\Spus.chm";
				LoadAllSp();
			    OrderSp();

				//注册表项信息
				try
				{
					// A failure to read the installed-patch location is fatal: a warning is shown
					// and AppExit(0) is called.
					RegOperator roper = new RegOperator();
					regSpInfo = roper.GetLocationOfSpInfo();
					roper = null;
				}
				catch
				{
					MessageBox.Show("读取注册表中补丁信息出错！", "自动更新客户端",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					CommonClass.AppExit(0);
				}
				
				bwidth = this.Width;
				bheight = this.Height;

				//自动更新补丁时，默认是全选当前列表中的补丁，并自动进入下载界面
				if(this.IsAutoDownload)
				{
					// Calls the click handlers directly with null arguments; neither handler reads
					// sender or e.
					this.btSelectAll_Click(null, null);
					this.btDownLoad_Click(null, null);
				}


                //获得U8的版本信息
                XmlDocument ufProductInfoDom = new XmlDocument();
                XmlDocument solroVanInfoDom = new XmlDocument();
                ufProductInfoDom.Load(ConfigFiles.UfProductInfo);
                solroVanInfoDom.Load(ConfigFiles.SolroVanInfo);
                var selsaRoNode = (XmlElement)solroVanInfoDom.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                //ufProductInfo.xml中的信息已产品设定为小写字母
                productValue = selsaRoNode.GetAttribute("marjorversion").Trim().ToLower();
                versionValue = selsaRoNode.GetAttribute("minorversion").Trim().ToLower();
                // productValue and versionValue, both lower-cased, select the version node in the
                // product information file. Its display attribute becomes versionDisplay, the root
                // text of the module tree. A missing node throws NullReferenceException and ends
                // the app through the catch below.
                var productNode = (XmlElement)ufProductInfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='"
                                                                                    + productValue + "']/version[@value='"
                                                                                    + versionValue + "']");
                //以版本编号为结尾的为对应当前版本的显示信息
                versionDisplay = productNode.GetAttribute("display").Trim().ToLower();
                
                //初始化U8产品树
                int childNodeCount = selsaRoNode.ChildNodes.Count;
                // The module tree is built only when the setupinfo node has child nodes.
                if(childNodeCount>0)
                {
                    InitProductTree();
                }

                this.labellstspfilelistCount.Visible = false;
                this.labelcount.Visible = false;
                this.labelcount.Text = "";
                this.labelcount.Text = this.lstSpFileList.Items.Count.ToString() + "个";
                this.labelcount.Visible = true;
                this.labellstspfilelistCount.Visible = true;
			}
			catch (Exception exp)
			{
                // Any failure during loading is logged, shown, and ends the app.
                LogManager.WriteLogFile(exp, true);
				MessageBox.Show("在显示文件信息的过程中出现了错误！异常信息：" + exp.Message, 
					"自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CommonClass.AppExit(0);
			}
		}

		private void lstSpFileList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The filter buttons call this with null arguments to refresh the detail view.
				// When nothing is selected, the text box is simply emptied.
				if(lstSpFileList.SelectedItem == null)
				{
					txtDisplay.Text = "";
					return;
				}

				MySpItem item = (MySpItem)lstSpFileList.SelectedItem;
				string strShow = item.Name.Trim();
				// The details come from myFilesDom rather than from the item's own XML, so the
				// list and the document must agree on spname.
				XmlElement xe = (XmlElement)myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='" + strShow + "']");
				ShowTheMessage(xe);
                
                // ShowTip sets the list's tooltip from the product information file when the patch
                // touches exactly one module.
                this.ShowTip(item);
			}
			catch(Exception exp)
			{
				MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CommonClass.AppExit(0);
			}
		}

	    #region 抓取publishDesc中最新的三条publishDesc信息

	    /// <summary>
	    /// 每一个patch抓取最前面的3条PublishDesc信息
	    /// </summary>
	    /// <param name="myPublishdesc"></param>
	    /// <returns></returns>
	    public string GetAheadThirdPublishdesc(string myPublishdesc)
	    {
            // Splits the description at "问题号：" headings that follow a blank line, accepting either
            // CRLF or LF line breaks. With more than three parts, the last three are returned in
            // reverse order, each starting with the heading and followed by a blank line. Three or
            // fewer parts return the text unchanged and unreversed. Example: parts P1 to P5 give
            // P5, P4, P3. The StartsWith test avoids doubling the heading on a part that already
            // begins with it.
            var sSeparatorAll = "\r\n\r\n问题号：|\n\n问题号：";//所有的补丁问题分割方式
            var sReturn = "";
            string[] Arrpatport = System.Text.RegularExpressions.Regex.Split(myPublishdesc, sSeparatorAll, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (Arrpatport.Length > 3)
            {
                for (int i = Arrpatport.Length - 1; i > (Arrpatport.Length - 4); i--)
                {
                    if (Arrpatport[i].StartsWith("问题号")) sReturn += Arrpatport[i] + "\r\n\r\n";
                    else sReturn += "问题号：" + Arrpatport[i] + "\r\n\r\n";
                }
            }
            else
            {
                sReturn = myPublishdesc;
            }

	        return sReturn;
	    }
        public string GetAllPublishdescReverse(string myPublishdesc)
        {
            // Uses the same split as above but returns every part, last first, each starting with
            // the heading and followed by a blank line. An empty description gives the heading
            // alone.
            var sSeparatorAll = "\r\n\r\n问题号：|\n\n问题号：";//所有的补丁问题分割方式
            var sReturn = "";
            string[] Arrpatport = System.Text.RegularExpressions.Regex.Split(myPublishdesc, sSeparatorAll, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = Arrpatport.Length - 1; i >= 0; i--)
            {
                if (Arrpatport[i].StartsWith("问题号")) sReturn += Arrpatport[i] + "\r\n\r\n";
                else sReturn += "问题号：" + Arrpatport[i] + "\r\n\r\n";
            }
            return sReturn;
        }
	    #endregion



		//全选
		private void btSelectAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Errors from SetAllItemsState are fatal here: the message is shown and AppExit(0)
				// is called.
				SetAllItemsState(true);
			}
			catch(Exception exp)
			{
				MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CommonClass.AppExit(0);
			}
		}

		//全不选
		private void btSelectNone_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Handles errors the same way as select-all; unchecking also passes through the
				// ItemCheck handler for every item.
				SetAllItemsState(false);
			}
			catch(Exception exp)
			{
				MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CommonClass.AppExit(0);
			}
		}

		//下载
		private void btDownLoad_Click(object sender, System.EventArgs e)
		{
			try
			{
			    // The install order is built first. myArray stores list positions, so nothing may
			    // reorder lstSpFileList between this call and the loops below.
			    try
			    {

                    //为了处理依赖不完整的问题
                    MakeSequenceFileList();
                    // The button stays disabled while the handler runs, including while the modal
                    // download window is open. The outer finally re-enables it on every path.
                    btDownLoad.Enabled = false;

                    ArrayList downFileList = new ArrayList();
                    int SpCount = lstSpFileList.CheckedItems.Count;
                    int count = lstSpFileList.Items.Count;



                    string method;		//连接方式
                    string locatPath;	//本地下载目录
                    int threadNum;		//线程个数
                    // Settings are read again from the configuration file on every click.
                    GetDownInfoFromConfig(out method, out locatPath, out threadNum);
                    // DbSpArray is recreated on each click and collects the download entries whose
                    // installsite contains "2".
                    DbSpArray = new ArrayList();
                    DbSpArray.Clear();
                    if (SpCount > 0)
                    {
                        bool bSpecialDealForCloud = false;
                        int MyArrayCount = myArray.Count;
                        // Walks the checked entries of myArray and tests each name's last '-'
                        // segment against SpecialDealListForCloud. The resulting flag selects
                        // which of the two branches below builds the download list.
                        for (int i = 0; i < MyArrayCount; i++)
                        {
                            int aa = Convert.ToInt32(((MyItem)myArray[i]).Value.Trim());
                            if (lstSpFileList.GetItemCheckState(aa) == CheckState.Checked)
                            {
                                string myistr = ((MySpItem)lstSpFileList.Items[aa]).Name.Trim();

                                string sLastPartSpName = myistr;
                                List<string> sSpecialDealListForCloud = SpecialDealListForCloud();
                                foreach (string item in sSpecialDealListForCloud)
                                {
                                    sLastPartSpName = sLastPartSpName.Substring(sLastPartSpName.LastIndexOf("-") + 1);
                                    if (sLastPartSpName.ToUpper().Equals(item))
                                    {
                                        bSpecialDealForCloud = true;
                                        break;
                                    }else{
                                        bSpecialDealForCloud = false;
                                    }
                                }
                            }
                        }

                        int darrayLength;
                        string udesName;
                        XmlElement xeTemp;
                        string[] arrDownUrl;
                        string tempUrl;
                        string[] arrSplitUrl;
                        string tempLocalPath;
                        // This branch skips the validity check and downloads at once. The other
                        // branch does the same work only after IsOkValidPeriod(true), or an
                        // earlier latched success, allows it.
                        if (bSpecialDealForCloud)
                        {
                            //myArray的取值顺序是按照依赖关系得到的，而补丁文件的安装顺序也采用这个顺序，这样就不会报依赖不完整的问题
                            darrayLength = myArray.Count;

                            for (int i = 0; i < darrayLength; i++)
                            {
                                int aa = Convert.ToInt32(((MyItem)myArray[i]).Value.Trim());
                                if (lstSpFileList.GetItemCheckState(aa) == CheckState.Checked)
                                {
                                    udesName = ((MySpItem)lstSpFileList.Items[aa]).Name.Trim();
                                    xeTemp = (XmlElement)myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='" + udesName + "']");
                                    // spurl holds two '|'-separated addresses: index 1 is used for
                                    // FTP and index 0 otherwise. The local file name is the text
                                    // after the last '/', combined with the download folder, so
                                    // ".../pkg/x.zip" goes to C:\downloads\x.zip when that is the
                                    // folder.
                                    arrDownUrl = xeTemp.Attributes.GetNamedItem("spurl").Value.Trim().Split('|');
                                    //备份的时候希望不要去掉路径
                                    if (method.ToUpper() == "FTP")
                                    {
                                        tempUrl = arrDownUrl[1];
                                    }
                                    else
                                    {
                                        tempUrl = arrDownUrl[0];
                                    }
                                    arrSplitUrl = tempUrl.Split('/');

                                    tempLocalPath = Path.Combine(locatPath, arrSplitUrl[arrSplitUrl.Length - 1]);

                                    // Each DownFileInfo carries the name, the local target, the
                                    // source address and the item's spinfo XML. downFileList keeps
                                    // myArray's order, so dependencies are downloaded and
                                    // installed first.
                                    DownFileInfo item = new DownFileInfo(udesName, tempLocalPath, tempUrl,
                                        ((MySpItem)lstSpFileList.Items[aa]).SpXml);

                                    downFileList.Add(item);

                                    if (xeTemp.Attributes.GetNamedItem("installsite").Value.Trim().IndexOf("2") >= 0)
                                    {
                                        DbSpArray.Add(item);
                                    }
                                }
                            }

                            LogManager.WriteLogFile("ShowUpdateForm.cs->btDownLoad_Click", "实例化DownProgress窗体");
                            DownProgress downPro = new DownProgress();
                            downPro.ThreadNum = threadNum;
                            downPro.FileList = downFileList;
                            // In automatic mode the three automation flags are copied across, and
                            // the progress window's load handler is called directly, without
                            // ShowDialog.
                            if (IsAutoDownload)
                            {
                                downPro.IsAutoDownload = this.IsAutoDownload;
                                downPro.IsAllInstall = this.IsAllInstall;
                                downPro.IsClientChoose = this.IsClientChoose;
                                downPro.DownProgress_Load(null, null);
                            }
                            else
                            {
                                // After the modal window closes, the catalogue is passed through
                                // ShowMessage.FilterSp and stored back, and the list is reloaded,
                                // which clears every check mark.
                                downPro.ShowDialog();
                                XmlDocument spinfo = new XmlDocument();
                                spinfo.XmlResolver = null;
                                spinfo.LoadXml(this.m_SpInfoXml);
                                ShowMessage.FilterSp(spinfo, null, null);
                                m_SpInfoXml = spinfo.OuterXml;
                                LoadAllSp();
                            }
                        }
                        else
                        {
                            #region SPS有效期校验
                            // A success is latched in bIsOkValidPeriod, so later downloads in this
                            // process skip the check.
                            if ((bIsOkValidPeriod) || (IsOkValidPeriod(true)))
                            {
                                bIsOkValidPeriod = true;
                                //myArray的取值顺序是按照依赖关系得到的，而补丁文件的安装顺序也采用这个顺序，这样就不会报依赖不完整的问题
                                darrayLength = myArray.Count;

                                for (int i = 0; i < darrayLength; i++)
                                {
                                    int aa = Convert.ToInt32(((MyItem)myArray[i]).Value.Trim());
                                    if (lstSpFileList.GetItemCheckState(aa) == CheckState.Checked)
                                    {
                                        udesName = ((MySpItem)lstSpFileList.Items[aa]).Name.Trim();
                                        xeTemp = (XmlElement)myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='" + udesName + "']");
                                        arrDownUrl = xeTemp.Attributes.GetNamedItem("spurl").Value.Trim().Split('|');
                                        //备份的时候希望不要去掉路径
                                        if (method.ToUpper() == "FTP")
                                        {
                                            tempUrl = arrDownUrl[1];
                                        }
                                        else
                                        {
                                            tempUrl = arrDownUrl[0];
                                        }
                                        arrSplitUrl = tempUrl.Split('/');

                                        tempLocalPath = Path.Combine(locatPath, arrSplitUrl[arrSplitUrl.Length - 1]);

                                        DownFileInfo item = new DownFileInfo(udesName, tempLocalPath, tempUrl,
                                            ((MySpItem)lstSpFileList.Items[aa]).SpXml);

                                        downFileList.Add(item);

                                        if (xeTemp.Attributes.GetNamedItem("installsite").Value.Trim().IndexOf("2") >= 0)
                                        {
                                            DbSpArray.Add(item);
                                        }
                                    }
                                }

                                LogManager.WriteLogFile("ShowUpdateForm.cs->btDownLoad_Click", "实例化DownProgress窗体");
                                DownProgress downPro = new DownProgress();
                                downPro.ThreadNum = threadNum;
                                downPro.FileList = downFileList;
                                //自动更新
                                if (IsAutoDownload)
                                {
                                    downPro.IsAutoDownload = this.IsAutoDownload;
                                    downPro.IsAllInstall = this.IsAllInstall;
                                    downPro.IsClientChoose = this.IsClientChoose;
                                    downPro.DownProgress_Load(null, null);
                                }
                                else
                                {
                                    downPro.ShowDialog();
                                    XmlDocument spinfo = new XmlDocument();
                                    spinfo.XmlResolver = null;
                                    spinfo.LoadXml(this.m_SpInfoXml);
                                    ShowMessage.FilterSp(spinfo, null, null);
                                    m_SpInfoXml = spinfo.OuterXml;
                                    LoadAllSp();
                                }
                            }
                            else
                            {
                                // Shown when the validity check fails. IsOkValidPeriod may already
                                // have shown its own message for the state.
                                MessageBox.Show("您的用友标准产品支持服务（SPS）已过有效期，不能更新补丁，请与您的服务提供商联系!", "自动更新客户端",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }
                            #endregion
                        }

                    }
                    else
                    {
                        // Nothing is checked. In automatic mode the app ends; otherwise the user
                        // is told and can choose again.
                        btDownLoad.Enabled = true;
                        if (IsAutoDownload)
                            CommonClass.AppExit(0);
                        else
                            MessageBox.Show("您没有选择任何补丁！", "SPUS");
                    }
                }
                catch (Exception exp)
			    {
                    // Any failure while building the download list is fatal: the error is shown
                    // and AppExit(0) is called.
                    btDownLoad.Enabled = true;
				    MessageBox.Show("取得文件信息的过程中出现异常！异常信息：" + exp.Message, "自动更新客户端", 
					    MessageBoxButtons.OK, MessageBoxIcon.Warning);
				    CommonClass.AppExit(0);
			    }	
            }
            finally
            {
                btDownLoad.Enabled = true;
            }
        }

        #region 服务有效期提示

        /// <summary>
        /// Shows a message for each failure state. Only Success allows the update. ServerException and any
        /// unlisted state return false silently.
        /// </summary>
        private static bool ShowTipsByServiceValidPeriodState(ServiceValidPeriodState state)
        {
            switch (state)
            {
                case ServiceValidPeriodState.None://未知状态未能获取服务有效信息
                    MessageBox.Show("未能获取您的服务有效期不能更新补丁!请确认服务识别码是否有效!",
                    "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                    
                case ServiceValidPeriodState.Success://SPS有效期内也可能已过期，在下载界面提示过期
                    return true;
                    
                case ServiceValidPeriodState.ServiceOutOfDate://SPS超过有效期
                    string providerName = _serviceProviderInfo.ServiceProviderName;
                    string providerTel = _serviceProviderInfo.ServiceProviderTel;
                    string validPeriod = _serviceProviderInfo.ServiceValidPeriod;
                    string errorMsg = "您的用友标准产品支持服务(SPS)已到期" + validPeriod + "，不能更新补丁。" +
                        "\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：" +
                        "\r\n1.请联系您的服务提供商" + providerName + ",联系电话" + providerTel + ",进行SPS服务产品购买。" +
                        "\r\n2.请登录用友服务商城http://service-mall.example购买SPS服务产品。";
                    MessageBox.Show("您的用友标准产品支持服务（SPS）已过有效期，不能更新补丁，请与您的服务提供商联系!", "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                    
                case ServiceValidPeriodState.U8ServiceUpdate://ISD补丁更新服务端版本太老，使用的是老版本方式获取SPS有效期
                    MessageBox.Show("请更新U8应用服务器上的ISD到最新版本!",
                        "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                    
                case ServiceValidPeriodState.NotMatching:
                    MessageBox.Show("导入的授权文件与当前使用的服务识别码不一致，不能更新补丁!", "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                    
                case ServiceValidPeriodState.AuthorizeFileNotExist:
                    MessageBox.Show("无法更新补丁,请按以下步骤操作:" +
                        "\r\n1.升级补丁更新服务端到最新版本" +
                        "\r\n2.访问http://service-mall.example/up_service/进入服务入口,下载授权文件" +
                        "\r\n3.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                    
                case ServiceValidPeriodState.WhiteListServiceOutOfDate:
                    MessageBox.Show("无法更新补丁,请按以下步骤操作:" +
                        "\r\n1.访问http://service-mall.example/up_service/进入服务入口,下载授权文件" +
                        "\r\n2.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case ServiceValidPeriodState.ServerException:
                default:
                    return false;
            }
        }

        private static bool ShowTipsByServiceValidPeriodStateForCloudNoMessage(int state)
        {
            // Silent twin of ShowTipsByServiceValidPeriodStateForCloud, used during select-all.
            // The same integer states give the same results, and 2 is the only one that returns
            // true, but no message box is shown. Codes 9 and 10 break out of the switch and also
            // end at false.
            switch (state)
            {
                case 1://未知状态未能获取服务有效信息
                    return false;

                case 2://SPS有效期内也可能已过期，在下载界面提示过期
                    return true;

                case 3://SPS超过有效期
                case 4://超过有效期较长时间
                    string providerName = _serviceProviderInfo.ServiceProviderName;
                    string providerTel = _serviceProviderInfo.ServiceProviderTel;
                    string validPeriod = _serviceProviderInfo.ServiceValidPeriod;
                    string errorMsg = "您的用友标准产品支持服务(SPS)已到期" + validPeriod + "，不能更新补丁。" +
                        "\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：" +
                        "\r\n1.请联系您的服务提供商" + providerName + ",联系电话" + providerTel + ",进行SPS服务产品购买。" +
                        "\r\n2.请登录用友服务商城http://service-mall.example购买SPS服务产品。";
                    return false;

                case 5://ISD补丁更新服务端版本太老，使用的是老版本方式获取SPS有效期
                    return false;

                case 6:
                    return false;

                case 7:
                    return false;

                case 8:
                    return false;
                case 11:
                    return false;
                case 22:
                    return false;
                case 9://自定义模式下，SPS服务有效期与最新已发布补丁的时间的比较结果大于该天数
                    break;
                case 10://自定义模式下，SPS服务有效期与最新已发布补丁的时间的比较结果大于该天数
                    break;
            }
            return false;
        }

        private static bool ShowTipsByServiceValidPeriodStateForCloud(int state)
        {
            // Integer-coded state check used when items are checked or downloaded. Code 2 allows
            // the update, and each listed failure code shows its own warning and returns false.
            // Unlisted codes, and 9 and 10, return false without a message.
            switch (state)
            {
                case 1://未知状态未能获取服务有效信息
                    MessageBox.Show("未能获取您的服务有效期不能更新补丁!请确认服务识别码是否有效!",
                    "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                case 2://SPS有效期内也可能已过期，在下载界面提示过期
                    return true;

                case 3://SPS超过有效期
                case 4://超过有效期较长时间
                    string providerName = _serviceProviderInfo.ServiceProviderName;
                    string providerTel = _serviceProviderInfo.ServiceProviderTel;
                    string validPeriod = _serviceProviderInfo.ServiceValidPeriod;
                    string errorMsg = "您的用友标准产品支持服务(SPS)已到期" + validPeriod + "，不能更新补丁。" +
                        "\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：" +
                        "\r\n1.请联系您的服务提供商" + providerName + ",联系电话" + providerTel + ",进行SPS服务产品购买。" +
                        "\r\n2.请登录用友服务商城http://service-mall.example购买SPS服务产品。";
                    MessageBox.Show("您的用友标准产品支持服务（SPS）已过有效期，不能更新补丁，请与您的服务提供商联系!", "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                case 5://ISD补丁更新服务端版本太老，使用的是老版本方式获取SPS有效期
                    MessageBox.Show("请更新U8应用服务器上的ISD到最新版本!",
                        "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                case 6:
                    MessageBox.Show("导入的授权文件与当前使用的服务识别码不一致，不能更新补丁!", "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                case 7:
                    MessageBox.Show("无法更新补丁,请按以下步骤操作:" +
                        "\r\n1.升级补丁更新服务端到最新版本" +
                        "\r\n2.访问http://service-mall.example/up_service/进入服务入口,下载授权文件" +
                        "\r\n3.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                case 8:
                    MessageBox.Show("无法更新补丁,请按以下步骤操作:" +
                        "\r\n1.访问http://service-mall.example/up_service/进入服务入口,下载授权文件" +
                        "\r\n2.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case 11:
                    MessageBox.Show("未能获取U8服务授权信息，不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!",
                    "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case 22:
                    MessageBox.Show("您需要配置U8应用服务器才能更新补丁!",
                    "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case 9://自定义模式下，SPS服务有效期与最新已发布补丁的时间的比较结果大于该天数
                    break;
                case 10://自定义模式下，SPS服务有效期与最新已发布补丁的时间的比较结果大于该天数
                    break;
            }
            return false;
        }

        /// <summary>
            /// 判断是否需要给出SPS超期的提示
            /// </summary>
            /// <returns>是否在有效期内, true:允许下载,false:不允许下载</returns>
        private bool IsOkValidPeriod(bool install)
        {
            //在集中式的打补丁模式下不用进行判断
            XmlDocument config = new XmlDocument();
            // Reads the css attribute of the local network setting. A short, fixed list of server
            // values skips the whole check and returns true.
            config.Load(ConfigFiles.SpusConfig);
            var spusNode = (XmlElement)config.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
            string css = spusNode.GetAttribute("css");
            //这里css、localCode两个是底层root默认就有的技术补丁
            if (css.ToLower().Equals("u8patchsrv") || css.Equals("172.16.3.100") || css.Equals("172.16.75.100"))
            {
                return true;
            }
            try
            {
                // The version key is opened with write access, unlike in ReturnMsiVersion. A
                // missing key, a denied open or an unparsable value throws, and the catch turns
                // any exception into false.
                RegistryKey folder = Registry.LocalMachine;
                RegistryKey key = folder.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version", true);
                string strValue = key.GetValue("").ToString();
                var productVersion = Convert.ToDouble(strValue);

                // Only the three listed version values are checked; every other version returns
                // true at once.
                if (productVersion == 12 || productVersion == 12.1 || productVersion == 12.5)
                {
                    LogManager.WriteLogFile("开始判断是否联网");
                    // When the reachability probe succeeds, the result depends only on the state
                    // code in IsOkValidPeriodGet. Code 2 allows the update, and anything else
                    // fails, with a message box unless select-all is running.
                    if (SystemInfoHelper.IsInternetConnected("http://cloud-api.example"))
                    {//能联网使用在线方式验证
                        LogManager.WriteLogFile("能联网");
                        ServiceValidPeriodService spserv = new ServiceValidPeriodService();
                        _dogInfoService.WebServerService = new ServiceDesktop.Infrastructure.Library.Services.ReservedWebServerService();
                        ReadDogError readDogError = default(ReadDogError);
                        var dogInfo = _dogInfoService.TryGetDogInfo(css, out readDogError);

                        if (IsOkValidPeriodGet == 2)
                        {
                            return true;
                        }
                        else
                        {
                            if (!bSetAllItem)
                            {
                                return ShowTipsByServiceValidPeriodStateForCloud(IsOkValidPeriodGet);
                            }
                            else
                            {
                                return ShowTipsByServiceValidPeriodStateForCloudNoMessage(IsOkValidPeriodGet);
                            }
                        }
                    }
                    //只有手工更新时才弹出健康检查界面
                    if (!install)
                    {
                        // When the probe fails and the call comes from a check-box change (install
                        // false), the same state code decides. Only a download (install true) goes
                        // on to compare patch dates.
                        if (!bSetAllItem)
                        {
                            return ShowTipsByServiceValidPeriodStateForCloud(IsOkValidPeriodGet);
                        }
                        else
                        {
                            return ShowTipsByServiceValidPeriodStateForCloudNoMessage(IsOkValidPeriodGet);
                        }
                    }
                    
                    //不能联网使用加密锁脱机方式验证
                    LogManager.WriteLogFile("开始判断补丁名称");
                    ServiceValidPeriodService spserv1 = new ServiceValidPeriodService();
                    // Offline download check: no checked entry of myArray may be dated more than
                    // one day after the local date that GetLocalSpsDate returns. A patch's date
                    // comes from the fourth '-'-separated part of its name, read as yyMMdd with
                    // "20" prefixed. A name with fewer parts throws, and the result is false.
                    // myArray must already be built, which btDownLoad_Click does before calling
                    // this.
                    DateTime dateOfLocalSps = spserv1.GetLocalSpsDate(css);
                    LogManager.WriteLogFile("获取本地补丁时间:" + dateOfLocalSps);
                    int count = myArray.Count;
                    for (int i = 0; i < count; i++)
                    {
                        int aa = Convert.ToInt32(((MyItem)myArray[i]).Value.Trim());
                        if (lstSpFileList.GetItemCheckState(aa) == CheckState.Checked)
                        {

                            string myistr = ((MySpItem)lstSpFileList.Items[aa]).Name.Trim();
                            LogManager.WriteLogFile("补丁名称:" + myistr);
                            string[] spNameStr = myistr.Split('-');
                            //取日期部分的字符
                            string datespan = spNameStr[3];
                            //转为日期格式
                            DateTime datenow = DateTime.Parse("20" + datespan.Substring(0, 2) + "-" + datespan.Substring(2, 2) +
                                "-" + datespan.Substring(4, 2));
                            //比较日期
                            if (datenow > dateOfLocalSps.AddDays(1))
                            {
                                return false;
                            }
                        }
                    }

                }
                else
                {
                    //为了保证跟以前的那种U8本身版本的补丁得到兼容
                    return true;
                }
                return true;
            }
            catch(Exception error)
            {
                LogManager.WriteLogFile("[ShowUpdateForm] - IsOkValidPeriod() - catch exception " + error);
                return false;
            }
        }

        #endregion

        //退出
        private void btCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				    // Quits through Application.Exit rather than CommonClass.AppExit; any failure
				    // is reported and then AppExit(0) is called.
				    Application.Exit();
			}
			catch(Exception exp)
			{
				MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CommonClass.AppExit(0);
			}
		}
        /// <summary>
        /// Cache behind SpecialDealListForCloud, shared by all instances.
        /// </summary>
        private static System.Collections.Generic.List<string> _sSpecialDealForCloud; 
        private static List<string> SpecialDealListForCloud()
        {
            // Builds a fixed list of upper-case name suffixes on first use and returns the same
            // instance afterwards. Callers compare a name's last '-' segment with it exactly.
            if (_sSpecialDealForCloud == null)
                _sSpecialDealForCloud = new List<string>();
            if (_sSpecialDealForCloud.Count > 0)
            {
                return _sSpecialDealForCloud;
            }
            else
            {
                _sSpecialDealForCloud.Add("EIS");
                _sSpecialDealForCloud.Add("EB");
                _sSpecialDealForCloud.Add("SA");
                _sSpecialDealForCloud.Add("AR");
                _sSpecialDealForCloud.Add("AP");
                _sSpecialDealForCloud.Add("FS");
                _sSpecialDealForCloud.Add("VM");
                _sSpecialDealForCloud.Add("BA");
                _sSpecialDealForCloud.Add("MA");
                _sSpecialDealForCloud.Add("UDH");
                _sSpecialDealForCloud.Add("INTERFACECHANGEFILES");
                return _sSpecialDealForCloud;
            }
        }
        /// <summary>
        /// 选中（补丁列表）
        /// </summary>
        /// <param name="e"></param>
        private void lstSpFileList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            LogManager.WriteLogFile("lstSpFileList_ItemCheck  Start ");
            try
            {
                // ItemCheck fires before the state changes: e.CurrentValue is the old state, and
                // assigning e.NewValue decides the new one. Items whose last name segment is in
                // the special list go only through dependency handling. All other items must first
                // pass the latched validity check.
                string sCurItem = lstSpFileList.Items[e.Index].ToString();
                string sLastPartSpName = sCurItem;

                bool bSpecialDealForCloud = false;
                List<string> sSpecialDealListForCloud = SpecialDealListForCloud();
                foreach (string item in sSpecialDealListForCloud)
                {
                    sLastPartSpName = sLastPartSpName.Substring(sLastPartSpName.LastIndexOf("-") + 1);
                    if (sLastPartSpName.ToUpper().Equals(item))
                    {
                        LogManager.WriteLogFile("Cloud补丁,特殊处理");
                        bSpecialDealForCloud = true;
                        break;
                    }
                    else
                    {
                        LogManager.WriteLogFile("不是Cloud补丁");
                        bSpecialDealForCloud = false;
                    }
                }
                if (bSpecialDealForCloud)
                {
                    // With NeedTreateRely false, as during select-all and OrderSp, the requested
                    // state is applied without touching dependencies.
                    if (NeedTreateRely)
                    {
                        if (e.CurrentValue == CheckState.Unchecked)
                        {//若是刚开始没有选中时，处理选中列表的信息
                            // Checking goes ahead only when TreatRelyOnChecked reports that the
                            // dependencies were resolved. Unchecking always proceeds and cascades
                            // to the items that rely on this one.
                            if (TreatRelyOnChecked(e.Index))
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            else
                            {
                                e.NewValue = CheckState.Unchecked;
                            }
                        }
                        else
                        {//说明刚项已经被选中，现在要取消被选中
                            TreatRelyOnUnchecked(e.Index);
                        }
                    }
                }
                else
                {
                    // Once a validity failure is latched, every later change to a non-special item
                    // ends as Unchecked, so such items cannot be checked again in this process.
                    if (!bIsOkValidPeriodNotSps)
                    {
                        if ((bIsOkValidPeriod) || (IsOkValidPeriod(false)))
                        {
                            bIsOkValidPeriod = true;
                            if (NeedTreateRely)
                            {
                                if (e.CurrentValue == CheckState.Unchecked)
                                {//若是刚开始没有选中时，处理选中列表的信息
                                    if (TreatRelyOnChecked(e.Index))
                                    {
                                        e.NewValue = CheckState.Checked;
                                    }
                                    else
                                    {
                                        e.NewValue = CheckState.Unchecked;
                                    }
                                }
                                else
                                {//说明刚项已经被选中，现在要取消被选中
                                    TreatRelyOnUnchecked(e.Index);
                                }
                            }
                        }
                        else
                        {
                            // On the first failure, the message is shown here only outside
                            // select-all. IsOkValidPeriod may already have shown one for the same
                            // state.
                            bIsOkValidPeriodNotSps = true;//只有不是Cloud补丁时才需要判断补丁
                            if (!bSetAllItem)
                            {
                                e.NewValue = CheckState.Unchecked;
                                ShowTipsByServiceValidPeriodStateForCloud(IsOkValidPeriodGet);
                            }
                            else
                            {
                                e.NewValue = CheckState.Unchecked;
                            }
                        }
                    }
                    else
                    {
                        if (!bSetAllItem)
                        {
                            e.NewValue = CheckState.Unchecked;
                            ShowTipsByServiceValidPeriodStateForCloud(IsOkValidPeriodGet);
                        }
                        else
                        {
                            e.NewValue = CheckState.Unchecked;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any error in this handler is fatal to the app.
                MessageBox.Show("处理补丁依赖信息的过程中遇到错误！异常信息：" + exp.Message, "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
            LogManager.WriteLogFile("lstSpFileList_ItemCheck  End ");
        }




        private void ClearSpList()
        {
            // Removes every unchecked item, walking backwards so that each RemoveAt leaves the
            // positions still to be visited unchanged. Checked items stay, so the filter results
            // are added to the current selection.
            int count = lstSpFileList.Items.Count - 1;
            for (int i = count; i > -1; i--)
            {
                if (!lstSpFileList.GetItemChecked(i))
                {
                    lstSpFileList.Items.RemoveAt(i);
                }
            }
        }

        private void btFind_Click(object sender, System.EventArgs e)
        {
        }

        private void ShowUpdateForm_Resize(object sender, System.EventArgs e)
        {
            // Scales the main controls by the ratio of the new size to the previous one, then
            // stores the new size as the next base. Example: a width change from 1028 to 1542 is a
            // ratio of 1.5, which moves txtDisplay's left edge from 608 to 912. Each result is
            // truncated by the int cast.
            ewidth = this.Width;
            eheight = this.Height;

            Control cur = sender as Control;
            System.Diagnostics.Debugger.Log(0, null, "ewidth:" + ewidth.ToString() + "  " + cur.Width);
            System.Diagnostics.Debugger.Log(0, null, "ewidth:" + ewidth.ToString() + "  " + cur.Height);
            //窗体最小化的大小
            if (ewidth < 718 || eheight < 550)
            {
                // Below 718 by 550, the form is set back to that size and no scaling is done. That
                // size change raises Resize again.
                this.Width = 718;
                this.Height = 550;
                return;
            }

            txtDisplay.Left = (int)(txtDisplay.Left * (ewidth / bwidth));
            txtDisplay.Width = (int)(txtDisplay.Width * (ewidth / bwidth));
            txtDisplay.Top = (int)(txtDisplay.Top * (eheight / bheight));
            txtDisplay.Height = (int)(txtDisplay.Height * (eheight / bheight));

            lblShowNote.Left = (int)(lblShowNote.Left * (ewidth / bwidth));
            lblShowNote.Top = (int)(lblShowNote.Top * (eheight / bheight));


            group.Left = (int)(group.Left * (ewidth / bwidth));
            group.Width = (int)(group.Width * (ewidth / bwidth));
            group.Top = (int)(group.Top * (eheight / bheight));
            group.Height = (int)(group.Height * (eheight / bheight));

            btDownLoad.Left = (int)(btDownLoad.Left * (ewidth / bwidth));
            btDownLoad.Top = (int)(btDownLoad.Top * (eheight / bheight));

            btCancel.Left = (int)(btCancel.Left * (ewidth / bwidth));
            btCancel.Top = (int)(btCancel.Top * (eheight / bheight));

            lstSpFileList.Left = (int)(lstSpFileList.Left * (ewidth / bwidth));
            lstSpFileList.Width = (int)(lstSpFileList.Width * (ewidth / bwidth));
            lstSpFileList.Height = (int)(lstSpFileList.Height * (eheight / bheight));
            lstSpFileList.Top = (int)(lstSpFileList.Top * (eheight / bheight));
            
            btSelectAll.Left = (int)(btSelectAll.Left * (ewidth / bwidth));
            btSelectAll.Top = (int)(btSelectAll.Top * (eheight / bheight));
            btSelectNone.Left = (int)(btSelectNone.Left * (ewidth / bwidth));
            btSelectNone.Top = (int)(btSelectNone.Top * (eheight / bheight));

            triView.Left = (int)(triView.Left * (ewidth / bwidth));
            triView.Width = (int)(triView.Width * (ewidth / bwidth));
            triView.Height = (int)(triView.Height * (eheight / bheight));
            triView.Top = (int)(triView.Top * (eheight / bheight));
            bwidth = this.Width;
            bheight = this.Height;
        }


    
        private void ShowUpdateForm_Closed(object sender, System.EventArgs e)
        {
            // While IsClosed is true, closing the window ends the app through AppExit(0).
            if (IsClosed)
            {
                CommonClass.AppExit(0);
            }
        }
        //按发布时间和补丁号排序
        private void radioOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both when radioOrder is checked and when it is unchecked, so
            // switching in either direction re-sorts the list. OrderSp reads radioDate to pick the
            // sort key.
            OrderSp();
        }

        private void btnFind_TabKey_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 获取树的叶子节点的值
        /// </summary>
        /// <param name="node"></param>
        private void GetTreeLeafValue(TreeNode node)
        {
            // Appends the value of each checked leaf, followed by '|', to moduleCodes, walking the
            // whole subtree whatever the state of the inner nodes. Example: checked leaves M1 and
            // M3 give "M1|M3|". Leaves must be MyTreeNode instances, as SetValue creates them.
            if(node.Nodes.Count==0 && node.Checked)
            {
                MyTreeNode temp = (MyTreeNode)node;
                moduleCodes = moduleCodes+temp.Value + "|";
            }
            else
            {
                foreach(TreeNode n in node.Nodes)
                {
                    GetTreeLeafValue(n);
                }
            }
        }
        
        private void btnFind_TabModules_Click(object sender, System.EventArgs e)
        {
        }

       


        //判断模块是否需要下载
        private bool IsModuleInDownload(string module, string[] arrModules)
        {
            // Exact, case-sensitive comparison; the caller upper-cases both sides.
            foreach (string strModule in arrModules){
                if (strModule==module) return true;
            }
            return false;
        }
        /// <summary>
        /// 判断补丁节点所属的模块是否为标准模块，如果为标准模块则可以用来过滤补丁
        /// </summary>
        /// <param name="spnodemodule"></param>
        /// <param name="standardName"></param>
        /// <returns></returns>
        private bool ModulesAdjust(string spnodemodule, string standardName)
        {
            // Substring test, so a standard name also matches inside a longer module string.
            if ((spnodemodule.IndexOf(standardName) >= 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region U8类型产品的treeview的定制

        private void InitProductTree()
        {
            try
            {
                // Joins the modules attributes of every spinfo into one upper-cased '|'-separated
                // string; for example, "m1|m2" and "M3" give "M1|M2|M3|". SetValue keeps only the
                // tree modules found in that string.
                var modules = string.Empty;
                int count = myFilesDom.DocumentElement.ChildNodes.Count;
                for (int i = 0; i < count; i++)
                {
                    if (myFilesDom.DocumentElement.ChildNodes[i].NodeType == XmlNodeType.Element)
                    {
                        var element = (XmlElement)myFilesDom.DocumentElement.ChildNodes[i];
                        modules += (element.Attributes.GetNamedItem("modules").Value.Trim()) + "|";
                    }
                }
                //加载当前列印出来的补丁调制组件需要的实际内容
                modules = modules.ToUpper();
                SetValue(modules);
            }
            catch(Exception exp)
            {
                throw new Exception("填充u8产品树过程中出现异常->" + exp.Message);
            }
        }

        /// <summary>
        /// 初始通在过滤的时候有两个树类产品树第一种是u8类的产品线，第二种是为非u8类产品线
        /// 这个是初始化U8类的产品树
        /// </summary>
        private void SetValue(string module)
        {
            try
            {
                //初始化数据树从配置文件中获取值
                var ufProductInfoDom = new XmlDocument();
                // Builds the module tree from the product information file. It adds a root
                // labelled versionDisplay, one node for each group under the version's
                // standardcode, and under each group the modules that appear in the patch modules.
                // Groups left without modules are removed.
                ufProductInfoDom.Load(ConfigFiles.UfProductInfo);

                var modulearry = module.Split('|');
                int i = modulearry.Length;
                //需要那些模块的补丁
                if (i > 0)
                {
                    triView.Nodes.Clear();
                    var productNode_temp = ufProductInfoDom.DocumentElement;
                    //遍历所有的大类下的中类
                    var xeTemp = (XmlElement)productNode_temp.SelectSingleNode("/ufproductinfo/product[@value='" + productValue
                        + "']/version[@value='" + versionValue + "']/standardcode");
                    //_value的个数
                    int imaxlen = xeTemp.ChildNodes.Count;
                    // MyTreeNode pairs display text with a code, and GetTreeLeafValue later reads
                    // the code.
                    var myun = new MyTreeNode(versionDisplay, versionValue);
                    triView.Nodes.Add(myun);
                    for (int j = 0; j < imaxlen; j++)
                    {
                        if (xeTemp.ChildNodes[j].NodeType == XmlNodeType.Element)
                        {
                            //添加下级节点
                            var title1 = new MyTreeNode(xeTemp.ChildNodes[j].Attributes["display"].Value,
                                                           xeTemp.ChildNodes[j].Attributes["value"].Value);
                            // Children are added through SelectedNode, so building the tree also
                            // changes triView's selection.
                            triView.SelectedNode = myun;
                            triView.SelectedNode.Nodes.Add(title1);
                            //遍历
                            XmlElement ssItem =
                                (XmlElement)
                                ufProductInfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + productValue
                                + "']/version[@value='" + versionValue + "']/standardcode/group[@value='" + title1.Value + "']");
                            //_value的个数
                            int ssItemMaxlen = ssItem.ChildNodes.Count;

                            for (int k = 0; k < ssItemMaxlen; k++)
                            {
                                if (ssItem.ChildNodes[k].NodeType == XmlNodeType.Element)
                                {
                                    // Module codes are matched case-insensitively against the
                                    // modules collected from the patches.
                                    if (IsInStringArray(ssItem.ChildNodes[k].Attributes["value"].Value, modulearry))
                                    {
                                        //添加下下级节点
                                        var title2 = new MyTreeNode(ssItem.ChildNodes[k].Attributes["display"].Value,
                                                        ssItem.ChildNodes[k].Attributes["value"].Value);

                                        triView.SelectedNode = title1;
                                        triView.SelectedNode.Nodes.Add(title2);
                                    }

                                }

                            }
                            if (title1.Nodes.Count == 0)
                            { //如果订制后的补丁模块是空的话将所有的子节点删除
                                myun.Nodes.Remove(title1);
                            }
                            ssItem = null;
                        }
                    }
                    xeTemp = null;

                    myun.Expand();
                }
            }
            catch (Exception exp)
            {
                throw new Exception("初始化一个产品树过程中出现异常->" + exp.Message);
            }
        }

        /// <summary>
        /// 判断给定的strValue是否在字符串数组中
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="MyString"></param>
        /// <returns></returns>
        private bool IsInStringArray(string strValue, string[] MyString)
        {
            try
            {
                // Case-insensitive exact match; an empty array gives false.
                int myarysize = MyString.Length;
                bool bExit = false;
                if (myarysize > 0)
                {
                    for (int i = 0; i < myarysize; i++)
                    {
                        if (strValue.ToUpper() == MyString[i].ToUpper())
                        {
                            bExit = true;
                            break;
                        }
                    }
                }
                return bExit;
            }
            catch (Exception exp)
            {
                throw new Exception("判断给定的strValue是否在字符串数组中过程中出现异常->" + exp.Message);
            }
        }
        #endregion
        //显示补丁所属模块的提示
        private void ShowTip(MySpItem item)
        {
            // Parses the item's own spinfo XML with external resolution off and reads its modules
            // and version. A '|' in modules, meaning several modules, leaves the tooltip as it
            // was.
            var ho = new XmlDocument();
            ho.XmlResolver = null;
            ho.LoadXml(item.SpXml);
            var node = ho.FirstChild;
            var arr = node.Attributes["modules"].Value;
            var zump = node.Attributes["version"].Value;
            if (arr.IndexOf("|") >= 0) return;//若依赖模块中存在'|'则不处理
            //load file
            ho.Load(ConfigFiles.UfProductInfo);
            // Reloading ho replaces the patch XML with the product information file. The module's
            // display text is looked up by the version's standardcode attribute and the module
            // value, and nothing changes when no node matches.
            node = ho.DocumentElement.SelectSingleNode("/ufproductinfo/product/version[@standardcode='" + zump + "']/standardcode/group/module[@value='" + arr + "']");
            if (node != null)
            {
                tip.SetToolTip(this.lstSpFileList, node.Attributes["display"].Value);
                tip.InitialDelay = 1000;
                tip.ReshowDelay = 500;
                tip.AutoPopDelay = 5000;
                tip.ShowAlways = true;
            }
        }

        private void triView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void productmodulebutton_Click(object sender, System.EventArgs e)
        {
            // Keeps only the checked items, then collects the checked leaf codes of the module
            // tree. When no leaf is checked, the full list is reloaded instead, which drops the
            // check marks.
            ClearSpList();
            moduleCodes = string.Empty;
            // Nodes[0] is the version root that SetValue adds, so the tree must have been built
            // first.
            GetTreeLeafValue(triView.Nodes[0]);
            string[] codeArray = null;
            int num = 0;
            string moduleCode = "";
            if (moduleCodes.Length == 0)
            {
                this.LoadAllSp();
            }
            else
            {
                codeArray = moduleCodes.Split('|');
                num = codeArray.Length;
                try
                {
                    // moduleCodes ends with '|', so the last split element is empty and the loop
                    // stops one short of it. Example: "M1|M3|" splits into M1, M3 and an empty
                    // third part.
                    for (int q = 0; q < num - 1; q++)
                    {
                        moduleCode = codeArray[q];
                        if (moduleCode.Length > 0 && moduleCode != "")
                        {

                            int aa = myFilesDom.DocumentElement.ChildNodes.Count;
                            for (int i = 0; i < aa; i++)
                            {
                                if (myFilesDom.DocumentElement.ChildNodes[i].NodeType == XmlNodeType.Element)
                                {
                                    var xnTemp = myFilesDom.DocumentElement.ChildNodes.Item(i);
                                    //补丁所涉及的模块
                                    var modulesRelied = xnTemp.Attributes.GetNamedItem("modules").Value.Trim().ToString().ToUpper();
                                    string[] modulesRelieds = modulesRelied.ToUpper().Split('|');

                                    // A patch matches when one of its '|'-separated modules equals
                                    // the code, with both sides upper-cased.
                                    if (IsModuleInDownload(moduleCode.ToUpper(), modulesRelieds))
                                    {
                                        //若存在同名的唯一不予考虑
                                        int count = lstSpFileList.Items.Count;
                                        bool bExit = false;
                                        for (int j = 0; j < count; j++)
                                        {
                                            if (((MySpItem)lstSpFileList.Items[j]).Name.ToUpper() == xnTemp.Attributes.GetNamedItem("spname").Value.Trim().ToUpper())
                                            {
                                                bExit = true;
                                                break;
                                            }
                                        }

                                        if (!bExit)
                                        {
                                            //InserBySequence是按照补丁编号从小到大插入的

                                            var spItem = new MySpItem(xnTemp.Attributes.GetNamedItem("spname").Value.Trim(), xnTemp.OuterXml);
                                            InserBySequence(spItem);
                                            string strRe = xnTemp.Attributes.GetNamedItem("relysp").Value.Trim();
                                            // The patch's dependencies are added too, without the
                                            // module filter.
                                            AddDepSp(strRe);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This sort rebuilds the list and keeps every check, including the checked
                    // items ClearSpList kept.
                    OrderSp();
                }
                catch (Exception exp)
                {
                    MessageBox.Show("过滤补丁的过程中出现错误！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CommonClass.AppExit(0);
                }
            }
            // The first item is selected and shown, and the count labels are refreshed.
            if (lstSpFileList.Items.Count > 0)
            {
                lstSpFileList.SelectedIndex = 0;
                XmlElement xe = (XmlElement)myFilesDom.DocumentElement.SelectSingleNode("/splist/spinfo[@spname='"
                    + ((MySpItem)lstSpFileList.SelectedItem).Name + "']");
                ShowTheMessage(xe);
                this.labellstspfilelistCount.Visible = false;
                this.labelcount.Visible = false;
                this.labelcount.Text = "";
                this.labelcount.Text = this.lstSpFileList.Items.Count.ToString() + "个";
                this.labelcount.Visible = true;
                this.labellstspfilelistCount.Visible = true;
            }
        }

        private void btnFilterBySpName_Click(object sender, System.EventArgs e)
        {
            // Matches names that contain the keyword, ignoring case. ClearSpList first keeps only
            // the checked items, and the filter adds its results to them.
            this.ClearSpList();
            try
            {
                Func<string, XmlNode, bool> isSpNodeMatchKeyword = (keyword, spNode) =>
                                                                       {
                                                                           return
                                                                               spNode.Attributes.GetNamedItem("spname")
                                                                                       .Value.Trim().ToUpper().
                                                                                       IndexOf(keyword.ToUpper()) >= 0;
                                                                       };
                string keyword = this.TextBoxkeyproblem.Text.Trim();
                FilterByKeyword(keyword, isSpNodeMatchKeyword);
                // Refreshes the details for the current selection, then OrderSp re-sorts the list
                // while keeping the check marks.
                lstSpFileList_SelectedIndexChanged(null, null);
                OrderSp();
                labelcount.Text = lstSpFileList.Items.Count.ToString() + "个";
            }
            catch (Exception exp)
            {
                MessageBox.Show("过滤补丁的过程中出现错误！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        private void btnFilterByDesc_Click(object sender, System.EventArgs e)
        {
            // Follows the same steps as the name filter, but matches on issuedesc or problemdesc.
            this.ClearSpList();
            try
            {
                FilterByDesc(this.TextBoxkeyproblem.Text.Trim());
                lstSpFileList_SelectedIndexChanged(null, null);
                OrderSp();
                labelcount.Text = lstSpFileList.Items.Count.ToString() + "个";
            }
            catch (Exception exp)
            {
                MessageBox.Show("过滤补丁的过程中出现错误！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        private void btnFilterByProblemID_Click(object sender, System.EventArgs e)
        {
            //按问题号过滤由于比按描述标准所以放在第一位进行
            Func<string, XmlNode, bool> isSpNodeMatchKeyword = (keyword, spNode) =>
                                                                   {
                                                                       return
                                                                           spNode.Attributes.GetNamedItem("problemid").
                                                                               Value.Trim().ToUpper() == keyword.ToUpper();
                                                                   }; 
            try
            {
                this.ClearSpList();
                string keyword = this.TextBoxkeyproblem.Text.Trim();
                FilterByKeyword(keyword, isSpNodeMatchKeyword);
                lstSpFileList_SelectedIndexChanged(null, null);
                OrderSp();
                labelcount.Text = lstSpFileList.Items.Count.ToString()+"个";
            }
            catch (Exception exp)
            {
                MessageBox.Show("过滤补丁的过程中出现错误！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
            //按描述信息中的问题号过虑 即是对补丁的描述中包括关键字的进行过滤
            if (lstSpFileList.Items.Count == 0)
            {
                // Runs only when the exact match left the list empty, with no kept checked items
                // either. The description filter is then tried with the same text.
                lstSpFileList.Items.Clear();
                try
                {
                    FilterByDesc(this.TextBoxkeyproblem.Text.Trim());
                    lstSpFileList_SelectedIndexChanged(null, null);
                    OrderSp();
                }
                catch (Exception exp)
                {
                    MessageBox.Show("过滤补丁的过程中出现错误！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CommonClass.AppExit(0);
                }
            }
        }

        private void HistoryShowcheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            //当CheckState的状态是checked的时候显示所有描述
            string tDescpthis = "";
            // Does nothing until a patch's details are shown. Otherwise the text after the
            // description heading is replaced with either every entry in reverse order or only the
            // last three.
            if (txtDisplay.Text.IndexOf("描述信息：") < 0)
            {
                return;
            }
            if (this.HistoryShowcheckBox.CheckState == CheckState.Checked)
            {
                tDescpthis = m_allmyPublishdesc;
                tDescpthis = GetAllPublishdescReverse(tDescpthis);
                // This relies on "描述信息：" being in txtDisplay, which the check above ensures.
                string sTemp = txtDisplay.Text.Substring(0, txtDisplay.Text.IndexOf("描述信息："));
                txtDisplay.Text = sTemp + "描述信息：\r\n" + tDescpthis;
            }

            else if (this.HistoryShowcheckBox.CheckState == CheckState.Unchecked)
            {
                tDescpthis = m_allmyPublishdesc;
                tDescpthis = GetAheadThirdPublishdesc(tDescpthis);
                string sTemp = txtDisplay.Text.Substring(0, txtDisplay.Text.IndexOf("描述信息："));
                txtDisplay.Text = sTemp + "描述信息：\r\n" + tDescpthis;
            }
        }
        #endregion
    }
}
