/*
 * Edits the settings used to reach a server: which server is chosen from a list, the connection
 * mode (no proxy, a proxy, or browser default) and, for a proxy, the host, port, user, password
 * and an optional domain. A caller fills the control through SetValue from stored strings and
 * reads each setting back through the Get methods, which return the same string forms ("1", "2" or
 * "3" for the mode, "y" or "n" for the domain flag). InitComboConnect rebuilds the mode list as
 * MyItem entries that carry those codes. GetMethod depends on that step having run, either from
 * Load or from SetValue. Choosing the proxy mode shows the panel of proxy fields. The test button
 * passes the current values to a SolroVanServiceClient and tries the server address taken from the
 * shared configuration document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan;
using UFIDA.SolroVan.Controls;

using ServiceDesktop.Utils;
using UFIDA.SolroVan.SearchAndDownSpLib;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// UI控件组件
    /// </summary>
    public class CtrlInternetSetting : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 初始化一个新实例
        /// </summary>
        public CtrlInternetSetting()
        {
            // Failures during designer setup are shown to the user rather than thrown, so the
            // control is still constructed.
            try
            {
                //调用 InitializeComponent()，
                //注释：满足 Windows.Forms 窗体设计器的要求
                InitializeComponent();
            }
            catch (System.Exception error)
            {
                MessageBox.Show("初始化InternetSetting组件的过程中出现异常，异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">为true则释放托管组件，反之为false</param>
        protected override void Dispose(bool disposing)
        {
            // Errors during disposal are reported in a message box instead of escaping.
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
            catch(System.Exception error)
            {
                MessageBox.Show("关闭InternetSetting组件的过程中出现异常，异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region UI控件组件

        private System.Windows.Forms.Label lblNetType;
        private ServiceDesktop.Controls.SimpleButton btTestConnect;
        /// <summary>
        /// The designer fills this mode list from resources, and InitComboConnect replaces those
        /// entries with MyItem entries whose Value is the stored mode code.
        /// </summary>
        private System.Windows.Forms.ComboBox comboConnect;

        /// <summary>
        /// 在 InitializeComponent 调用前必须设计器必需的
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows窗体设计器生成的代码

        /// <summary>
        /// Panel that holds the proxy fields; it is visible only while the proxy mode at index 1 is
        /// selected.
        /// </summary>
        private System.Windows.Forms.Panel pnSet;
        private System.Windows.Forms.Label label5;
        private UFIDA.SolroVan.Controls.SimpleTextBox txtNetPwd;
        private System.Windows.Forms.Label lblNetPwd;
        private UFIDA.SolroVan.Controls.SimpleTextBox txtNetName;
        private System.Windows.Forms.Label lblNetName;
        /// <summary>
        /// Proxy port box; its TextChanged handler clears input that is not numeric.
        /// </summary>
        private UFIDA.SolroVan.Controls.SimpleTextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private UFIDA.SolroVan.Controls.SimpleTextBox txtHost;
        private System.Windows.Forms.Label lblHost;
        /// <summary>
        /// Domain box, enabled only while chkDomain is checked.
        /// </summary>
        private UFIDA.SolroVan.Controls.SimpleTextBox txtDomain;

        /// <summary>
        /// 初始化UI界面上的组件，即初始化全部组件并进行布局
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlInternetSetting));
            this.comboConnect = new System.Windows.Forms.ComboBox();
            this.lblNetType = new System.Windows.Forms.Label();
            this.btTestConnect = new ServiceDesktop.Controls.SimpleButton();
            this.pnSet = new System.Windows.Forms.Panel();
            this.chkDomain = new System.Windows.Forms.CheckBox();
            this.txtDomain = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNetPwd = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.lblNetPwd = new System.Windows.Forms.Label();
            this.txtNetName = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.lblNetName = new System.Windows.Forms.Label();
            this.txtPort = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtHost = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.cmbListServer = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboConnect
            // 
            this.comboConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboConnect, "comboConnect");
            this.comboConnect.Items.AddRange(new object[] {
            resources.GetString("comboConnect.Items"),
            resources.GetString("comboConnect.Items1"),
            resources.GetString("comboConnect.Items2")});
            this.comboConnect.Name = "comboConnect";
            this.comboConnect.SelectedIndexChanged += new System.EventHandler(this.comboConnect_SelectedIndexChanged);
            // 
            // lblNetType
            // 
            this.lblNetType.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblNetType, "lblNetType");
            this.lblNetType.Name = "lblNetType";
            // 
            // btTestConnect
            // 
            this.btTestConnect.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btTestConnect, "btTestConnect");
            this.btTestConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btTestConnect.ForeColor = System.Drawing.Color.Black;
            this.btTestConnect.Name = "btTestConnect";
            this.btTestConnect.Texts = "测试连接";
            this.btTestConnect.Click += new System.EventHandler(this.btTestConnect_Click);
            // 
            // pnSet
            // 
            this.pnSet.Controls.Add(this.chkDomain);
            this.pnSet.Controls.Add(this.txtDomain);
            this.pnSet.Controls.Add(this.label5);
            this.pnSet.Controls.Add(this.txtNetPwd);
            this.pnSet.Controls.Add(this.lblNetPwd);
            this.pnSet.Controls.Add(this.txtNetName);
            this.pnSet.Controls.Add(this.lblNetName);
            this.pnSet.Controls.Add(this.txtPort);
            this.pnSet.Controls.Add(this.lblPort);
            this.pnSet.Controls.Add(this.txtHost);
            this.pnSet.Controls.Add(this.lblHost);
            resources.ApplyResources(this.pnSet, "pnSet");
            this.pnSet.Name = "pnSet";
            // 
            // chkDomain
            // 
            resources.ApplyResources(this.chkDomain, "chkDomain");
            this.chkDomain.Name = "chkDomain";
            this.chkDomain.CheckedChanged += new System.EventHandler(this.chkDomain_CheckedChanged);
            // 
            // txtDomain
            // 
            this.txtDomain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            this.txtDomain.Name = "txtDomain";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtNetPwd
            // 
            this.txtNetPwd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtNetPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNetPwd.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            resources.ApplyResources(this.txtNetPwd, "txtNetPwd");
            this.txtNetPwd.Name = "txtNetPwd";
            // 
            // lblNetPwd
            // 
            this.lblNetPwd.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblNetPwd, "lblNetPwd");
            this.lblNetPwd.Name = "lblNetPwd";
            // 
            // txtNetName
            // 
            this.txtNetName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtNetName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNetName.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            resources.ApplyResources(this.txtNetName, "txtNetName");
            this.txtNetName.Name = "txtNetName";
            // 
            // lblNetName
            // 
            this.lblNetName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblNetName, "lblNetName");
            this.lblNetName.Name = "lblNetName";
            // 
            // txtPort
            // 
            this.txtPort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            // 
            // lblPort
            // 
            this.lblPort.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // txtHost
            // 
            this.txtHost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.txtHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHost.HotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            resources.ApplyResources(this.txtHost, "txtHost");
            this.txtHost.Name = "txtHost";
            // 
            // lblHost
            // 
            this.lblHost.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblHost, "lblHost");
            this.lblHost.Name = "lblHost";
            // 
            // cmbListServer
            // 
            this.cmbListServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbListServer, "cmbListServer");
            this.cmbListServer.Name = "cmbListServer";
            this.cmbListServer.SelectedIndexChanged += new System.EventHandler(this.cmbListServer_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // CtrlInternetSetting
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbListServer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pnSet);
            this.Controls.Add(this.btTestConnect);
            this.Controls.Add(this.comboConnect);
            this.Controls.Add(this.lblNetType);
            this.Name = "CtrlInternetSetting";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CtrlInternetSetting_Load);
            this.pnSet.ResumeLayout(false);
            this.pnSet.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion UI控件组件

        #region UI控件的功能实现

        /// <summary>
        /// 在此 UserControl 加载的时候进行一些初始化工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlInternetSetting_Load(object sender, System.EventArgs e)
        {
            try
            {
                //初始化连接方式的下拉菜单
                InitComboConnect();
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 初始化 连接方式的下列菜单
        /// </summary>
        private void InitComboConnect()
        {
            try
            {
                // If the first item is already a MyItem, the list has been built before. A second
                // call, from Load or from SetValue, therefore returns here and keeps the current
                // selection instead of resetting it to index 0.
                if (comboConnect.Items.Count > 0 && comboConnect.Items[0] is MyItem)
                {
                    return;
                }
                // Clearing drops the designer's resource strings, which carry no mode code and
                // which GetMethod could not cast.
                comboConnect.Items.Clear();

                //创建第一个选项
                MyItem item1 = new MyItem("不使用代理", "1");
                comboConnect.Items.Add(item1);

                //创建第二个选项
                MyItem item2 = new MyItem("使用代理", "2");
                comboConnect.Items.Add(item2);

                //创建第三个选项
                MyItem item3 = new MyItem("使用浏览器默认设置", "3");
                comboConnect.Items.Add(item3);

                // Selecting index 0 raises SelectedIndexChanged, which hides the proxy panel.
                comboConnect.SelectedIndex = 0;
            }
            catch (System.Exception error)
            {
                // The rethrown error reaches the Load handler, which shows it in a message box.
                throw new System.Exception("初始化连接方式对话框的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 对下拉菜单单击的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboConnect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The item order fixed in InitComboConnect makes index 1 the proxy mode. The other
                // two modes only hide the panel and leave the text of the proxy fields intact.
                if (comboConnect.SelectedIndex == 1)
                {
                    this.pnSet.Visible = true;
                    this.txtHost.Focus();
                }
                else
                {
                    this.pnSet.Visible = false;
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 设置该用户控件中的变量
        /// </summary>
        /// <param name="myMethod">连接方式</param>
        /// <param name="myHost">连接代理ip</param>
        /// <param name="myPort">连接代理端口</param>
        /// <param name="myUserName">用户名</param>
        /// <param name="myUserPwd">密码</param>
        /// <param name="myRequireDomain">是否需要域信息</param>
        /// <param name="myDomain">域名</param>
        /// <param name="uss">服务器</param>
        /// <param name="usslist">服务器列表</param>
        public void SetValue(string myMethod, string myHost, string myPort, string myUserName, string myUserPwd, string myRequireDomain, string myDomain, string uss, string usslist)
        {
            try
            {
                // The server list arrives as one string separated by '|'. For example, "A|b|C"
                // with uss "B" adds three items and selects index 1 through a case-insensitive
                // match. A null usslist or uss throws, and the error is rewrapped below.
                string[] ussList = usslist.Split('|');
                int len = ussList.Length;
                int index = 0;
                this.cmbListServer.Items.Clear();
                for (int i = 0; i < len; i++)
                {
                    this.cmbListServer.Items.Add(ussList[i]);
                    if (ussList[i].ToUpper() == uss.ToUpper())
                    {
                        // When several entries match, the last match wins.
                        index = i;
                    }
                }
                // index starts at 0, so when nothing matches the first entry is selected. An empty
                // usslist still yields one empty entry.
                if (index >= 0)
                {
                    this.cmbListServer.SelectedIndex = index;
                }


                // The mode items must be MyItem entries before a SelectedIndex is set below, so
                // the list is built here in case Load has not run yet.
                InitComboConnect();

                if (myMethod == "2")
                {
                    // Selecting index 1 raises SelectedIndexChanged, which shows the proxy panel
                    // and focuses the host box. The proxy fields are filled only in this mode.
                    comboConnect.SelectedIndex = 1;//使用代理
                    txtHost.Text = myHost;
                    txtPort.Text = myPort;
                    txtNetName.Text = myUserName;
                    txtNetPwd.Text = myUserPwd;
                    // The domain flag is compared case-insensitively with "y". Any other value
                    // unchecks the box and disables txtDomain, leaving its previous text in place.
                    if (myRequireDomain.ToLower() == "y")
                    {
                        chkDomain.Checked = true;
                        this.txtDomain.Enabled = true;
                        txtDomain.Text = myDomain;
                    }
                    else
                    {
                        this.chkDomain.Checked = false;
                        this.txtDomain.Enabled = false;
                    }
                }
                else if (myMethod == "1")
                {
                    // Only the exact code "1" selects the no-proxy mode.
                    comboConnect.SelectedIndex = 0;//不使用代理
                }
                else
                {
                    // Every other code, including "3", an empty string or null, falls to the
                    // browser-default mode.
                    comboConnect.SelectedIndex = 2;//使用浏览器默认设置
                }
            }
            catch (System.Exception error)
            {
                throw new System.Exception("设置用户控件的值的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取连接方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            try
            {
                // Returns the code "1", "2" or "3". If nothing is selected, or the items are still
                // the designer's strings, the dereference or cast fails and the error is
                // rewrapped.
                return ((MyItem)(this.comboConnect.SelectedItem)).Value;
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取连接方式的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取连接代理ip
        /// </summary>
        /// <returns></returns>
        public string GetHost()
        {
            try
            {
                return this.txtHost.Text.Trim();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取代理ip的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取连接代理端口
        /// </summary>
        /// <returns></returns>
        public string GetPort()
        {
            try
            {

                // An empty port box is treated as port 80, and the default is written back into
                // the box so the screen matches the returned value.
                if (this.txtPort.Text.Trim().Length != 0)
                {
                    return this.txtPort.Text.Trim();
                }
                else
                {
                    txtPort.Text = "80";
                    return "80";
                }
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取代理端口的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <returns></returns>
        public string GetUserName()
        {
            try
            {
                return this.txtNetName.Text.Trim();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取用户名的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取用户密码
        /// </summary>
        /// <returns></returns>
        public string GetUserPwd()
        {
            try
            {
                return this.txtNetPwd.Text.Trim();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取用户密码的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取是否需要域
        /// </summary>
        /// <returns></returns>
        public string GetRequireDomain()
        {
            try
            {
                // Produces "y" or "n", the same form that SetValue accepts.
                if (chkDomain.Checked)
                    return "y";
                else
                    return "n";
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取是否需要域信息的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取域
        /// </summary>
        /// <returns></returns>
        public string GetDomain()
        {
            try
            {
                return this.txtDomain.Text.Trim();
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取域名的过程中出现异常->" + error.Message);
            }
        }

        /// <summary>
        /// 获取uss
        /// </summary>
        /// <returns></returns>
        public string GetUss()
        {
            try
            {
                // The combo is a drop-down list, so its Text is the selected server entry, or
                // empty when nothing is selected.
                return this.cmbListServer.Text;
            }
            catch (System.Exception error)
            {
                throw new System.Exception("获取蓝海服务器信息的过程中出现异常->" + error.Message);
            }
        }


        /// <summary>
        /// 对是否是域网的复选框点击的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDomain_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps txtDomain enabled only while domain information is required, matching the
                // state that SetValue sets.
                if (chkDomain.Checked)
                    this.txtDomain.Enabled = true;
                else
                    this.txtDomain.Enabled = false;
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 对测试连接按钮单击的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btTestConnect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The test runs on the UI thread, so the button is disabled to block repeat
                // clicks. The finally block re-enables it whether the test passes, fails or
                // throws.
                this.Cursor = Cursors.WaitCursor;
                this.btTestConnect.Enabled = false;

                // All settings are read, even when no proxy is used. int.Parse needs a valid code
                // from GetMethod, and Convert.ToInt32 throws on a port that is not numeric or is
                // too large, such as "99999999999". Either failure lands in the catch below as a
                // connection-failure message.
                int method = int.Parse(this.GetMethod());                    //连接方式
                string host = this.GetHost();                                //连接代理ip
                int port = Convert.ToInt32(this.GetPort());                  //连接代理端口
                string username = this.GetUserName();                        //用户名
                string userpwd = this.GetUserPwd();                          //用户密码
                string requireDomain = this.GetRequireDomain();              //是否需要域信息
                string domain = this.GetDomain();                            //如果需要域信息，则域是什么

                // The address comes from the value attribute of the ussurl node in
                // GloableVariables.ConfigDom. A missing node leaves the cast result null, so the
                // next line throws.
                XmlElement node = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/ussurl");
                string ussUrl = node.GetAttribute("value");
                // The service page name is appended directly, so a configured value X becomes
                // X/SpusInfoService.asmx.
                ussUrl += "/SpusInfoService.asmx";

                SolroVanServiceClient service = new SolroVanServiceClient(method, host, port, username, userpwd,
                  requireDomain, domain,2);
                service.TimeOut = 50000;
                // TestLink's boolean result picks the success or failure message, and any
                // exception it raises goes to the catch below.
                if (service.TestLink(ussUrl))
                    MessageBox.Show("测试连接成功！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("测试连接失败！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (System.Exception error)
            {
                MessageBox.Show("连接失败！原因：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally 
            {
                // The cursor is set to Hand here, not to whatever cursor was in use before the
                // test.
                this.Cursor = Cursors.Hand;
                this.btTestConnect.Enabled = true;
            }
        }

        /// <summary>
        /// 对端口文本框输入文字的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPort_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Text that GloableVariables.IsNumber rejects triggers a warning and is cleared,
                // which leaves GetPort to fall back to port 80.
                if (!GloableVariables.IsNumber(this.txtPort.Text.Trim()))
                {
                    MessageBox.Show("输入非法！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtPort.Text = "";
                    this.txtPort.Focus();
                    return;
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show("运行异常！异常信息：" + error.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 对服务器下拉菜单选择的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbListServer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Declared here but created and laid out in InitializeComponent; chkDomain gates
        /// txtDomain.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDomain;
        /// <summary>
        /// Holds the server list that SetValue builds; GetUss returns its text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbListServer;
        private System.Windows.Forms.Label label4;

    }
}
