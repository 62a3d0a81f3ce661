/*
 * Lists downloaded patches from the XML returned by PackDownloadInfo.GetDownSpXmlInfo, shows
 * details of the selected one, and installs or deletes checked patches. LoadSpInfo fills the
 * checked list from the spname attributes and keeps the document in SpXmlInfo. Every later lookup
 * queries that document by spname. Checking a patch also checks those named in its relysp
 * attribute, and unchecking it unchecks checked patches that depend on it. NeedTreateRely stops
 * this logic from re-entering while those changes or bulk selections run. Install and AutoInstall
 * turn patch nodes into DownFileInfo entries for a SetupProgress dialog. Delete removes files and
 * nodes and saves the XML to ConfigFiles.SpusSpInfo.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// PackDownloadList 的摘要说明。
    /// </summary>
    public class PackDownloadList : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.CheckedListBox clbPackList;
        private System.Windows.Forms.Button btnSetUp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox txtPackInfo;
        private System.Windows.Forms.Button btnDel;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        //C-39662-11422-补丁列表中，删除提下载的补丁；加主动删除按钮
        private System.Xml.XmlDocument _SpXmlInfo = null;

        public PackDownloadList()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackDownloadList));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clbPackList = new System.Windows.Forms.CheckedListBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPackInfo = new System.Windows.Forms.RichTextBox();
            this.btnSetUp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.groupBox1.Controls.Add(this.clbPackList);
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Controls.Add(this.btnSelectNone);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 472);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已下载补丁列表";
            // 
            // clbPackList
            // 
            this.clbPackList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbPackList.Font = new System.Drawing.Font("SimSun", 10F);
            this.clbPackList.Location = new System.Drawing.Point(6, 14);
            this.clbPackList.Name = "clbPackList";
            this.clbPackList.Size = new System.Drawing.Size(250, 416);
            this.clbPackList.TabIndex = 0;
            this.clbPackList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbPackList_ItemCheck);
            this.clbPackList.SelectedIndexChanged += new System.EventHandler(this.clbPackList_SelectedIndexChanged);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSelectAll.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnSelectAll.Location = new System.Drawing.Point(48, 440);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSelectNone.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnSelectNone.Location = new System.Drawing.Point(144, 440);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(75, 23);
            this.btnSelectNone.TabIndex = 1;
            this.btnSelectNone.Text = "全不选";
            this.btnSelectNone.UseVisualStyleBackColor = false;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Location = new System.Drawing.Point(280, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(384, 432);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "补丁信息";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtPackInfo);
            this.panel1.Location = new System.Drawing.Point(8, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 408);
            this.panel1.TabIndex = 2;
            // 
            // txtPackInfo
            // 
            this.txtPackInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPackInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPackInfo.Location = new System.Drawing.Point(0, 0);
            this.txtPackInfo.Name = "txtPackInfo";
            this.txtPackInfo.ReadOnly = true;
            this.txtPackInfo.Size = new System.Drawing.Size(366, 406);
            this.txtPackInfo.TabIndex = 1;
            this.txtPackInfo.Text = "";
            // 
            // btnSetUp
            // 
            this.btnSetUp.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnSetUp.Location = new System.Drawing.Point(400, 448);
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.Size = new System.Drawing.Size(75, 23);
            this.btnSetUp.TabIndex = 2;
            this.btnSetUp.Text = "安装";
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnClose.Location = new System.Drawing.Point(576, 448);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.lblProgress.Location = new System.Drawing.Point(160, 176);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(256, 48);
            this.lblProgress.TabIndex = 4;
            this.lblProgress.Text = "正在读取已下载的补丁信息......";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProgress.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.btnDel.Location = new System.Drawing.Point(488, 448);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // PackDownloadList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.ClientSize = new System.Drawing.Size(672, 485);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSetUp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackDownloadList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "已下载补丁信息";
            this.Closed += new System.EventHandler(this.PackDownloadList_Closed);
            this.Load += new System.EventHandler(this.PackDownloadList_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //C-39662-11422-补丁列表中，删除提下载的补丁；加主动删除按钮
        private XmlDocument SpXmlInfo  //补丁信息Xml
        {
            get{return _SpXmlInfo;}
            set{_SpXmlInfo = value;}
        }

        /// <summary>
        /// Decides whether the close button calls Application.Exit or just closes this form.
        /// </summary>
        private bool _IsFromAutodown = false;
        public bool IsFromAutodown
        {
            get
            {
                return _IsFromAutodown;
            }
            set
            {
                _IsFromAutodown = value ;
            }
        }

        public void RefreshPackList()
        {
            LoadSpInfo();
        }

        /// <summary>
        /// Locks the controls and shows the progress label while reading. They are unlocked only
        /// when the list fills without error, and btnDel is never toggled here. A null document, an
        /// empty list or any exception leads to a message and CommonClass.AppExit(0).
        /// </summary>
        private void LoadSpInfo()
        {
            try
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                btnSetUp.Enabled = false;
                btnClose.Enabled = false;
                lblProgress.Visible = true;

                PackDownloadInfo Packinfo = new PackDownloadInfo();
                XmlDocument xmlspinfo = Packinfo.GetDownSpXmlInfo();
                if (xmlspinfo == null)
                {
                    MessageBox.Show("未找到已下载的补丁！","自动更新客户端",MessageBoxButtons.OK ,MessageBoxIcon.Information );
                    CommonClass.AppExit(0);
                    return;
                }
                SpXmlInfo = xmlspinfo;
                // Matches the root element named SpList. If there is none, nodelist is null and
                // the resulting exception goes to the catch block.
                XmlNode nodelist = xmlspinfo.SelectSingleNode("SpList");
                if (nodelist.ChildNodes.Count < 1)
                {
                    MessageBox.Show("未找到已下载的补丁！","自动更新客户端" ,MessageBoxButtons.OK ,MessageBoxIcon.Information );
                    CommonClass.AppExit(0);
                    return;
                }
                // Clearing first lets the method run again after install or delete without
                // duplicating entries.
                this.clbPackList.Items.Clear();
                foreach(XmlNode nd in nodelist.ChildNodes)
                {
                    // Names are trimmed before they are added, and later XPath lookups use that
                    // trimmed text.
                    this.clbPackList.Items.Add( nd.Attributes["spname"].Value.Trim());
                }
                // Raises SelectedIndexChanged, which fills the detail pane with the first patch.
                this.clbPackList.SelectedIndex = 0;

                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                btnSetUp.Enabled = true;
                btnClose.Enabled = true;
                lblProgress.Visible = false;
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        #region 相应控件事件
        private void PackDownloadList_Load(object sender, System.EventArgs e)
        {
            LoadSpInfo();
        }

        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Turns off dependency handling so each SetItemChecked only changes its own item
                // instead of cascading.
                NeedTreateRely = false;
                for(int i=0;i<this.clbPackList.Items.Count;i++)
                {
                    this.clbPackList.SetItemChecked(i,true);
                }
                NeedTreateRely = true;
            }
            catch(System.Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        private void btnSelectNone_Click(object sender, System.EventArgs e)
        {
            try
            {
                NeedTreateRely = false;
                for(int i=0;i<this.clbPackList.Items.Count;i++)
                {
                    this.clbPackList.SetItemChecked(i,false);
                }
                NeedTreateRely = true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// Needs at least one checked patch. After the modal SetupProgress dialog returns, the list
        /// is rebuilt from GetDownSpXmlInfo.
        /// </summary>
        private void btnSetUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.clbPackList.CheckedItems.Count < 1)
                {
                    MessageBox.Show("请先选择要安装的补丁！","自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                SetupProgress frm = new SetupProgress();
                frm.FileList = GetSelectFileInfo();
                frm.DbReboot = false;
                frm.IsExit = false;
                frm.ShowDialog();
                LoadSpInfo();
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        //自动更新安装
        public void AutoInstall()
        {
            PackDownloadInfo Packinfo = new PackDownloadInfo();
            XmlDocument xmlspinfo = Packinfo.GetDownSpXmlInfo();
            if (xmlspinfo == null)
            {
                MessageBox.Show("未找到已下载的补丁！","自动更新客户端",MessageBoxButtons.OK ,MessageBoxIcon.Information );
                CommonClass.AppExit(0);
                return;
            }
            SpXmlInfo = xmlspinfo;
            XmlNode nodelist = xmlspinfo.SelectSingleNode("SpList");
            if (nodelist.ChildNodes.Count < 1)
            {
                MessageBox.Show("未找到已下载的补丁！","自动更新客户端",MessageBoxButtons.OK ,MessageBoxIcon.Information );
                CommonClass.AppExit(0);
                return;
            }
            ArrayList alFile = new ArrayList();
            // The emptiness check above counts any child node, but only SpInfo elements under the
            // SpList root are collected here.
            XmlNodeList nlSpinfo = SpXmlInfo.SelectNodes("/SpList/SpInfo");
            foreach(XmlNode ndi in nlSpinfo)
            {
                string spname = ndi.Attributes["spname"].Value.Trim();
                string filename = ndi.Attributes["FileName"].Value.Trim();
                string spurl = ndi.Attributes["spurl"].Value.Trim();
                string spxml = ndi.OuterXml;
                // Each entry carries the patch name, file name, URL and the node's full OuterXml.
                DownFileInfo file = new DownFileInfo(spname,filename,spurl,spxml);
                alFile.Add(file);
            }
            SetupProgress frm = new SetupProgress();
            frm.FileList = alFile;
            frm.DbReboot = false;
            frm.IsExit = true;
            frm.Auto = true ;
            frm.ShowDialog();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                //当自动更新安装时 点关闭按钮调用退出程序
                if (IsFromAutodown)
                {
                    // Coming from the automatic download path, closing exits the whole application
                    // instead of just this form.
                    Application.Exit();
                }
                else
                {
                    this.Close();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        private void clbPackList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Uses the displayed, trimmed name to find the patch's SpInfo node.
                string sSelectName = this.clbPackList.SelectedItem.ToString();
                XmlNode nd = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + sSelectName + "']") ;
                if (nd == null)
                {
                    throw new Exception("没有找到该补丁的描述信息。");
                }

                ShowSpInfo showInfo = new ShowSpInfo();
                // Every attribute read below must exist; a missing one throws and ends in
                // AppExit(0).
                string productline = nd.Attributes["productline"].Value ;
                // The rewritten value only feeds ModulesShow; the displayed product line still
                // uses the raw attribute.
                if (productline.ToUpper() == "U8")
                {
                    productline = "v8" ;
                }
                string version = nd.Attributes["version"].Value ;
                string sSpInfo = "补丁名称：" + nd.Attributes["spname"].Value ;
                sSpInfo += "\r\n对应产品：" + nd.Attributes["productline"].Value ;
                sSpInfo += "\r\n  版本号：" + nd.Attributes["version"].Value ;
                sSpInfo += "\r\n依赖补丁：" + nd.Attributes["relysp"].Value ;
                sSpInfo += "\r\n发布时间：" + nd.Attributes["issuetime"].Value ;
                sSpInfo += "\r\n安装位置：" + showInfo.SiteShow(nd.Attributes["installsite"].Value) ;
                sSpInfo += "\r\n  问题号：" + nd.Attributes["problemid"].Value ;
                sSpInfo += "\r\n    语言：" + showInfo.LanguageShow(nd.Attributes["lang"].Value);
                sSpInfo += "\r\n涉及模块：" + showInfo.ModulesShow(nd.Attributes["modules"].Value,productline,version);
                sSpInfo += "\r\n补丁类型：" + showInfo.SpTypeShow(nd.Attributes["sptype"].Value) ;
                sSpInfo += "\r\n安装级别：" + showInfo.InstallSuggestShow(nd.Attributes["installtype"].Value) ;
                sSpInfo += "\r\n补丁状态：" + showInfo.SpStateShow(nd.Attributes["spstate"].Value);
                sSpInfo += "\r\n描述信息：" + nd.Attributes["issuedesc"].Value ;
                this.txtPackInfo.Text = sSpInfo;
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// Guards against re-entry: while false, ItemCheck events change only their own item.
        /// </summary>
        private bool NeedTreateRely = true ;           //是否需要处理依赖关系
        //当选择或不选择某个补丁时按依赖关系设置相关补丁
        private void clbPackList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                if(NeedTreateRely)
                {
                    // TreatRely and TreatRelyUnChecked call SetItemChecked, which raises this
                    // event again. Clearing the flag first keeps those nested calls from starting
                    // their own dependency handling.
                    NeedTreateRely = false;
                    if (e.CurrentValue == CheckState.Unchecked)
                    {
                        TreatRely(e.Index,true);
                    }
                    else
                    {
                        TreatRelyUnChecked(e.Index);
                    }
                    NeedTreateRely = true;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Error);
                CommonClass.AppExit(0);
            }
        }

        private void PackDownloadList_Closed(object sender, EventArgs e)
        {
            CommonClass.AppExit(0);
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 当选择某个补丁时按依赖关系设置相关补丁
        /// </summary>
        /// <param name="index">当前补丁索引</param>
        /// <param name="isChecked">当前补丁检查值</param>
        private void TreatRely(int index,bool isChecked)
        {
            string spname = clbPackList.Items[index].ToString();
            XmlNode nd =SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='"+spname+"']") ;
            // A missing relysp attribute makes GetNamedItem return null. The exception is caught
            // by the calling ItemCheck handler.
            string solvedRelyList = nd.Attributes.GetNamedItem("relysp").Value.Trim();
            if (solvedRelyList.Length >0)
            {
                string[] relyList = solvedRelyList.Split('|');
                foreach(var item in relyList)
                {
                    for(int i=0;i<clbPackList.Items.Count;i++)
                    {
                        if (clbPackList.Items[i].ToString().Trim().ToUpper() == item.Trim().ToUpper())
                        {
                            TreatRely(i,isChecked);
                        }
                    }
                }
            }
            clbPackList.SetItemChecked(index,isChecked);
        }

        /// <summary>
        /// 当取消选择某个补丁时按依赖关系设置相关补丁
        /// </summary>
        /// <param name="index">当前补丁索引</param>
        private void TreatRelyUnChecked(int index)
        {
            // First recursively unchecks each checked item whose relysp names this patch, then
            // unchecks this one.
            string sCurSpName = clbPackList.Items[index].ToString();
            for(int i=0;i<clbPackList.Items.Count;i++)
            {
                if(clbPackList.GetItemChecked(i))
                {
                    //对照已经选择的补丁
                    string sNodeSpName = clbPackList.Items[i].ToString().Trim();
                    // Skips the item being unchecked, so it is never tested against its own
                    // relysp.
                    if (sNodeSpName.ToUpper() != sCurSpName.ToUpper())
                    {
                        XmlNode nd =SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='"+sNodeSpName+"']") ;
                        // For example, if C is checked and its relysp is "A|B", unchecking A first
                        // unchecks C. An empty relysp splits into one empty name, which matches
                        // nothing.
                        if(Array.Exists(nd.Attributes["relysp"].Value.Split('|'), s => s.Trim().ToUpper() == sCurSpName.ToUpper()))
                        {
                            TreatRelyUnChecked(i);
                        }
                    }
                }
            }
            // Runs last, after every dependent patch has been unchecked.
            clbPackList.SetItemChecked(index,false);
        }
        #endregion

        /// <summary>
        /// Builds one DownFileInfo per checked item, in CheckedItems order, from the matching
        /// SpInfo node. A name with no node throws, and the calling handler catches it.
        /// </summary>
        private System.Collections.ArrayList GetSelectFileInfo()
        {
            System.Collections.ArrayList alFile =new System.Collections.ArrayList();

            foreach(System.Object objItem in this.clbPackList.CheckedItems)
            {
                string sSpName = objItem.ToString().Trim();
                XmlNode ndInfo = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='"+sSpName+"']");
                string sFileName =ndInfo.Attributes["FileName"].Value.Trim() ;
                string sSpurl = ndInfo.Attributes["spurl"].Value.Trim();
                string sSpxml = ndInfo.OuterXml ;
                DownFileInfo df = new DownFileInfo(sSpName,sFileName,sSpurl,sSpxml);
                alFile.Add(df);
            }
            return alFile;
        }

        /// <summary>
        /// Deletes each checked patch's file and removes its node from SpXmlInfo. It then saves the
        /// document to ConfigFiles.SpusSpInfo and reloads the list. Unlike the other handlers,
        /// errors are logged through LogManager and shown without calling AppExit.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (clbPackList.CheckedItems.Count == 0)
                {
                    MessageBox.Show("请先选择要删除的补丁！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //删除补丁文件
                foreach (System.Object objItem in this.clbPackList.CheckedItems)
                {
                    string sSpName = objItem.ToString().Trim();
                    XmlNode ndInfo = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + sSpName + "']");
                    string sFileName = ndInfo.Attributes ["FileName"].Value.Trim();
                    //删除补丁信息
                    File.Delete(sFileName);
                    // Only the in-memory document changes here, so CheckedItems keeps the same
                    // entries while the loop runs.
                    ndInfo.ParentNode.RemoveChild(ndInfo);
                }
                //保存
                SpXmlInfo.Save(ConfigFiles.SpusSpInfo);
                MessageBox.Show("补丁文件删除成功");
                //检查是否已删除光
                if (SpXmlInfo.DocumentElement.SelectNodes("/SpList/SpInfo").Count == 0)
                {
                    clbPackList.Items.Clear();
                    txtPackInfo.Text = string.Empty;
                    btnDel.Enabled = false;
                    btnSetUp.Enabled = false;
                    MessageBox.Show("所有补丁删除完毕！");
                    CommonClass.AppExit(0);
                }
                // Rebuilds the list from GetDownSpXmlInfo so that deleted patches drop out.
                LoadSpInfo();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
