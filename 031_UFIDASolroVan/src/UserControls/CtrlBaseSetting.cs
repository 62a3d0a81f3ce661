/*
 * A settings panel for two download options: the local folder where patches are stored and the
 * number of download threads. Both values live in the shared in-memory configuration document
 * GloableVariables.ConfigDom, under /configuration/csc/othersetting. On Load the panel copies the
 * localpath and threadnum attribute values into its text box and numeric box. Edits stay in the
 * controls until a caller invokes SaveValue, which writes them back into those same in-memory
 * nodes. HasChanged then compares that in-memory node with the one read fresh from the
 * ConfigFiles.SpusConfig file. Every path entry, whether typed or picked in the folder dialog,
 * goes through ReSetLocalPath, which rejects the local patch server's storage folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;                        //数据库操作用
using System.Xml;
using System.Windows.Forms;
using System.Collections;                   //应用动态数组ArrayList
using System.Text.RegularExpressions;     //应用正则表达式
using System.Diagnostics;           //进程操作用
using System.Threading;             //多线程操作用
using System.Security.Principal;    //应用安全操作用
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.InfoCollectorLib;
using UFIDA.SolroVan.Controls;
using ServiceDesktop.Utils.XmlHelper;
using ServiceDesktop.Controls;
namespace UFIDA.SolroVan.UserControls
{
    public class CtrlBaseSetting : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblLocalPath;
        private SimpleTextBox txtLocalPath;
        private SimpleButton btFindDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog findFolder;
        private System.Windows.Forms.Label lblShowLocal;
        private System.Windows.Forms.Label lblShowThread;
        private SimpleButton btDefault;
        private System.Windows.Forms.NumericUpDown txtThreadNumber;
        private System.Windows.Forms.Label lblWebUpdate;
        private CtrlByDay ctrlDayWebUpdate;
        private SectionTitle sectionTitle1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CtrlBaseSetting()
        {
            try
            {
                // 该调用是设计器所必需的。
                InitializeComponent();
                // A typed path is checked when the box loses focus, with the same storage-folder
                // check that a path chosen in the dialog gets.
                this.txtLocalPath.LostFocus += new System.EventHandler(txtLocalPath_LostFocus);
            }
            catch (Exception ex)
            {
                // Construction errors are shown in a message box instead of being thrown, so the
                // panel is still created even if wiring it up partly fails.
                MessageBox.Show("初始化其它设置窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void txtLocalPath_LostFocus(object sender, EventArgs e)
        {
            ReSetLocalPath(this.txtLocalPath.Text);
        }

        /// <summary>
        /// 如果设置的下载路径和本地补丁服务端的补丁库一致，则恢复为配置中保存的下载路径
        /// </summary>
        /// <param name="localPath"></param>
        private void ReSetLocalPath(string localPath)
        {
            try
            {
                // If no storage path is configured (null or empty), or the two folders differ, the
                // entered path is accepted as is.
                string StoragePath = LocalCssInfo.GetSpStoragePath();
                if (string.IsNullOrEmpty(StoragePath) ||
                    !FileSystemHelper.DirectoryEquals(localPath, StoragePath))
                {
                    this.txtLocalPath.Text = localPath;
                }
                else
                {
                    MessageBox.Show("下载路径与本地补丁服务端的补丁存储路径不能指向同一文件夹，请重新指定！", "补丁更新", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    //从默认的配置文件中读取以前保存的值，然后写到此框中
                    System.Xml.XmlElement SetDir = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath");
                    string strLocalPath = (SetDir.Attributes).GetNamedItem("value").Value.Trim();
                    this.txtLocalPath.Text = strLocalPath;
                }
            }
            catch
            {
                // Any failure, such as a missing localpath node, makes the code accept the entered
                // path without the storage-folder check.
                this.txtLocalPath.Text = localPath;
            }
           
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // The base disposal runs inside the try, so its exceptions are also reported in a
                // message box rather than thrown.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                MessageBox.Show("关闭其它设置窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLocalPath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.findFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.lblShowLocal = new System.Windows.Forms.Label();
            this.lblShowThread = new System.Windows.Forms.Label();
            this.txtThreadNumber = new System.Windows.Forms.NumericUpDown();
            this.lblWebUpdate = new System.Windows.Forms.Label();
            this.btDefault = new ServiceDesktop.Controls.SimpleButton();
            this.btFindDialog = new ServiceDesktop.Controls.SimpleButton();
            this.sectionTitle1 = new UFIDA.SolroVan.Controls.SectionTitle();
            this.ctrlDayWebUpdate = new UFIDA.SolroVan.UserControls.CtrlByDay();
            this.txtLocalPath = new UFIDA.SolroVan.Controls.SimpleTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreadNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLocalPath
            // 
            this.lblLocalPath.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLocalPath.Location = new System.Drawing.Point(17, 48);
            this.lblLocalPath.Name = "lblLocalPath";
            this.lblLocalPath.Size = new System.Drawing.Size(120, 18);
            this.lblLocalPath.TabIndex = 41;
            this.lblLocalPath.Text = "补丁本地存放位置：";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(17, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 17);
            this.label1.TabIndex = 45;
            this.label1.Text = "下载时打开线程数：";
            // 
            // lblShowLocal
            // 
            this.lblShowLocal.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblShowLocal.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblShowLocal.Location = new System.Drawing.Point(38, 69);
            this.lblShowLocal.Name = "lblShowLocal";
            this.lblShowLocal.Size = new System.Drawing.Size(424, 24);
            this.lblShowLocal.TabIndex = 47;
            this.lblShowLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShowThread
            // 
            this.lblShowThread.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblShowThread.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblShowThread.Location = new System.Drawing.Point(38, 123);
            this.lblShowThread.Name = "lblShowThread";
            this.lblShowThread.Size = new System.Drawing.Size(424, 24);
            this.lblShowThread.TabIndex = 48;
            this.lblShowThread.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtThreadNumber
            // 
            this.txtThreadNumber.Location = new System.Drawing.Point(135, 99);
            this.txtThreadNumber.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.txtThreadNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtThreadNumber.Name = "txtThreadNumber";
            this.txtThreadNumber.Size = new System.Drawing.Size(48, 21);
            this.txtThreadNumber.TabIndex = 50;
            this.txtThreadNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtThreadNumber.TextChanged += new System.EventHandler(txtThreadNumber_TextChanged);
            // 
            // lblWebUpdate
            // 
            this.lblWebUpdate.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWebUpdate.Location = new System.Drawing.Point(46, 386);
            this.lblWebUpdate.Name = "lblWebUpdate";
            this.lblWebUpdate.Size = new System.Drawing.Size(124, 19);
            this.lblWebUpdate.TabIndex = 51;
            this.lblWebUpdate.Text = "工具升级检测时刻：";
            this.lblWebUpdate.Visible = false;
            // 
            // btDefault
            // 
            this.btDefault.BackColor = System.Drawing.Color.Transparent;
            this.btDefault.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btDefault.Location = new System.Drawing.Point(19, 155);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(72, 24);
            this.btDefault.TabIndex = 49;
            this.btDefault.Texts = "恢复默认";
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // btFindDialog
            // 
            this.btFindDialog.BackColor = System.Drawing.Color.Transparent;
            this.btFindDialog.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btFindDialog.Location = new System.Drawing.Point(623, 45);
            this.btFindDialog.Name = "btFindDialog";
            this.btFindDialog.Size = new System.Drawing.Size(60, 21);
            this.btFindDialog.TabIndex = 44;
            this.btFindDialog.Texts = "修改";
            this.btFindDialog.Click += new System.EventHandler(this.btFindDialog_Click);
            // 
            // sectionTitle1
            // 
            this.sectionTitle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sectionTitle1.Location = new System.Drawing.Point(0, 0);
            this.sectionTitle1.Name = "sectionTitle1";
            this.sectionTitle1.Size = new System.Drawing.Size(708, 26);
            this.sectionTitle1.TabIndex = 53;
            this.sectionTitle1.Texts = "下载设置";
            // 
            // ctrlDayWebUpdate
            // 
            this.ctrlDayWebUpdate.Location = new System.Drawing.Point(172, 378);
            this.ctrlDayWebUpdate.Name = "ctrlDayWebUpdate";
            this.ctrlDayWebUpdate.Size = new System.Drawing.Size(200, 30);
            this.ctrlDayWebUpdate.TabIndex = 52;
            this.ctrlDayWebUpdate.Visible = false;
            // 
            // txtLocalPath
            // 
            this.txtLocalPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocalPath.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLocalPath.Location = new System.Drawing.Point(135, 45);
            this.txtLocalPath.Name = "txtLocalPath";
            this.txtLocalPath.Size = new System.Drawing.Size(471, 23);
            this.txtLocalPath.TabIndex = 42;
            // 
            // CtrlBaseSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sectionTitle1);
            this.Controls.Add(this.lblWebUpdate);
            this.Controls.Add(this.ctrlDayWebUpdate);
            this.Controls.Add(this.txtThreadNumber);
            this.Controls.Add(this.btDefault);
            this.Controls.Add(this.lblShowThread);
            this.Controls.Add(this.lblShowLocal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btFindDialog);
            this.Controls.Add(this.txtLocalPath);
            this.Controls.Add(this.lblLocalPath);
            this.Name = "CtrlBaseSetting";
            this.Size = new System.Drawing.Size(708, 475);
            this.Load += new System.EventHandler(this.CtrlBaseSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtThreadNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// 保存设置值
        /// </summary>
        public bool SaveValue(out string Msg)
        {
            try
            {
                // Both lookups use absolute XPaths; if either node is missing, the cast gives
                // null, SetAttribute throws, and the catch returns false with the error message.
                System.Xml.XmlElement SetDir = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath");
                System.Xml.XmlElement SetThr = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/threadnum");
                SetDir.SetAttribute("value", this.txtLocalPath.Text.Trim());
                // Only the in-memory document changes here; the decimal Value is written as text,
                // so 5 becomes "5".
                SetThr.SetAttribute("value", this.txtThreadNumber.Value.ToString().Trim());
                Msg = "保存成功!";
                return true;
            }
            catch (Exception ex)
            {
                Msg = "其他配置保存失败：" + ex.Message;
                return false;
            }
        }

        public void SaveWebUpdateTime()
        {
        }
        /// <summary>
        /// 加载配置信息
        /// </summary>
        private void CtrlBaseSetting_Load(object sender, System.EventArgs e)
        {
            try
            {
                //读取下载线程数
                System.Xml.XmlElement SetThr = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/threadnum");

                // SystemDirectory such as C:\Windows\system32 split on backslashes gives "C:" as
                // its first element, so the default folder shown is C:\downloads.
                string[] ComputeDir = System.Environment.SystemDirectory.Split('\\');
                string strShowLocalPath = ComputeDir[0] + @"\downloads";
                string strThreadNum = SetThr.Attributes.GetNamedItem("value").Value.Trim();
                SetThr = null;

                //将获取的值赋值给控件
                this.txtLocalPath.Text = ((XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath")).GetAttribute("value");
                // A stored value that is not an integer throws FormatException. An integer outside
                // 1 to 30 makes the NumericUpDown setter throw. Either way the catch below reports
                // it and the remaining labels stay empty.
                this.txtThreadNumber.Value = Convert.ToInt32(strThreadNum);
                //显示默认的下载路径和最大线程数
                this.lblShowLocal.Text = "(默认存储在：" + ComputeDir[0] + @"\downloads" + " 文件夹中)";
                // The stated default of 1 matches the value btDefault_Click restores and the
                // control's Minimum.
                this.lblShowThread.Text = "(默认的下载线程数:1 )";
            }
            catch (Exception exp)
            {
                MessageBox.Show("加载配置信息失败！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 从SpusTask.xml中读取工具自动升级时刻
        /// </summary>
        /// <returns></returns>
        private void GetWebUpdateTime(out string strHour, out string strMin)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                string strUpdateClient = "UFIDA.SolroVan.InfoCollectorLib.SetDefaultSub|ExecUpdateClient|";
                // The trigger comes from the task whose parameters attribute equals
                // strUpdateClient exactly; any other spelling of that attribute leaves Trigger
                // null.
                doc.Load(ConfigFiles.SpusTask);
                string strXpath = "/spustasklist/csc/task[@parameters='" + strUpdateClient + "']/trigger";
                XmlElement Trigger = (XmlElement)doc.DocumentElement.SelectSingleNode(strXpath);
                strHour = Trigger.Attributes.GetNamedItem("starthour").Value;
                strMin = Trigger.Attributes.GetNamedItem("startminute").Value;

            }
            catch (Exception e)
            {
                // Failures are rethrown as a plain Exception carrying only the original message
                // text; the original exception is not attached as InnerException.
                throw new Exception("从SpusTask.xml中获取工具自动升级时刻的过程中出现异常--〉" + e.Message);
            }
        }

        /// <summary>
        /// 选择下载到的本地目录
        /// </summary>
        private void btFindDialog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog opens at the current path, and only an OK result reaches
                // ReSetLocalPath for the clash check.
                findFolder.SelectedPath = this.txtLocalPath.Text;
                if (findFolder.ShowDialog() == DialogResult.OK)
                {
                    this.ReSetLocalPath(findFolder.SelectedPath);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 恢复默认设置
        /// </summary>
        private void btDefault_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The default path is derived from the system drive just as in the Load handler;
                // assigning Text directly here does not go through ReSetLocalPath.
                string[] ComputeDir = System.Environment.SystemDirectory.Split('\\');
                this.txtLocalPath.Text = ComputeDir[0] + @"\downloads";
                this.txtThreadNumber.Value = 1;
            }
            catch (Exception exp)
            {
                MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 下载线程数输入
        /// </summary>
        private void txtThreadNumber_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // An empty or non-numeric entry, as judged by GloableVariables.IsNumber, resets
                // the value to Minimum (1). The digits are then selected so the next keystroke
                // replaces them.
                if (!GloableVariables.IsNumber(this.txtThreadNumber.Text.Trim()) ||
                    this.txtThreadNumber.Text.Trim().Length == 0)
                {
                    this.txtThreadNumber.Focus();
                    this.txtThreadNumber.Value = this.txtThreadNumber.Minimum;
                    this.txtThreadNumber.Select(0, this.txtThreadNumber.Value.ToString().Length);
                }
                if (Convert.ToInt32(this.txtThreadNumber.Value) > this.txtThreadNumber.Maximum ||
                    Convert.ToInt32(this.txtThreadNumber.Value) < this.txtThreadNumber.Minimum)
                {
                    this.txtThreadNumber.Focus();
                    this.txtThreadNumber.Select(0, this.txtThreadNumber.Value.ToString().Length);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("运行异常！异常信息：" + exp.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// 判断配置是否发生变化
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            try
            {
                // ConfigDom holds the edited settings and newDoc is the file on disk; a missing
                // node on either side throws and is wrapped below.
                System.Xml.XmlElement docEleGCS = (XmlElement)GloableVariables.ConfigDom.DocumentElement.SelectSingleNode("/configuration/csc/othersetting");
                System.Xml.XmlDocument newDoc = new XmlDocument();
                newDoc.Load(ConfigFiles.SpusConfig);
                System.Xml.XmlElement docEleSpusConfig = (XmlElement)newDoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting");
                // The match ignores letter case, so D:\Downloads and d:\downloads count as
                // unchanged. Any other textual difference, such as attribute order, counts as a
                // change.
                if (docEleGCS.OuterXml.ToUpper() == docEleSpusConfig.OuterXml.ToUpper())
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
                // The caller receives the failure as a new exception with this prefix instead of a
                // boolean result.
                throw new Exception("判断其它设置中配置是否发生变化的过程中发生了异常--〉" + ex.Message);
            }
        }
    }
}
