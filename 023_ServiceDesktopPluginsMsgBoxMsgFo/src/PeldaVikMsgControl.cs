/*
 * Shows the message list: on Load it asks MsgScanner for an XML response, builds one
 * MelvoTorMsgList row per message and adds them to a scrolling flow panel. The flow panel fills
 * the control and sits in front of a small panel that says there are no records. Hiding the flow
 * panel, on an empty list or on any exception while binding, uncovers that notice. Rows are added
 * in document order, and only the last one is flagged as finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ServiceDesktop.Plugins.MsgBox.MsgForm.PeldaVikMsg
{
    public partial class PeldaVikMsgControl : UserControl
    {
        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTips = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTips.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoScroll = true;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(718, 532);
            this.panelContent.TabIndex = 0;
            // 
            // panelTips
            // 
            this.panelTips.Controls.Add(this.label1);
            this.panelTips.Controls.Add(this.pictureBox1);
            this.panelTips.Location = new System.Drawing.Point(270, 217);
            this.panelTips.Name = "panelTips";
            this.panelTips.Size = new System.Drawing.Size(152, 49);
            this.panelTips.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ServiceDesktop.Plugins.MsgBox.Properties.Resources.icon_info_32;
            this.pictureBox1.Location = new System.Drawing.Point(6, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(81)))), ((int)(((byte)(81)))));
            this.label1.Location = new System.Drawing.Point(44, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "没有消息记录！";
            // 
            // PeldaVikMsgControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelTips);
            this.Name = "PeldaVikMsgControl";
            this.Size = new System.Drawing.Size(718, 532);
            this.Load += new System.EventHandler(this.PeldaVikMsgControl_Load);
            this.panelTips.ResumeLayout(false);
            this.panelTips.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.FlowLayoutPanel panelContent;
        private System.Windows.Forms.Panel panelTips;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;

        #endregion
        #region 成员变量
        private System.ComponentModel.IContainer components = null;
        #endregion
        public PeldaVikMsgControl()
        {
            InitializeComponent();
        }

        private void BindPeldaVikMsgList()
        {
            try
            {
                string ms = MsgScanner.GetPeldaVikMsgList();
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps the parser from fetching external DTDs or entities while
                // it loads the response.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(ms);
                XmlNode headNode = xmlDoc.SelectSingleNode("BMessageQueryResponseData/Head/Sucess");
                // Boolean.Parse accepts "true" or "false" in any case; a missing Sucess node or
                // any other text throws and lands in the catch below.
                if (Boolean.Parse(headNode.InnerText))
                {
                    int index = 1;
                    XmlNodeList MsggNodeList = xmlDoc.SelectNodes("BMessageQueryResponseData/Body/BroadcastMessages/BMessageQuery");
                    if (MsggNodeList.Count == 0) panelContent.Visible = false;
                    foreach (XmlNode msgNode in MsggNodeList)
                    {
                        // The first child of each BMessageQuery element holds the field elements.
                        // A missing field throws, so one malformed entry stops binding and hides
                        // the whole panel, including rows already added.
                        XmlNode onemsgNode = msgNode.FirstChild;
                        MelvoTorMsgList onemsg = new MelvoTorMsgList();
                        onemsg.MsgID = onemsgNode.SelectSingleNode("MessageId").InnerText;
                        onemsg.MsgState = onemsgNode.SelectSingleNode("State").InnerText;
                        string picStr = onemsgNode.SelectSingleNode("ThurmbnailImage").InnerText;
                        // An empty ThurmbnailImage leaves MsgPic null, so the row shows its
                        // default picture.
                        if (!string.IsNullOrEmpty(picStr))
                        {
                            byte[] msgpic = new byte[picStr.Length];
                            msgpic = Convert.FromBase64String(picStr);
                            onemsg.MsgPic = msgpic;
                        }
                        else
                        {
                            onemsg.MsgPic = null;
                        }
                        onemsg.MsgTitle = onemsgNode.SelectSingleNode("Title").InnerText;
                        // PublishTime is parsed with the current culture and reformatted as
                        // year-month-day, dropping the time.
                        onemsg.MsgDate = Convert.ToDateTime(onemsgNode.SelectSingleNode("PublishTime").InnerText).ToString("yyyy-MM-dd");
                        onemsg.MsgNote = onemsgNode.SelectSingleNode("Description").InnerText;
                        // index counts from 1, so with three messages only the third row gets
                        // IsFinished = true and omits its separator.
                        if (index == MsggNodeList.Count) onemsg.IsFinished = true;
                        else
                            onemsg.IsFinished = false;
                        // All properties are set before the row is added, since the row reads them
                        // only in its Load handler.
                        panelContent.Controls.Add(onemsg);
                        index++;
                    }
                }
                else
                {
                    headNode = xmlDoc.SelectSingleNode("BMessageQueryResponseData/Head/Message");
                    ISDLogger.Error("查询数据失败", headNode.InnerText);
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Error("查询数据失败", ex.Message);
                panelContent.Visible = false;
            }

        }

        private void PeldaVikMsgControl_Load(object sender, EventArgs e)
        {
            BindPeldaVikMsgList();
        }

    }
}
