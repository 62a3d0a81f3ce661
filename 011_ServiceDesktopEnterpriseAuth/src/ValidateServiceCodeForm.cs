/*
 * A modal dialog asks for a numeric service code and checks it with a remote web service, together
 * with the USB key given to the constructor. The OK handler trims and validates the input, then
 * calls ValidateServiceCode. That method builds a parameter dictionary, sends the generated
 * request XML and treats an empty errorMessage node as success. On success the code is saved to
 * the application config file and exposed through AvailableServiceCode before the form closes. Any
 * exception or error message gives false and a log entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ServiceDesktop.Log;
using System.IO;
using ServiceDesktop.Utils;
using System.Xml;
using System.Net;
using ServiceDesktop.Controls;

namespace ServiceDesktop.EnterpriseAuth
{
    public class ValidateServiceCodeForm : FormBaseEx
    {
        private string _usbKey;
        private Label label1;
        private Panel panel1;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private BasicTextBox txtServiceCode;
        /// <summary>
        /// Stays null unless OK passes every check, so a caller can tell a confirmed code from a
        /// cancelled or closed dialog.
        /// </summary>
        public string AvailableServiceCode { get; private set; }
        private System.ComponentModel.IContainer components = null;
        public ValidateServiceCodeForm(string usbKey)
        {
            _usbKey = usbKey;
            InitializeComponent();
            ShowShadow = false;
        }

        public new DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// Returns Abort without showing anything when an open form has the same type. Because this
        /// hides rather than overrides ShowDialog, calling it through a plain Form reference skips
        /// that check.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            foreach (Form item in Application.OpenForms)
            {
                if (item.GetType() == this.GetType()) return DialogResult.Abort;
            }
            if (owner != null) return base.ShowDialog(owner); else return base.ShowDialog();
        }
        public bool ValidateServiceCode(string serviceCode)
        {
            try
            {

                DrasaNix.DrasaNixService proxy = new DrasaNix.DrasaNixService();
                proxy.Url = UrlConfig.drasaNixServiceURL;
                proxy.Proxy = WebRequest.DefaultWebProxy;

                Dictionary<string, string> dict = GetParasData(serviceCode);
                string xml = DrasaNix.Utility.GenerateRequest(DrasaNix.ActionType.GetServiceContractValidityPeriod, dict, null);

                DrasaNix.Utility utility = new DrasaNix.Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
                string resultXml = utility.SendXml(xml);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(resultXml);

                // If the response has no errorMessage node, node is null and reading InnerText
                // throws; the catch below then returns false.
                XmlNode node = doc.SelectSingleNode("message/header/errorMessage");
                if (string.IsNullOrEmpty(node.InnerText)) return true;
                Logger.ErrorFormat("狗ID:" + _usbKey);
                Logger.ErrorFormat("获取服务有效期返回错误信息：ServiceCode <{0}>，errorMessage <{1}>", serviceCode, node.InnerText);
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error("获取服务有效期发生异常", ex);
                return false;
            }
        }
        /// <summary>
        /// The service code is sent under two keys, and the USB key goes only in RSA-encrypted
        /// form, as the password.
        /// </summary>
        private Dictionary<string, string> GetParasData(string serviceCode)
        {
            return new Dictionary<string, string>()
            {
                {"serviceIdentifier", serviceCode},
                {"serviceIdentifierPassword",RSAHelper.RSAEncrypt(_usbKey)},
                {"externalSystemsCode",  "916"},
                {"externalSystemsName", "ISD"},
                {"serviceProductSort","056003"},
                {"serviceIdentifierCode",serviceCode}
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtServiceCode.Text.Trim()))
            {
                MessageBoxEx.Show("服务识别码不能为空！", "提示信息");
                return;
            }
            // In .NET, \d also matches non-ASCII Unicode digits, so this accepts more than 0–9.
            Match m = Regex.Match(txtServiceCode.Text.Trim(), @"^\d+$");
            if (!m.Success)
            {
                MessageBoxEx.Show("服务识别码只能输入数字！", "提示信息");
                return;
            }
            if (!ValidateServiceCode(txtServiceCode.Text.Trim()))
            {
                MessageBoxEx.Show("服务识别码验证失败！", "提示信息");
                return;
            }
            // The code is written to the config file before the property is set, so a failed write
            // throws before AvailableServiceCode is assigned.
            DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "BrariDor.exe.config"), "TempServiceCode", txtServiceCode.Text.Trim());
            AvailableServiceCode = txtServiceCode.Text.Trim();
            // DialogResult is never set here, so the value ShowDialog returns does not mark
            // success; AvailableServiceCode does.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control is a child of panel1, which starts 30 pixels down, below the base form's
        /// own title area.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.txtServiceCode = new BasicTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.Location = new Point(28, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 17);
            this.label1.TabIndex = 24;
            this.label1.Text = "U8产品的服务识别码：";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.txtServiceCode);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(371, 119);
            this.panel1.TabIndex = 28;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnOK.Location = new Point(202, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 73;
            this.btnOK.Texts = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.btnCancel.Location = new Point(286, 87);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 74;
            this.btnCancel.Texts = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtServiceCode
            // 
            this.txtServiceCode.BackColor = Color.White;
            this.txtServiceCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.txtServiceCode.IsPass = false;
            this.txtServiceCode.Location = new Point(162, 35);
            this.txtServiceCode.Margin = new Padding(3, 4, 3, 4);
            this.txtServiceCode.Name = "txtServiceCode";
            this.txtServiceCode.ReadOn = false;
            this.txtServiceCode.Size = new Size(178, 24);
            this.txtServiceCode.TabIndex = 75;
            this.txtServiceCode.Texts = "";
            // 
            // ValidateServiceCodeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(373, 150);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateServiceCodeForm";
            this.Text = "验证服务识别码";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
