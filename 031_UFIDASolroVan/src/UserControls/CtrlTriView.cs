/*
 * Shows a three-level tri-state tree built from two XML files. The setup file's 'u8' entry
 * supplies the chosen product and version, and the product-info file supplies that version's
 * display name, its standardcode groups and each group's items. InitMyTree builds the tree.
 * SetValue rebuilds it and, when unlock is true, checks the items listed in a '|'-separated
 * string. GetAllCheckedNode returns the checked items as parallel '|'-joined value and text
 * strings. Changing the hidden HY_Select label's text unchecks the items under groups whose key
 * appears in a fixed list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan.UserControls
{
    public class CtrlTriView : System.Windows.Forms.UserControl
    {
        private UFIDA.SolroVan.TriStateTreeView.TriStateTreeView triView;
        /// <summary>
        /// Both documents are reloaded from their files on every InitMyTree call, and pinfoDom is
        /// then queried for the product, version and group nodes.
        /// </summary>
        private XmlDocument pinfoDom = null;
        private XmlDocument setupDom = null;

        /// <summary>
        /// Trimmed, lowercased attribute values read in InitMyTree. The two Value fields are
        /// spliced into the later XPath queries.
        /// </summary>
        private string productValue;
        private string versionValue;
        private string productDisplay;
        private string versionDisplay;
        private System.Windows.Forms.Label HY_Select;
        private System.ComponentModel.Container components = null;

        public CtrlTriView()
        {
            try
            {
                //
                // Windows 窗体设计器支持所必需的
                //
                InitializeComponent();
                InitMyTree();
            }
            catch(Exception e) 
            {
                MessageBox.Show("初始化TriView组件的过程中出现异常，异常信息：" + e.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one lets initialization errors propagate. It
        /// then sizes both the control and the tree to the same width and height.
        /// </summary>
        public CtrlTriView(int width, int height)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            InitMyTree();

            this.Width = width;
            this.Height = height;

            this.triView.Width = width;
            this.triView.Height = height;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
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
            catch(Exception e) 
            {
                MessageBox.Show("关闭TriView组件的过程中出现异常，异常信息：" + e.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.triView = new UFIDA.SolroVan.TriStateTreeView.TriStateTreeView();
            this.HY_Select = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // triView
            // 
            this.triView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.triView.ImageIndex = 1;
            this.triView.Location = new System.Drawing.Point(0, 0);
            this.triView.Name = "triView";
            this.triView.SelectedImageIndex = 1;
            this.triView.Size = new System.Drawing.Size(312, 220);
            this.triView.TabIndex = 0;
            this.triView.Click += new System.EventHandler(this.CtrlTriView_Click);
            // 
            // HY_Select
            // 
            this.HY_Select.Location = new System.Drawing.Point(0, 224);
            this.HY_Select.Name = "HY_Select";
            this.HY_Select.Size = new System.Drawing.Size(224, 16);
            this.HY_Select.TabIndex = 2;
            this.HY_Select.Text = "行业和插件模块默认不选择";
            this.HY_Select.Visible = false;
            this.HY_Select.TextChanged += new System.EventHandler(this.HY_Select_TextChanged);
            // 
            // CtrlTriView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.HY_Select);
            this.Controls.Add(this.triView);
            this.Name = "CtrlTriView";
            this.Size = new System.Drawing.Size(312, 248);
            this.Load += new System.EventHandler(this.CtrlTriView_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void CtrlTriView_Load(object sender, EventArgs e)
        {
        }

        private void CtrlTriView_Click(object sender, EventArgs e)
        {
        }

        public void InitMyTree()
        {
            LogManager.WriteLogFile("初始化树节点 InitMyTree() ");
            try
            {
                pinfoDom = new XmlDocument();
                // A null resolver keeps Load from fetching external DTDs or entities.
                pinfoDom.XmlResolver = null;
                pinfoDom.Load(ConfigFiles.UfProductInfo);
                
                setupDom = new XmlDocument();
                setupDom.XmlResolver = null;
                setupDom.Load(ConfigFiles.SolroVanInfo);
                // Reads the chosen product and version from the 'u8' entry. If that node is
                // missing, the GetAttribute call below throws and the error surfaces through the
                // catch block.
                XmlElement selectNode1 = (XmlElement)setupDom.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");

                productValue=selectNode1.GetAttribute("marjorversion").Trim().ToLower();
                versionValue=selectNode1.GetAttribute("minorversion").Trim().ToLower();
                selectNode1=null;

                // XPath comparison is case-sensitive, so the lowercased value only matches product
                // value attributes written in lowercase.
                XmlElement selectNode2 = (XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='"+productValue+"']");
                // Returning here, or at the version lookup, leaves the existing nodes in place,
                // because the tree is only cleared after both lookups succeed.
                if(selectNode2 == null) return;
                productDisplay = selectNode2.GetAttribute("display").Trim().ToLower();

                selectNode2 = (XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='"+productValue+
                    "']/version[@value='"+versionValue+"']");
                if(selectNode2 == null) return;
                versionDisplay = selectNode2.GetAttribute("display").Trim().ToLower();
                selectNode2=null;

                this.triView.Nodes.Clear();//清除所有目录节点
                XmlElement selectNode = (XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='"+productValue+
                    "']/version[@value='"+versionValue+"']/standardcode");
                // Once the tree has been cleared, a missing standardcode node leaves it empty.
                if(selectNode == null) return;
                
                int num = selectNode.ChildNodes.Count;

                // Root of the three levels: the version, then each group under standardcode, then
                // each item inside that group.
                MyTreeNode treeNode = new MyTreeNode(versionDisplay,versionValue);
                this.triView.Nodes.Add(treeNode);

                for(int i=0;i<num; i++)
                {
                    // Comments and whitespace nodes are skipped. Each element must carry display
                    // and value attributes, or the attribute lookup throws.
                    if(selectNode.ChildNodes[i].NodeType == XmlNodeType.Element)
                    {
                        MyTreeNode childNode = new MyTreeNode(selectNode.ChildNodes[i].Attributes["display"].Value,
                            selectNode.ChildNodes[i].Attributes["value"].Value);

                        // Children are attached through SelectedNode, so building the tree also
                        // moves the selection to the last parent used.
                        triView.SelectedNode=treeNode;
                        triView.SelectedNode.Nodes.Add(childNode);

                        // The group is found again by its value. If no group element matches,
                        // selectChildNode is null and reading Count throws.
                        XmlElement selectChildNode = (XmlElement)pinfoDom.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='"+productValue+
                            "']/version[@value='"+versionValue+"']/standardcode/group[@value='"+childNode.Value+"']");
                        int numChild=selectChildNode.ChildNodes.Count;

                        for(int j=0;j<numChild; j++)
                        {
                            if(selectChildNode.ChildNodes[j].NodeType == XmlNodeType.Element)
                            {
                                MyTreeNode childChildNode = new MyTreeNode(selectChildNode.ChildNodes[j].Attributes["display"].Value,
                                    selectChildNode.ChildNodes[j].Attributes["value"].Value);
                                triView.SelectedNode=childNode;
                                triView.SelectedNode.Nodes.Add(childChildNode);
                            }
                        }
                        selectChildNode=null;
                    }
                }
                selectNode=null;
                // Only the root is expanded; the groups stay collapsed.
                treeNode.Expand();
            }
            catch(Exception e) 
            {
                // Callers receive a new Exception whose message ends with the inner message.
                throw new Exception("初始化树节点过程中出现异常->" + e.Message);
            }
        }

        /// <summary>
        /// 取当前类别树上的所有全选节点的值，并返回
        /// </summary>
        public void GetAllCheckedNode(out string myValue,out string  myText)
        {
            try
            {
                myValue="";
                myText="";

                // Only third-level items that are fully Checked are read, so a partly checked
                // group adds nothing itself. With items A ("a1") and B ("b2") checked, myValue is
                // "a1|b2" and myText is "A|B", in tree order.
                foreach(MyTreeNode tNode in triView.Nodes)
                {
                    foreach(MyTreeNode zNode in tNode.Nodes)
                    {
                        foreach(MyTreeNode tvNode in zNode.Nodes)
                        {
                            if(triView.GetChecked(tvNode)==TriStateTreeView.TriStateTreeView.CheckState.Checked)
                            {
                                if(myText.Trim().Length==0)
                                {
                                    myText = tvNode.Text;
                                }
                                else
                                {
                                    myText = myText+"|"+tvNode.Text;
                                }
                                if(myValue.Trim().Length==0)
                                {
                                    myValue = tvNode.Value;
                                }
                                else
                                {
                                    myValue = myValue+"|"+tvNode.Value;
                                }
                            }
                        }
                    }
                }                        
            }
            catch(Exception e)
            {
                throw new Exception("获得所有选中的值过程中出现异常->" + e.Message);
            }
        }

        /// <summary>
        /// 设置树上所选中的值
        /// </summary>
        public void SetValue( string myValue, bool unlock)
        {
            try
            {
                // A null myValue throws here, before the tree is touched. A duplicate id just
                // checks the same node again.
                string[] idTmp = myValue.Split(new char[] {'|'});
                int num = idTmp.Length;

				// When InitMyTree reaches its clear, every node is replaced, so earlier checks go
				// with the old nodes. With unlock false, the method stops right after this
				// refresh.
				InitMyTree();    //刷新所有的树节点

                if(unlock==false)
                {
                    return;
                }
                else
                {
                    for(int i=0;i<num;i++)
                    {
                        foreach(MyTreeNode tNode in triView.Nodes)
                        {
                            foreach(MyTreeNode zNode in tNode.Nodes)
                            {
                                foreach(MyTreeNode tvNode in zNode.Nodes)
                                {
                                    // The comparison ignores case, so "ABC" in the list checks an
                                    // item whose value is "abc".
                                    if(tvNode.Value.ToUpper()==idTmp[i].ToUpper()) //不区分大小写
                                        triView.SetChecked(tvNode,TriStateTreeView.TriStateTreeView.CheckState.Checked);
                                }
                            }
                        }	
                    }
                }  
            }
            catch(Exception e)
            {
                throw new Exception("设置选中的节点过程中出现异常->" + e.Message);
            }	

        }
       /// <summary>
        /// 根据跨行业视图安装Task  127 方案一 所要求的 不在初始化加载勾上的节点
       /// </summary>
       /// <returns></returns>
        private string NoSelectAtSelectAllOnfirst() //服装行业,电子行业,化工行业和交通运输行业/医药行业/机械行业/行业公共插件/食品行业/即时通讯/AllinOne
        {
            // A fixed, comma-joined list of group keys whose items are unchecked when HY_Select's
            // text changes.
            string returnStr="服装行业,电子行业,化工行业,交通运输行业,医药行业,机械行业,行业公共插件,食品行业,即时通讯,AllInOne";
            return returnStr;
        }

        private void HY_Select_TextChanged(object sender, EventArgs e)
        {
            // Runs only when the hidden label's text is changed, and unchecks every item under
            // each matching group.
            foreach (MyTreeNode tNode in triView.Nodes)
            {
                foreach (MyTreeNode zNode in tNode.Nodes)
                {
                    // IndexOf does a substring test against the whole list, so a key contained in
                    // any of the names matches, not just an exact name.
                    if (NoSelectAtSelectAllOnfirst().IndexOf(zNode.Key)>=0 )
                    {
                        foreach (MyTreeNode tvNode in zNode.Nodes)
                        {
                            triView.SetChecked(tvNode, TriStateTreeView.TriStateTreeView.CheckState.Unchecked);
                        }
                    }
                }
            }
        }
    }
}
