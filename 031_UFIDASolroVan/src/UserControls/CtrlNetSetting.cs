/*
 * Shows and edits the network section of the update client's configuration, held in the shared
 * GloableVariables.ConfigDom document. On load it reads /configuration/csc/netsetting to set the
 * HTTP/FTP and local/internet radio buttons. It places a lazily created local or internet settings
 * control into pnSetting and moves pnConnection to fit. SaveValue writes the chosen values back as
 * attributes of the same DOM nodes, and HasChanged compares that in-memory node with the copy on
 * disk. A FileSystemWatcher and a two-second timer react to edits of SpusConfig.xml on disk.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
	public class CtrlNetSetting : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// radioLocal and radioInternet are direct children of this control, so they form one
		/// mutually exclusive group; radioFtp and radioHttp sit in panel2 and form a separate
		/// group.
		/// </summary>
		private System.Windows.Forms.RadioButton radioLocal;
        private System.Windows.Forms.RadioButton radioInternet;
        private System.Windows.Forms.Panel pnSetting;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioFtp;
        private System.Windows.Forms.RadioButton radioHttp;
        private System.Windows.Forms.Panel pnConnection;
        /// <summary>
        /// Created in BeginWatchSpusConfig, so it stays null if the Load handler fails before that
        /// call.
        /// </summary>
        private System.IO.FileSystemWatcher _configWatcher;
        private SectionTitle sectionTitle1;
        private SectionTitle sectionTitle2;
        /// <summary>
        /// Debounce timer: it is created stopped and only started by _fsw_Changed.
        /// </summary>
        private System.Timers.Timer _configWatchTimer;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Any exception during disposal is shown to the user instead of propagating out of
			// Dispose.
			try
			{
				if(disposing)
				{
					if(components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch(Exception e)
			{
				MessageBox.Show("关闭网络设置窗体的过程中出现异常，异常信息："+e.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

        public CtrlNetSetting()
        {
            // A failure in InitializeComponent is only reported in a message box, so the control
            // can still be created with some child controls missing.
            try 
            {
                InitializeComponent();
            }
            catch(Exception e)
            {
                MessageBox.Show("初始化网络设置窗体的过程中出现异常，异常信息："+e.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

		#region Windows 窗体设计器生成的代码
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlNetSetting));
            this.radioLocal = new System.Windows.Forms.RadioButton();
            this.radioInternet = new System.Windows.Forms.RadioButton();
            this.pnSetting = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioFtp = new System.Windows.Forms.RadioButton();
            this.radioHttp = new System.Windows.Forms.RadioButton();
            this.pnConnection = new System.Windows.Forms.Panel();
            this.sectionTitle2 = new UFIDA.SolroVan.Controls.SectionTitle();
            this.sectionTitle1 = new UFIDA.SolroVan.Controls.SectionTitle();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioLocal
            // 
            this.radioLocal.Checked = true;
            this.radioLocal.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.radioLocal, "radioLocal");
            this.radioLocal.Name = "radioLocal";
            this.radioLocal.TabStop = true;
            this.radioLocal.CheckedChanged += new System.EventHandler(this.radioLocal_CheckedChanged);
            // 
            // radioInternet
            // 
            this.radioInternet.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.radioInternet, "radioInternet");
            this.radioInternet.Name = "radioInternet";
            this.radioInternet.CheckedChanged += new System.EventHandler(this.radioInternet_CheckedChanged);
            // 
            // pnSetting
            // 
            resources.ApplyResources(this.pnSetting, "pnSetting");
            this.pnSetting.Name = "pnSetting";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioFtp);
            this.panel2.Controls.Add(this.radioHttp);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // radioFtp
            // 
            resources.ApplyResources(this.radioFtp, "radioFtp");
            this.radioFtp.ForeColor = System.Drawing.Color.Black;
            this.radioFtp.Name = "radioFtp";
            // 
            // radioHttp
            // 
            this.radioHttp.Checked = true;
            resources.ApplyResources(this.radioHttp, "radioHttp");
            this.radioHttp.ForeColor = System.Drawing.Color.Black;
            this.radioHttp.Name = "radioHttp";
            this.radioHttp.TabStop = true;
            // 
            // pnConnection
            // 
            resources.ApplyResources(this.pnConnection, "pnConnection");
            this.pnConnection.Name = "pnConnection";
            // 
            // sectionTitle2
            // 
            this.sectionTitle2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.sectionTitle2, "sectionTitle2");
            this.sectionTitle2.Name = "sectionTitle2";
            this.sectionTitle2.Texts = "连接方式";
            // 
            // sectionTitle1
            // 
            this.sectionTitle1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.sectionTitle1, "sectionTitle1");
            this.sectionTitle1.Name = "sectionTitle1";
            this.sectionTitle1.Texts = "服务器配置";
            // 
            // CtrlNetSetting
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sectionTitle2);
            this.Controls.Add(this.sectionTitle1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnConnection);
            this.Controls.Add(this.pnSetting);
            this.Controls.Add(this.radioInternet);
            this.Controls.Add(this.radioLocal);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "CtrlNetSetting";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CtrlNetSetting_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void CtrlNetSetting_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Order matters: InitConfigSetting fills the controls, RelocateControls then
                // positions pnConnection for the selected mode, and only then does watching start.
                // An exception from InitConfigSetting skips both later steps and ends in the
                // message box.
                InitConfigSetting(sender,e);
                RelocateControls();

                BeginWatchSpusConfig();
            }
            catch(System.Exception ex)
            {
                MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 监控文件
        /// </summary>
        private void BeginWatchSpusConfig()
        {
            try
            {
                // Watches only SpusConfig.xml in ConfigFiles.FolderPath. Exceptions here are
                // logged rather than shown, so a missing folder leaves the control usable without
                // watching.
                _configWatcher = new System.IO.FileSystemWatcher();
                _configWatcher.Path = ConfigFiles.FolderPath;
                _configWatcher.Filter = "SpusConfig.xml";
                _configWatcher.EnableRaisingEvents = true;
                _configWatcher.Changed += new System.IO.FileSystemEventHandler(_fsw_Changed);
                _configWatchTimer = new System.Timers.Timer();
                // Interval is in milliseconds, so 2000 means two seconds after the last restart.
                _configWatchTimer.Interval = 2000;
                _configWatchTimer.Elapsed += new System.Timers.ElapsedEventHandler(_fileWatchTimer_Elapsed);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
        }
        private void _fileWatchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread. Stopping it first
                // makes it fire once per burst of changes, and Invoke marshals the work onto the
                // UI thread.
                _configWatchTimer.Stop();
                this.Invoke(new System.Action(()=>
                {
                    
                }));
            }
            catch(System.Exception ex)
            {
                LogManager.WriteLogFile(ex,true);
            }
        }
        private void _fsw_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            try
            {
                // Stop followed by Start restarts the countdown. With several Changed events 500
                // ms apart, Elapsed fires only once, two seconds after the last one.
                _configWatchTimer.Stop();
                _configWatchTimer.Start();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
        }

        /// <summary>
        /// 从config文件中获取相应信息，初始化界面
        /// </summary>
        private void InitConfigSetting(object sender,System.EventArgs e)
        {
            LogManager.WriteLogFile(@" 从配置文件中获取相应信息，初始化界面  InitConfigSetting(object sender, System.EventArgs e)");
            try
            {
                // Any missing node or attribute makes GetNamedItem return null, and the resulting
                // NullReferenceException is wrapped and rethrown below.
                XmlElement netsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
                string strConnectmethod = netsettingNode.Attributes.GetNamedItem("connectmethod").Value.Trim();
                string strLoadfrom = netsettingNode.Attributes.GetNamedItem("loadfrom").Value.Trim();
                netsettingNode = null;

                // The comparison ignores case, so "http" or "Http" selects HTTP; any other value,
                // including an empty one, selects FTP.
                if(strConnectmethod.ToUpper()=="HTTP")
                {
                    this.radioHttp.Checked = true;
                }
                else
                {
                    this.radioFtp.Checked = true;
                }
                // The view starts in local mode. radioLocal is already checked by the designer, so
                // assigning true raises no CheckedChanged event, and the handler is called
                // directly to put ctrlLocalSetting into pnSetting.
                this.radioLocal.Checked = true;
                this.radioLocal_CheckedChanged(sender,e);
                // Must run after radioLocal_CheckedChanged, because that handler creates
                // ctrlLocalSetting, which this method fills.
                SetCtrlLocalSetting();
            }
            catch(Exception ex)
            {
                // Errors are rethrown with the original message appended after "->", giving the
                // caller a chain of messages rather than the exception object.
                throw new Exception("从配置文件中获取相应信息，初始化界面的过程中出现异常->"+ex.Message);
            }
        }
        /// <summary>
        /// 用config文件中的值设置ctrlLocalSetting
        /// </summary>
        private void SetCtrlLocalSetting()
        {
            LogManager.WriteLogFile("用配置文件中的值设置ctrlLocalSetting SetCtrlLocalSetting() ");
            try
            {
                XmlElement localsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                string strCss = localsettingNode.Attributes.GetNamedItem("css").Value.Trim();
                string strRequireauth = localsettingNode.Attributes.GetNamedItem("requireauth").Value.Trim();
                string strUsername = localsettingNode.Attributes.GetNamedItem("username").Value.Trim();
                string strUserpwd = localsettingNode.Attributes.GetNamedItem("userpwd").Value.Trim();
                // All four attributes must exist; the values are trimmed before being handed to
                // the child control.
                ctrlLocalSetting.SetValue(strCss,strRequireauth,strUsername,strUserpwd);
                localsettingNode = null;
            }
            catch(Exception ex)
            {
                throw new Exception("用配置文件中的值设置ctrlLocalSetting的过程中出现异常->"+ex.Message);
            }
        }
        /// <summary>
        /// 用config文件中的值设置ctrlInternetSetting
        /// </summary>
        private void SetCtrlInternetSetting()
        {
            LogManager.WriteLogFile(@"用配置文件中的值设置 SetCtrlInternetSetting()");
            try
            {
                XmlElement internetsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/internetsetting");
                string strMethod,strHost,strPort,strUserName,strUserPwd,strRequireDomain,strDomain,strUss;
                strMethod = internetsettingNode.Attributes.GetNamedItem("method").Value.Trim();
                strHost = internetsettingNode.Attributes.GetNamedItem("host").Value.Trim();
                strPort = internetsettingNode.Attributes.GetNamedItem("port").Value.Trim();
                strUserName = internetsettingNode.Attributes.GetNamedItem("username").Value.Trim();
                strUserPwd = internetsettingNode.Attributes.GetNamedItem("userpwd").Value.Trim();
                strRequireDomain = internetsettingNode.Attributes.GetNamedItem("requiredomain").Value.Trim();
                strDomain = internetsettingNode.Attributes.GetNamedItem("domain").Value.Trim();
                strUss = internetsettingNode.Attributes.GetNamedItem("uss").Value.Trim();
                // The same variable is reused for a different node: usslist lives under
                // othersetting, not under netsetting.
                internetsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/usslist");
                string strUssList = internetsettingNode.Attributes.GetNamedItem("value").Value.Trim();
                ctrlInternetSetting.SetValue(strMethod,strHost,strPort,strUserName,strUserPwd,strRequireDomain,strDomain,strUss,strUssList);
                internetsettingNode = null;
            }
            catch(Exception ex)
            {
                throw new Exception("用配置文件中的值设置ctrlInternetSetting的过程中出现异常->"+ex.Message);
            }
        }

        /// <summary>
        /// 处理internet单选按钮事件
        /// </summary>
        private void radioInternet_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radioInternet.Checked)
                {
                    // While this flag is true, switching to internet mode first requires the
                    // password dialog to return OK.
                    if (bResponeChangeEvent)
                    {
                        frmInputPassword fipwd = new frmInputPassword();
                        if (fipwd.ShowDialog() != DialogResult.OK)
                        {
                            // On cancel the selection goes back to local mode. The local handler
                            // is called to restore ctrlLocalSetting in pnSetting and reposition
                            // pnConnection.
                            radioInternet.Checked = false;
                            radioLocal.Checked = true;
                            this.radioLocal_CheckedChanged(null, null);
                            return;
                        }
                    }
                    if(ctrlInternetSetting == null)
                    {
                        ctrlInternetSetting = new CtrlInternetSetting();
                    }
                    // Clear removes the current child without disposing it. Both setting controls
                    // are kept in fields and reused on later switches.
                    pnSetting.Controls.Clear();
                    pnSetting.Controls.Add(ctrlInternetSetting);
                    // Each switch to internet mode reloads ctrlInternetSetting from the DOM. Edits
                    // made before switching away are replaced with the values last written to the
                    // DOM.
                    SetCtrlInternetSetting();
                    RelocateControls();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Created on first use by the radio handlers; SaveLocalSetting and SaveInternetSetting
        /// read from these instances.
        /// </summary>
        private CtrlLocalSetting ctrlLocalSetting = null;
        private CtrlInternetSetting ctrlInternetSetting = null;
        /// <summary>
        /// 处理local单选按钮事件
        /// </summary>
        private void radioLocal_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckedChanged also fires when the button becomes unchecked, so the guard limits
                // the work to the button being selected.
                if(radioLocal.Checked)
                {
                    if(ctrlLocalSetting == null)
                    {
                        ctrlLocalSetting = new CtrlLocalSetting();
                    }
                    pnSetting.Controls.Clear();
                    pnSetting.Controls.Add(ctrlLocalSetting);
                    RelocateControls();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("运行异常！异常信息："+ex.Message,"自动更新客户端",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        private bool bResponeChangeEvent = true;
        /// <summary>
        /// 保存修改
        /// </summary>
        public bool SaveValue(out string Msg)
        {
            try
            {
                // Only the in-memory DOM is changed here. Any exception in the steps below turns
                // into a false result, with the reason in Msg.
                XmlElement netsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
                if(radioHttp.Checked)
                {
                    netsettingNode.SetAttribute("connectmethod","http");
                }
                else
                {
                    netsettingNode.SetAttribute("connectmethod","ftp");
                }
                // The transport choice (http/ftp) and the source choice (local/internet) are
                // independent groups, so both attributes are written on every save.
                if(radioLocal.Checked)
                {
                    // SaveLocalSetting ends in SetValueToLocalNode, which saves the whole
                    // ConfigDom to ConfigFiles.SpusConfig, so the two attributes set here reach
                    // the file as well.
                    netsettingNode.SetAttribute("loadfrom","local");
                    this.SaveLocalSetting();
                }
                else
                {
                    netsettingNode.SetAttribute("loadfrom","internet");
                    this.SaveInternetSetting();
                }
                Msg = "网络配置保存成功！";
                return true;
            }
            catch(Exception ex)
            {
                Msg = "保存网络设置饿过程中出错->" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 保存internet设置 SaveInternetSetting() 
        /// </summary>
        private void SaveInternetSetting()
        {
            LogManager.WriteLogFile(@"保存internet设置   SaveInternetSetting() ");
            try
            {
                XmlElement internetsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/internetsetting");
                string strMethod = ctrlInternetSetting.GetMethod();

                string strUss = ctrlInternetSetting.GetUss();
                // Only method "2" keeps host, port, credentials and domain. Any other method, for
                // example "1", writes that method with all of these blanked and only uss kept.
                if (strMethod == "2")
                {
                    string strHost = ctrlInternetSetting.GetHost();
                    string strPort = ctrlInternetSetting.GetPort();
                    string strUserName = ctrlInternetSetting.GetUserName();
                    string strUserPwd = ctrlInternetSetting.GetUserPwd();
                    string strRequireDomain = ctrlInternetSetting.GetRequireDomain();
                    // Any case of "Y" counts as requiring a domain, but the value written is
                    // always lower-case "y"; otherwise "n" is stored with an empty domain.
                    if (strRequireDomain.ToUpper() == "Y")
                    {
                        string strDomain = ctrlInternetSetting.GetDomain();
                        this.SetValueToInternetNode(internetsettingNode, "2", strHost, strPort, strUserName, strUserPwd, "y", strDomain,strUss);
                    }
                    else
                    {
                        this.SetValueToInternetNode(internetsettingNode, "2", strHost, strPort, strUserName, strUserPwd, "n", "",strUss);
                    }

                }
                else
                {
                    this.SetValueToInternetNode(internetsettingNode, strMethod, "", "", "", "", "", "",strUss);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("保存internet设置的过程中出现异常->"+ex.Message);
            }
        }
        /// <summary>
        /// 保存internet网络连接设置到internetsetting节点
        /// </summary>
        private void SetValueToInternetNode(XmlElement internetNode,string myMethod,string myHost,string myPort,string myUserName,string myUserPwd,string myRequireDomain,string myDomain,string myUss)
        {
            try
            {
                // SetAttribute creates an attribute that is missing and overwrites one that
                // exists, so the node always ends with all eight attributes.
                internetNode.SetAttribute("method",myMethod);
                internetNode.SetAttribute("host",myHost);
                internetNode.SetAttribute("port",myPort);
                internetNode.SetAttribute("username",myUserName);
                internetNode.SetAttribute("userpwd",myUserPwd);
                internetNode.SetAttribute("requiredomain",myRequireDomain);
                internetNode.SetAttribute("domain",myDomain);
                internetNode.SetAttribute("uss", myUss);
            }
            catch(Exception ex)
            {
                throw new Exception("保存internet网络连接设置到internetsetting节点的过程中出现异常->"+ex.Message);
            }
        }
        /// <summary>
        /// 保存local设置
        /// </summary>
        private void SaveLocalSetting()
        {
            try
            {
                XmlElement localsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                string strCss = ctrlLocalSetting.GetLocalPath();
                string strRequireAuth = ctrlLocalSetting.GetRequireAuth();
                // If authentication is not required, the stored username and password are cleared
                // and requireauth becomes "n"; "Y" in any case stores "y" with the credentials.
                if(strRequireAuth.ToUpper()=="Y")
                {
                    string strUserName = ctrlLocalSetting.GetUserName();
                    string strUserPwd = ctrlLocalSetting.GetUserPwd();
                    this.SetValueToLocalNode(localsettingNode,strCss,"y",strUserName,strUserPwd);
                }
                else
                {
                    this.SetValueToLocalNode(localsettingNode,strCss,"n","","");
                }
            }
            catch(Exception ex)
            {
                throw new Exception("保存本地设置到localsetting节点的过程中出现异常->"+ex.Message);
            }
        }
        /// <summary>
        /// 保存本地设置到localsetting节点
        /// </summary>
        private void SetValueToLocalNode(XmlElement localNode,string myCss,string myRequireAuth,string myUserName,string myUserPwd)
        {
            try
            {
                localNode.SetAttribute("css",myCss);
                localNode.SetAttribute("requireauth",myRequireAuth);
                localNode.SetAttribute("username",myUserName);
                localNode.SetAttribute("userpwd",myUserPwd);
                // Writes the entire shared DOM, not just this node, so every pending change made
                // through GloableVariables.ConfigDom is persisted at this point.
                GloableVariables.ConfigDom.Save(ConfigFiles.SpusConfig);
                LogManager.WriteLogFile("[CtrlNetSetting] - SetValueToLocalNode() - "+
                    "保存补丁服务器地址 : "+myCss);
            }
            catch(Exception ex)
            {
                throw new Exception("保存本地设置到localsetting节点的过程中出现异常->"+ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the in-memory netsetting node differs from the one in the file on
        /// disk. The comparison ignores case, so "http" against "HTTP" counts as unchanged. There
        /// is no try block, so load or lookup errors reach the caller.
        /// </summary>
        public bool HasChanged()
        {
            XmlElement netsettingNode = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
            XmlDocument xmldocTemp = new XmlDocument();
            xmldocTemp.Load(ConfigFiles.SpusConfig);
            XmlElement netsettingNodeNew = (XmlElement)xmldocTemp.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
            if(netsettingNode.OuterXml.ToUpper() == netsettingNodeNew.OuterXml.ToUpper())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #region 重新定位

        /// <summary>
        /// 重定位控件
        /// 设计的时候，是按照local模式下进行设计的，代码里面对internet模式的相应地方做调整
        /// </summary>
        private void RelocateControls()
        {
            // The designer layout is for local mode, where pnConnection sits at y=78. Internet
            // mode pushes it down by 128 to y=206 to make room for the taller internet control.
            // With neither button checked, the location is left as it is.
            if(radioLocal.Checked)
                pnConnection.Location = new Point(0,78);
            else if(radioInternet.Checked)
                pnConnection.Location = new Point(0,78+128);
        }

        #endregion
	}
}
