/*
 * Shows the patch subscriptions stored as sub elements under /configuration/csc/subscribinfo in
 * the shared GloableVariables.ConfigDom as a checkable grid, and edits that in-memory document
 * directly. On Load it reads two XML files into documents handed to a single SubEditForm, fills
 * the grid, and refills it whenever that form closes. Selecting or checking a row finds the sub
 * with the matching subid and writes its details into a read-only text box. Checking a row enables
 * it and disables every other row. The delete button removes non-default entries; on the default
 * entry it restores some attributes from SetDefaultSub instead. HasChanged compares the in-memory
 * subscription block with the one in the SpusConfig file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.InfoCollectorLib;
using ServiceDesktop.Controls;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// Holds no copy of the subscriptions: every handler queries GloableVariables.ConfigDom by
    /// subid, so the grid rows and that document must stay in step, which FillLst restores by
    /// rebuilding the rows.
    /// </summary>
    public class CtrlSubSetting : UserControl
    {
        /// <summary>
        /// Created once in the constructor and reused for every add and edit; its FormClosed
        /// handler is what refreshes this list after either.
        /// </summary>
        private SubEditForm _editForm;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label label4;
        private SimpleButton btToAdd;
        private SimpleButton btToModify;
        private SimpleButton btToDelete;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RichTextBox txtDisplay;
        private System.Windows.Forms.Label label5;
        private SectionTitle sectionTitle1;
        private SubGrid gridSubNodeList;
        private System.ComponentModel.IContainer components;
        //定义一个表示选中的订阅的订阅编码字段变量
        private String SelectedSubid="";
        /// <summary>
        /// 初始化CtrlSubSetting类
        /// </summary>
        public CtrlSubSetting()
        {
            // A failure is shown in a message box and not rethrown, so the control is still
            // created, but every step after the failing one is skipped.
            try
            {
                InitializeComponent();
                // One grid column keyed "Key"; each SubItem built in FillLst carries the subobject
                // text for display and the subid as its Value, and that subid is what every lookup
                // here uses.
                List<MyColumn> cols = new List<MyColumn>();
                cols.Add(new MyColumn("Key", "主题名称"));
                gridSubNodeList.AddColumns(cols);

                _editForm = new SubEditForm();
                // Closing the edit form collapses its detail area and rebuilds the grid from
                // ConfigDom, so subscriptions added or edited there appear without other calls.
                _editForm.FormClosed += new FormClosedEventHandler(_editForm_FormClosed);

            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化订阅组件出现异常，请重新启动服务！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        void _editForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ShrinkShow();
                FillLst();
            }
            catch (Exception ex)
            {
                MessageBox.Show("在显示订阅信息的过程中出现了错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 声明一个表示存储的xml文档对象-用来保存UfProductInfo.xml的DOM文档
        /// </summary>
        private XmlDocument pinfoDom = null;
        /// <summary>
        /// 声明一个表示存储的xml文档对象-用来保存SolroVanInfo.xml的DOM文档
        /// </summary>
        private XmlDocument setupDom = null;

        /// <summary>
        /// 重写Dispose方法-释放相关的资源
        /// </summary>
        /// <param name="disposing">如果为“正确”，则释放托管和非托管资源；否则，就只释托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1 (it was created with components as its container), so
            // disposing components releases the tooltip; errors are shown with their stack trace
            // rather than rethrown.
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
            catch (Exception ex)
            {
                MessageBox.Show("关闭订阅组件过程中出现异常！" + "异常信息：" + ex.StackTrace, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 功能：初始化组件。
        /// 说明：这个方法不能轻易被改变！
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtDisplay = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btToDelete = new SimpleButton();
            this.btToModify = new SimpleButton();
            this.btToAdd = new SimpleButton();
            this.gridSubNodeList = new SubGrid();
            this.sectionTitle1 = new SectionTitle();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            this.label5.Location = new System.Drawing.Point(14, 197);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 66;
            this.label5.Text = "详细信息：";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.txtDisplay);
            this.panel3.Location = new System.Drawing.Point(16, 219);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(677, 261);
            this.panel3.TabIndex = 57;
            // 
            // txtDisplay
            // 
            this.txtDisplay.BackColor = System.Drawing.Color.White;
            this.txtDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDisplay.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisplay.Location = new System.Drawing.Point(0, 0);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDisplay.Size = new System.Drawing.Size(675, 259);
            this.txtDisplay.TabIndex = 56;
            this.txtDisplay.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            this.label4.Location = new System.Drawing.Point(458, 38);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "个订阅主题";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblCount.ForeColor = System.Drawing.Color.Blue;
            this.lblCount.Location = new System.Drawing.Point(416, 38);
            this.lblCount.Name = "lblCount";
            this.lblCount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCount.Size = new System.Drawing.Size(15, 17);
            this.lblCount.TabIndex = 2;
            this.lblCount.Text = "0";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(369, 38);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "您共有";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 6000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 20;
            // 
            // btToDelete
            // 
            this.btToDelete.BackColor = System.Drawing.Color.Transparent;
            this.btToDelete.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btToDelete.Location = new System.Drawing.Point(148, 36);
            this.btToDelete.Name = "btToDelete";
            this.btToDelete.Size = new System.Drawing.Size(62, 22);
            this.btToDelete.TabIndex = 6;
            this.btToDelete.Texts = "删除";
            this.btToDelete.Click += new System.EventHandler(this.btToDelete_Click);
            // 
            // btToModify
            // 
            this.btToModify.BackColor = System.Drawing.Color.Transparent;
            this.btToModify.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btToModify.Location = new System.Drawing.Point(80, 36);
            this.btToModify.Name = "btToModify";
            this.btToModify.Size = new System.Drawing.Size(62, 22);
            this.btToModify.TabIndex = 5;
            this.btToModify.Texts = "修改";
            this.btToModify.Click += new System.EventHandler(this.btToModify_Click);
            // 
            // btToAdd
            // 
            this.btToAdd.BackColor = System.Drawing.Color.Transparent;
            this.btToAdd.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btToAdd.Location = new System.Drawing.Point(12, 36);
            this.btToAdd.Name = "btToAdd";
            this.btToAdd.Size = new System.Drawing.Size(62, 22);
            this.btToAdd.TabIndex = 4;
            this.btToAdd.Texts = "增加";
            this.btToAdd.Click += new System.EventHandler(this.btToAdd_Click);
            // 
            // gridSubNodeList
            // 
            this.gridSubNodeList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.gridSubNodeList.Location = new System.Drawing.Point(16, 64);
            this.gridSubNodeList.Name = "gridSubNodeList";
            this.gridSubNodeList.SelectedIndex = -1;
            this.gridSubNodeList.Size = new System.Drawing.Size(677, 123);
            this.gridSubNodeList.TabIndex = 71;
            this.gridSubNodeList.SelectionChanged += new System.EventHandler(this.gridSubNodeList_SelectionChanged);
            this.gridSubNodeList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.gridSubNodeList_ItemCheck);
            // 
            // sectionTitle1
            // 
            this.sectionTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.sectionTitle1.Location = new System.Drawing.Point(0, 0);
            this.sectionTitle1.Name = "sectionTitle1";
            this.sectionTitle1.Size = new System.Drawing.Size(693, 26);
            this.sectionTitle1.TabIndex = 70;
            this.sectionTitle1.Texts = "补丁订阅信息";
            // 
            // CtrlSubSetting
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gridSubNodeList);
            this.Controls.Add(this.sectionTitle1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btToDelete);
            this.Controls.Add(this.btToModify);
            this.Controls.Add(this.btToAdd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.label3);
            this.Name = "CtrlSubSetting";
            this.Size = new System.Drawing.Size(720, 483);
            this.Load += new System.EventHandler(this.CtrlSubSetting_Load);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 加载并显示订阅信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlSubSetting_Load(object sender, EventArgs e)
        {
            // Each file is loaded in its own try, so a bad UfProductInfo file does not stop
            // SolroVanInfo or the list from loading; on failure the edit form is not given that
            // document, while this field still keeps the new empty one.
            pinfoDom = new XmlDocument();
            try
            {
                pinfoDom.Load(ConfigFiles.UfProductInfo);
                _editForm.pinfoDom = pinfoDom;
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取UfProductInfo.xml文件出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            setupDom = new XmlDocument();
            try
            {
                setupDom.Load(ConfigFiles.SolroVanInfo);
                _editForm.setupDom = setupDom;
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取SolroVanInfo.xml文件出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            //显示订阅列表
            try
            {
                // The grid is filled from GloableVariables.ConfigDom, not from the two documents
                // just loaded; LoadProductTree shares this try, so it runs only if FillLst
                // succeeds.
                FillLst();

                _editForm.LoadProductTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取安装产品信息的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 收缩详细信息编辑区
        /// </summary>
        public void ShrinkShow()
        {
            _editForm.ShrinkShow();
        }
        /// <summary>
        /// 处理选项卡点击的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSub_Click(object sender, EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 在文本框中显示该节点的详细信息
        /// </summary>
        /// <param name="theNode"></param>
        private void ShowTheMessage(XmlElement theNode)
        {
            try
            {
                ShowSpInfo showInfo = new ShowSpInfo();
                // Every attribute is read through GetNamedItem(...).Value, so a sub element
                // missing any of these seven attributes throws here and is rethrown below with the
                // message prefix.
                String subObject = theNode.Attributes.GetNamedItem("subobject").Value.Trim();
                String product = theNode.Attributes.GetNamedItem("product").Value.Trim();
                // The product is lowered for ModulesShow, and any spelling of U8 becomes "v8":
                // "U8" gives "u8" and then "v8", while "CRM" gives "crm".
                string lowProduct = product.ToLower();
                if (lowProduct.ToUpper() == "U8")
                {
                    lowProduct = "v8";
                }
                // The text box shows the raw version; only the lowered copy goes to ModulesShow
                // together with the lowered product.
                String version = theNode.Attributes.GetNamedItem("version").Value.Trim();
                string lowVersion = version.ToLower();
                String installsite = theNode.Attributes.GetNamedItem("installsite").Value.Trim();
                installsite = showInfo.SiteShow(installsite);
                String language = theNode.Attributes.GetNamedItem("language").Value.Trim();
                language = showInfo.LanguageShow(language);
                String module = theNode.Attributes.GetNamedItem("module").Value.Trim();
                module = showInfo.ModulesShow(module, lowProduct, lowVersion);
                String sptype = theNode.Attributes.GetNamedItem("sptype").Value.Trim();
                sptype = showInfo.SpTypeShow(sptype);
                String sppriority = theNode.Attributes.GetNamedItem("sppriority").Value.Trim();
                sppriority = showInfo.InstallSuggestShow(sppriority);
                // Leading spaces pad each label so the colons line up in the SimSun font of
                // txtDisplay.
                txtDisplay.Text = "  订阅主题：" + subObject + "\r\n产品版本号：" + version + "\r\n  安装位置：" + installsite + "\r\n      语言：" + language + "\r\n  涉及模块：" + module + "\r\n  补丁类别：" + sptype + "\r\n  安装级别：" + sppriority;

            }
            catch (Exception ex)
            {
                // Only the inner message is kept; callers either show it in a message box or wrap
                // it again with their own prefix.
                throw new Exception("把节点的内容显示在文本框中的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// 重新填充列表
        /// </summary>
        private void FillLst()
        {
            try
            {
                // The XPath is absolute, so it searches from the document root; if subscribinfo is
                // absent, subListDom is null and the Count below throws.
                XmlElement subListDom = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                // ChildNodes counts every child node, so non-element children such as comments
                // raise lblCount even though the loop adds no row for them.
                int count = subListDom.ChildNodes.Count;
                lblCount.Text = count.ToString();
                gridSubNodeList.Items.Clear();
                for (int i = 0; i < count; i++)
                {
                    if (subListDom.ChildNodes[i].NodeType == XmlNodeType.Element)
                    {
                        XmlElement node = (XmlElement)subListDom.ChildNodes[i];
                        // Rows are added in document order, so grid index i matches the i-th sub
                        // element only while all children are elements.
                        SubItem item = new SubItem(node.Attributes.GetNamedItem("subobject").Value.Trim(), node.Attributes.GetNamedItem("subid").Value.Trim());
                        gridSubNodeList.Items.Add(item);
                        String enabled = subListDom.ChildNodes[i].Attributes.GetNamedItem("enabled").Value.Trim();
                        // The enabled flag is compared without regard to case, and the row just
                        // appended is at index Count - 1, so for the third sub added it checks row
                        // 2.
                        if (enabled.ToUpper() == "Y")
                        {
                            gridSubNodeList.SetItemChecked(gridSubNodeList.Items.Count - 1, true);
                        }
                    }
                }
                //显示第0个节点的订阅详细信息

                gridSubNodeList.SelectedIndex = 0;
                // Selects row 0 and shows its details; the absolute path means the query searches
                // the whole document for the matching subid, not just subListDom.
                XmlElement subNode = (XmlElement)subListDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + gridSubNodeList.SelectedItem.Value + "']");
                ShowTheMessage(subNode);
                //释放资源
                subListDom = null;
                subNode = null;

            }
            catch (Exception ex)
            {
                throw new Exception("填充和显示列表的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// 将该item之外的所有节点置为不选中状态
        /// </summary>
        private void SetUncheckedExceptFor(int Index)
        {
            try
            {
                // Unchecks every row except Index and writes enabled="n" to its sub; with three
                // rows and Index 1, rows 0 and 2 are cleared and row 1 is left for the caller to
                // set.
                int len = gridSubNodeList.Items.Count;
                for (int i = 0; i < len; i++)
                {
                    if (i != Index)
                    {
                        gridSubNodeList.SetItemChecked(i, false);
                        XmlElement subNotSelected = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + gridSubNodeList.Items[i].Value + "']");
                        subNotSelected.SetAttribute("enabled", "n");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("把该item之外的所有节点置为不选中状态的过程中出现异常->" + ex.Message);
            }
        }

        /// <summary>
        /// 把这个选项在列表中上移一位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves only the selection up one row; the order of the rows and of the sub
                // elements stays as it was, and at row 0 nothing happens.
                int selectedIndex = gridSubNodeList.SelectedIndex;
                //判断是否需要移动
                if (selectedIndex > 0)
                {
                    gridSubNodeList.SelectedIndex = selectedIndex - 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 把这个选项在列表中下移一位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves only the selection down one row; with nothing selected (-1) and at least
                // one row, the test -1 < Count - 1 holds and row 0 becomes selected.
                int selectedIndex = gridSubNodeList.SelectedIndex;
                //判断是否需要移动
                if (selectedIndex < gridSubNodeList.Items.Count - 1)
                {
                    gridSubNodeList.SelectedIndex = selectedIndex + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 增加一个订阅节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btToAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is not refreshed here; the refresh happens when the edit form closes.
                _editForm.OnAdd();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 修改选中的订阅节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btToModify_Click(object sender, EventArgs e)
        {
            // Passes the selected SubItem to the edit form; this call sits outside any try, so an
            // exception here is not caught in this handler.
            _editForm.OnEdit(gridSubNodeList.SelectedItem);
        }
        /// <summary>
        /// 删除选中订阅的节点 / 恢复默认订阅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btToDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The button text doubles as its mode: SelectionChanged sets it to "恢复" when the
                // selected sub is the default one and to "删除" otherwise.
                if (btToDelete.Texts == "删除")
                {
                    DialogResult result = MessageBox.Show("您确认要删除该订阅么？", "自动更新客户端", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            break;
                        case DialogResult.OK:
                            XmlElement delterface = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo");
                            XmlElement deltenode = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + gridSubNodeList.SelectedItem.Value + "']");
                            // isdefault is compared without regard to case, so "y" or "Y" blocks
                            // deletion; a sub without that attribute throws and the error is shown
                            // below.
                            if (deltenode.Attributes.GetNamedItem("isdefault").Value.Trim().ToUpper() != "Y")
                            {
                                // Removes the node from the in-memory ConfigDom only, which
                                // HasChanged then reports as a change; FillLst afterwards selects
                                // row 0 again whatever index was set here.
                                gridSubNodeList.SelectedIndex = gridSubNodeList.SelectedIndex - 1;
                                delterface.RemoveChild(deltenode);
                                FillLst();
                            }
                            else
                            {
                                MessageBox.Show("默认订阅无法删除！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        default:
                            break;
                    }
                    // Returning here means ShrinkShow below runs only on the restore path.
                    return;
                }
                else if (btToDelete.Texts == "恢复")
                {
                    DialogResult result = MessageBox.Show("您确认要恢复默认订阅么？", "自动更新客户端", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            break;
                        case DialogResult.OK:
                            SetDefaultSub defaultSub = new SetDefaultSub();
                            XmlElement node = (XmlElement)GloableVariables.ConfigDom.CreateNode(XmlNodeType.Element, "sub", null);
                            defaultSub.SetDefaultSubInfoInMenu(out node);
                            XmlElement configinterface = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo");
                            // The XPath match is case-sensitive, so only a sub whose isdefault is
                            // exactly lower-case 'y' is found, unlike the ToUpper checks used
                            // elsewhere.
                            XmlElement configel = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@isdefault='y']");
                            // Only product, version, module and installsite are overwritten;
                            // language, sptype, sppriority and enabled keep their values, and
                            // txtDisplay is not rewritten, since Refresh only repaints.
                            configel.SetAttribute("product", node.Attributes.GetNamedItem("product").Value.Trim());
                            configel.SetAttribute("version", node.Attributes.GetNamedItem("version").Value.Trim());
                            configel.SetAttribute("module", node.Attributes.GetNamedItem("module").Value.Trim());
                            configel.SetAttribute("installsite", node.Attributes.GetNamedItem("installsite").Value.Trim());
                            this.Refresh();
                            break;
                        default:
                            break;
                    }
                }
                ShrinkShow();

            }
            catch (Exception ex)
            {
                MessageBox.Show("操作订阅过程中出现错误！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 展示那个复选框被选中的详细信息
        /// </summary>
        private void gridSubNodeList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // Shows the details of the row being checked and records its subid in
                // SelectedSubid.
                SubItem item = gridSubNodeList.Items[e.Index];
                string subid = item.Value.Trim();
                XmlElement subNode = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + subid + "']");
                ShowTheMessage(subNode);
                SelectedSubid = subid;
                // CurrentValue is the state before the click, so Unchecked means the row is being
                // checked: it becomes enabled and every other sub is set to "n"; unchecking only
                // disables this one.
                if (e.CurrentValue == CheckState.Unchecked)
                {
                    subNode.SetAttribute("enabled", "y");
                    SetUncheckedExceptFor(e.Index);
                }
                else
                {
                    subNode.SetAttribute("enabled", "n");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("显示订阅信息的过程中出现错误！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void gridSubNodeList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With no row selected the handler leaves the text box and the button as they are.
                SubItem item = gridSubNodeList.SelectedItem;
                if (item == null) return;
                string subid = item.Value.Trim();
                XmlElement subNode = (XmlElement)GloableVariables.ConfigDom.SelectSingleNode("/configuration/csc/subscribinfo/sub[@subid='" + subid + "']");
                ShowTheMessage(subNode);
                // A default subscription gets the restore label because it cannot be deleted;
                // btToDelete_Click branches on this text.
                if (subNode.Attributes.GetNamedItem("isdefault").Value.Trim().ToUpper() == "Y")
                {
                    this.btToDelete.Texts = "恢复";
                }
                else
                {
                    this.btToDelete.Texts = "删除";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示订阅信息的过程中出现错误！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 处理失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSub_Leave(object sender, EventArgs e)
        {
            try
            {
                ShrinkShow();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！" + "异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region 保存数据
        /// <summary>
        /// 实现保存订阅页面的数据->
        /// </summary>
        public bool SaveValue(out string Msg)
        {
            // Does nothing but report success: it always returns true with "OK".
            Msg = "OK";
            return true;
        }
        /// <summary>
        /// 判断是否有数据修改
        /// </summary>
        /// <returns>如果有修改则返回true,无修改返回false</returns>
        public bool HasChanged()
        {
            try
            {
                // Returns true when the in-memory subscription block differs from the one freshly
                // read from SpusConfig; both are uppercased first, so "enabled='y'" against
                // "enabled='Y'" counts as equal, while any other difference in the XML text, such
                // as a removed sub or a changed attribute order, counts as a change.
                XmlElement localSubDom = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
                XmlDocument spusconfiDom = new XmlDocument();
                spusconfiDom.Load(ConfigFiles.SpusConfig);
                XmlElement ConfigfileSubDom = (XmlElement)spusconfiDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");

                if (localSubDom.OuterXml.ToUpper() == ConfigfileSubDom.OuterXml.ToUpper())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a SpusConfig file that cannot be read or a missing subscribinfo
                // element, are rethrown with only their message kept.
                throw new Exception("判断订阅页面是否需要保存的过程中出现异常-->" + ex.Message);
            }
        }
        #endregion

    }
}
