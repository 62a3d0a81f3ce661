/*
 * Edits the address of the local patch server, plus an optional user name and password, and lets
 * the user test that address. A host fills the fields through SetValue and reads them back through
 * the Get methods, which trim the text and encode the authentication flag as "y" or "n", the same
 * form SetValue accepts. The test button calls SpServerHelper.TestSpServerConnect and, once that
 * call returns, writes the address into the localsetting element of the SpusConfig XML file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UFIDA.SolroVan.CommonLib;
using ServiceDesktop.Controls;
using UFIDA.SolroVan.Controls;

namespace UFIDA.SolroVan.UserControls
{
    public class CtrlLocalSetting : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts hidden; its Checked state is the only thing GetRequireAuth reads.
        /// </summary>
        private System.Windows.Forms.CheckBox checkAuth;
        private SimpleTextBox txtLocalPath;
        private System.Windows.Forms.Label lblLocalPath;
        private SimpleButton btTestConnect;
        private SimpleTextBox txtLocalPwd;
        private System.Windows.Forms.Label lblLocalPwd;
        private SimpleTextBox txtLocalName;
        private System.Windows.Forms.Label lblLocalName;
        /// <summary>
        /// Holds the user name and password boxes and starts hidden.
        /// </summary>
        private System.Windows.Forms.Panel pnSetAuth;
        private System.Windows.Forms.Label labelport;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CtrlLocalSetting()
        {
            // An error while building the designer controls is shown in a warning box instead of
            // propagating, so construction still finishes, but any control not yet created when it
            // failed stays null.
            try
            {
                // 该调用是 Windows.Forms 窗体设计器所必需的。

                InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化LocalSetting组件的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A failure while disposing is reported in a message box rather than thrown to the
            // caller.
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
                MessageBox.Show("关闭LocalSetting组件的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #region 设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkAuth = new System.Windows.Forms.CheckBox();
            this.lblLocalPath = new System.Windows.Forms.Label();
            this.btTestConnect = new ServiceDesktop.Controls.SimpleButton();
            this.pnSetAuth = new System.Windows.Forms.Panel();
            this.lblLocalPwd = new System.Windows.Forms.Label();
            this.lblLocalName = new System.Windows.Forms.Label();
            this.labelport = new System.Windows.Forms.Label();
            this.txtLocalPwd = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.txtLocalName = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.txtLocalPath = new UFIDA.SolroVan.Controls.SimpleTextBox();
            this.pnSetAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkAuth
            // 
            this.checkAuth.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkAuth.ForeColor = System.Drawing.Color.Black;
            this.checkAuth.Location = new System.Drawing.Point(19, 80);
            this.checkAuth.Name = "checkAuth";
            this.checkAuth.Size = new System.Drawing.Size(142, 24);
            this.checkAuth.TabIndex = 29;
            this.checkAuth.Text = "需要连接验证信息";
            this.checkAuth.Visible = false;
            this.checkAuth.CheckedChanged += new System.EventHandler(this.checkAuth_CheckedChanged);
            // 
            // lblLocalPath
            // 
            this.lblLocalPath.AutoSize = true;
            this.lblLocalPath.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLocalPath.ForeColor = System.Drawing.Color.Black;
            this.lblLocalPath.Location = new System.Drawing.Point(8, 7);
            this.lblLocalPath.Name = "lblLocalPath";
            this.lblLocalPath.Size = new System.Drawing.Size(140, 17);
            this.lblLocalPath.TabIndex = 27;
            this.lblLocalPath.Text = "本公司补丁服务器地址：";
            // 
            // btTestConnect
            // 
            this.btTestConnect.BackColor = System.Drawing.Color.Transparent;
            this.btTestConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btTestConnect.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btTestConnect.ForeColor = System.Drawing.Color.Black;
            this.btTestConnect.Location = new System.Drawing.Point(440, 3);
            this.btTestConnect.Name = "btTestConnect";
            this.btTestConnect.Size = new System.Drawing.Size(88, 25);
            this.btTestConnect.TabIndex = 56;
            this.btTestConnect.Texts = "测试连接";
            this.btTestConnect.Click += new System.EventHandler(this.btTestConnect_Click);
            // 
            // pnSetAuth
            // 
            this.pnSetAuth.Controls.Add(this.txtLocalPwd);
            this.pnSetAuth.Controls.Add(this.lblLocalPwd);
            this.pnSetAuth.Controls.Add(this.txtLocalName);
            this.pnSetAuth.Controls.Add(this.lblLocalName);
            this.pnSetAuth.Location = new System.Drawing.Point(19, 112);
            this.pnSetAuth.Name = "pnSetAuth";
            this.pnSetAuth.Size = new System.Drawing.Size(509, 40);
            this.pnSetAuth.TabIndex = 57;
            this.pnSetAuth.Visible = false;
            // 
            // lblLocalPwd
            // 
            this.lblLocalPwd.ForeColor = System.Drawing.Color.Black;
            this.lblLocalPwd.Location = new System.Drawing.Point(248, 16);
            this.lblLocalPwd.Name = "lblLocalPwd";
            this.lblLocalPwd.Size = new System.Drawing.Size(48, 16);
            this.lblLocalPwd.TabIndex = 36;
            this.lblLocalPwd.Text = "口令：";
            // 
            // lblLocalName
            // 
            this.lblLocalName.ForeColor = System.Drawing.Color.Black;
            this.lblLocalName.Location = new System.Drawing.Point(6, 16);
            this.lblLocalName.Name = "lblLocalName";
            this.lblLocalName.Size = new System.Drawing.Size(56, 16);
            this.lblLocalName.TabIndex = 34;
            this.lblLocalName.Text = "用户名：";
            // 
            // labelport
            // 
            this.labelport.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelport.ForeColor = System.Drawing.Color.Black;
            this.labelport.Location = new System.Drawing.Point(341, 7);
            this.labelport.Name = "labelport";
            this.labelport.Size = new System.Drawing.Size(85, 16);
            this.labelport.TabIndex = 58;
            this.labelport.Text = "(请指明端口)";
            // 
            // txtLocalPwd
            // 
            this.txtLocalPwd.BorderColor = System.Drawing.Color.FromArgb(174, 174, 174);
            this.txtLocalPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocalPwd.HotColor = System.Drawing.Color.FromArgb(60, 127, 177);
            this.txtLocalPwd.Location = new System.Drawing.Point(302, 8);
            this.txtLocalPwd.Name = "txtLocalPwd";
            this.txtLocalPwd.PasswordChar = '*';
            this.txtLocalPwd.Size = new System.Drawing.Size(181, 21);
            this.txtLocalPwd.TabIndex = 37;
            // 
            // txtLocalName
            // 
            this.txtLocalName.BorderColor = System.Drawing.Color.FromArgb(174, 174, 174);
            this.txtLocalName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocalName.ForeColor = System.Drawing.Color.Black;
            this.txtLocalName.HotColor = System.Drawing.Color.FromArgb(60, 127, 177);
            this.txtLocalName.Location = new System.Drawing.Point(64, 8);
            this.txtLocalName.Name = "txtLocalName";
            this.txtLocalName.Size = new System.Drawing.Size(168, 21);
            this.txtLocalName.TabIndex = 35;
            // 
            // txtLocalPath
            // 
            this.txtLocalPath.BackColor = System.Drawing.Color.White;
            this.txtLocalPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocalPath.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLocalPath.ForeColor = System.Drawing.Color.Black;
            this.txtLocalPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtLocalPath.Location = new System.Drawing.Point(151, 5);
            this.txtLocalPath.Name = "txtLocalPath";
            this.txtLocalPath.Size = new System.Drawing.Size(184, 23);
            this.txtLocalPath.TabIndex = 28;
            // 
            // CtrlLocalSetting
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelport);
            this.Controls.Add(this.pnSetAuth);
            this.Controls.Add(this.btTestConnect);
            this.Controls.Add(this.checkAuth);
            this.Controls.Add(this.txtLocalPath);
            this.Controls.Add(this.lblLocalPath);
            this.Name = "CtrlLocalSetting";
            this.Size = new System.Drawing.Size(535, 162);
            this.pnSetAuth.ResumeLayout(false);
            this.pnSetAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void checkAuth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkAuth.Checked) // 需要身份验证
                {
                    pnSetAuth.Visible = false;
                    txtLocalName.Focus();
                }
                else //不需要身份验证
                {
                    pnSetAuth.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// requireAuth is trimmed and lower-cased, so "Y" or " y " turn authentication on and any
        /// other text turns it off. When it is off, the name and password boxes keep whatever they
        /// already held. A null requireAuth fails on Trim and, like any error here, is rethrown as
        /// a new Exception that carries only the original message.
        /// </summary>
        public void SetValue(string cssName, string requireAuth, string userName, string userPwd)
        {
            try
            {
                txtLocalPath.Text = cssName;

                if (requireAuth.Trim().ToLower() == "y")
                {
                    //需要身份验证
                    checkAuth.Checked = true;

                    txtLocalName.Text = userName;
                    txtLocalPwd.Text = userPwd;
                }
                else
                {
                    //不需要身份验证
                    checkAuth.Checked = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("为用户控件赋值的过程中出现异常->" + ex.Message);
            }
        }
        public string GetLocalPath()
        {
            try
            {
                return txtLocalPath.Text.Trim();
            }
            catch (Exception ex)
            {
                throw new Exception("取得本地补丁服务器地址的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// Returns one of the two codes SetValue tests for, so a value read here can be passed back
        /// to SetValue unchanged.
        /// </summary>
        public string GetRequireAuth()
        {
            try
            {
                if (checkAuth.Checked)
                    return "y";
                else
                    return "n";
            }
            catch (Exception ex)
            {
                throw new Exception("判断是否需要用户验证的过程中出现异常->" + ex.Message);
            }
        }
        public string GetUserName()
        {
            try
            {
                return txtLocalName.Text.Trim();
            }
            catch (Exception ex)
            {
                throw new Exception("取得验证用户名的过程中出现异常->" + ex.Message);
            }
        }
        /// <summary>
        /// The password is trimmed like the other fields, so leading or trailing spaces in it are
        /// dropped.
        /// </summary>
        public string GetUserPwd()
        {
            try
            {
                return txtLocalPwd.Text.Trim();
            }
            catch (Exception ex)
            {
                throw new Exception("取得验证用户密码的过程中出现异常->" + ex.Message);
            }
        }

        private void btTestConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or all-space address stops here. The return still runs the finally
                // block, which resets the cursor and re-enables the button.
                if ((txtLocalPath.Text == null) || (txtLocalPath.Text.Trim() == string.Empty))
                {
                    MessageBox.Show("请输入补丁服务器的地址！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                LogManager.WriteLogFile("判断是否连接到Web服务  btTestConnect_Click(object sender, System.EventArgs e)");
                Cursor = Cursors.WaitCursor;
                btTestConnect.Enabled = false;

                string cssName = txtLocalPath.Text.Trim();

                // A failed test throws, so the success message and the save below are reached only
                // when this call returns normally.
                bool tag = SpServerHelper.TestSpServerConnect(cssName);
                MessageBox.Show("连接成功！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);

                //如果连接成功，那么保存补丁服务器地址
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(ConfigFiles.SpusConfig);
                // The XPath is absolute, so the element must sit at
                // configuration/csc/netsetting/localsetting. If it is absent the result is null,
                // SetAttribute throws, and the error lands in the general catch.
                XmlElement xmlEl = (XmlElement)doc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                xmlEl.SetAttribute("css", cssName);
                // Saving rewrites the whole file from the loaded document, so every other setting
                // in it is written back as it was read.
                doc.Save(ConfigFiles.SpusConfig);
                LogManager.WriteLogFile("[CtrlLocalSetting] - btTestConnect_Click() - 保存补丁服务器地址 : " + cssName);
            }
            catch (System.Net.WebException webex)
            {
                // Web errors from the test go to the shared handler. Every other error shows a
                // plain failure box with its message.
                SpServerExceptionHandler.ShowInfo(webex, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("连接失败！" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on success, on failure and on the early return alike, so the button is
                // never left disabled.
                Cursor = Cursors.Hand;
                btTestConnect.Enabled = true;
            }
        }
    }
}
