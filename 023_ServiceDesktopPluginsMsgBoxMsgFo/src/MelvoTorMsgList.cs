/*
 * Renders one message row with a thumbnail, title, date and note, plus a dashed separator, and
 * draws the text in bold until the row is clicked. Callers set the properties first; the Load
 * handler copies them into the child controls once, so values set after loading are not shown.
 * Clicking the thumbnail or the title reports the message ID to MsgScanner if the state differs
 * from "001003", sets the state to that value and switches the labels to regular weight. It then
 * opens a detail URL built from an encrypted form of the ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ServiceDesktop.Utils;

namespace ServiceDesktop.Plugins.MsgBox.MsgForm.PeldaVikMsg
{
    public partial class MelvoTorMsgList : UserControl
    {
        #region 成员变量
        /// <summary>
        /// Encoded image bytes for the thumbnail; null makes InitControlData use the bundled
        /// default picture instead of decoding.
        /// </summary>
        private byte[] msgpic;
        private string msgtitle;
        private string msgnote;
        private string msgdate;
        private string msgid;
        private string msgState;
        /// <summary>
        /// When true, the dashed separator under the row is hidden, so the last row in a list ends
        /// without a line.
        /// </summary>
        private bool isFinished;
        #endregion

        #region 属性

        public byte[] MsgPic
        {
            set { msgpic = value; }
            get { return msgpic; }
        }

        public string MsgTitle
        {
            set { msgtitle = value; }
            get { return msgtitle; }
        }

        public string MsgNote
        {
            set { msgnote = value; }
            get { return msgnote; }
        }

        public string MsgDate
        {
            set { msgdate = value; }
            get { return msgdate; }
        }

        public string MsgID
        {
            set { msgid = value; }
            get { return msgid; }
        }

        public string MsgState
        {
            set { msgState = value; }
            get { return msgState; }
        }

        public bool IsFinished
        {
            set { isFinished = value; }
            get { return isFinished; }
        }

        #endregion

        #region 构造函数
        private System.ComponentModel.IContainer components = null;
        public MelvoTorMsgList()
        {
            InitializeComponent();
        }
        #endregion

        #region 主要方法
        /// <summary>
        /// Runs only from the Load handler. Any state other than "001003" switches all three labels
        /// to bold, and the click handlers later undo that weight.
        /// </summary>
        private void InitControlData()
        {
            if (MsgPic == null)
                Msgpic.BackgroundImage = global::ServiceDesktop.Plugins.MsgBox.Properties.Resources.peldavik_radio_picture;
            else
                Msgpic.BackgroundImage = GeneratePic(MsgPic);
            lblMsgTitle.Text = MsgTitle;
            lblMsgDate.Text = MsgDate;
            // The six leading spaces indent the first line of the wrapping note text.
            lblMsgNote.Text = "      " + MsgNote;
            picDashed.Visible = !IsFinished;
            if (MsgState != "001003")
            {
                lblMsgTitle.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                lblMsgNote.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                lblMsgDate.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// The stream is left open because an Image created by Image.FromStream needs its source
        /// stream for as long as the image lives; undecodable bytes throw here, during Load.
        /// </summary>
        private Image GeneratePic(byte[] bitmapData)
        {
            System.IO.MemoryStream memStream = new System.IO.MemoryStream(bitmapData);
            Image pic = Image.FromStream(memStream);
            return pic;
        }
        #endregion
        #region 事件方法
        private void MelvoTorMsgList_Load(object sender, EventArgs e)
        {
            InitControlData();
        }

        private void Msgpic_Click(object sender, EventArgs e)
        {
            // Only the first click on a row whose state is not "001003" notifies MsgScanner; later
            // clicks go straight to opening the page.
            if (MsgState != "001003")
            {
                MsgScanner.NotifyReadPeldaVikMsg(MsgID);
                MsgState = "001003";
                lblMsgTitle.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                lblMsgNote.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                lblMsgDate.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            OpenIE(MsgID);
        }
        /// <summary>
        /// Same steps as Msgpic_Click, so both clickable parts of the row behave alike.
        /// </summary>
        private void lblMsgTitle_Click(object sender, EventArgs e)
        {
            if (MsgState != "001003")
            {
                MsgScanner.NotifyReadPeldaVikMsg(MsgID);
                MsgState = "001003";
                lblMsgTitle.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                lblMsgNote.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                lblMsgDate.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);

            }
            OpenIE(MsgID);
        }

        /// <summary>
        /// Appends the ID, as encrypted by EncryptHelper.DESEncryptOfGB2312, to the configured base
        /// URL and query prefix, then hands the full address to Process.Start.
        /// </summary>
        private void OpenIE(string msgid)
        {
            string MessageUrl = UrlConfig.BroadcastMessageDetailURL + "BMessagePreview.aspx?ID=";
            System.Diagnostics.Process.Start(MessageUrl + EncryptHelper.DESEncryptOfGB2312(msgid, "DES_KEY!"));
        }

        /// <summary>
        /// Hovering turns the title green; MouseLeave restores the designer's grey (51, 51, 51).
        /// </summary>
        private void lblMsgTitle_MouseEnter(object sender, EventArgs e)
        {
            lblMsgTitle.ForeColor = Color.FromArgb(0, 153, 0);
        }

        private void lblMsgTitle_MouseLeave(object sender, EventArgs e)
        {
            lblMsgTitle.ForeColor = Color.FromArgb(51, 51, 51);
        }
        #endregion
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
        /// <summary>
        /// Lays out the row at 695x95 with the thumbnail at the left and the title and note beside
        /// it. The date is anchored top-right and a 1-pixel dashed line is anchored along the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsgTitle = new System.Windows.Forms.Label();
            this.lblMsgDate = new System.Windows.Forms.Label();
            this.Msgpic = new System.Windows.Forms.PictureBox();
            this.picDashed = new System.Windows.Forms.PictureBox();
            this.lblMsgNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Msgpic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDashed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMsgTitle
            // 
            this.lblMsgTitle.AutoSize = true;
            this.lblMsgTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMsgTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblMsgTitle.Location = new System.Drawing.Point(128, 10);
            this.lblMsgTitle.Name = "lblMsgTitle";
            this.lblMsgTitle.Size = new System.Drawing.Size(56, 17);
            this.lblMsgTitle.TabIndex = 1;
            this.lblMsgTitle.Text = "消息标题";
            this.lblMsgTitle.Click += new System.EventHandler(this.lblMsgTitle_Click);
            this.lblMsgTitle.MouseEnter += new System.EventHandler(this.lblMsgTitle_MouseEnter);
            this.lblMsgTitle.MouseLeave += new System.EventHandler(this.lblMsgTitle_MouseLeave);
            // 
            // lblMsgDate
            // 
            this.lblMsgDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgDate.AutoSize = true;
            this.lblMsgDate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.lblMsgDate.Location = new System.Drawing.Point(617, 10);
            this.lblMsgDate.Name = "lblMsgDate";
            this.lblMsgDate.Size = new System.Drawing.Size(74, 17);
            this.lblMsgDate.TabIndex = 3;
            this.lblMsgDate.Text = "2013-01-01";
            // 
            // Msgpic
            // 
            this.Msgpic.BackgroundImage = global::ServiceDesktop.Plugins.MsgBox.Properties.Resources.peldavik_radio_picture;
            this.Msgpic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Msgpic.Location = new System.Drawing.Point(10, 10);
            this.Msgpic.Name = "Msgpic";
            this.Msgpic.Size = new System.Drawing.Size(110, 75);
            this.Msgpic.TabIndex = 0;
            this.Msgpic.TabStop = false;
            this.Msgpic.Click += new System.EventHandler(this.Msgpic_Click);
            // 
            // picDashed
            // 
            this.picDashed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picDashed.BackgroundImage = global::ServiceDesktop.Plugins.MsgBox.Properties.Resources.dashed;
            this.picDashed.Location = new System.Drawing.Point(10, 94);
            this.picDashed.Name = "picDashed";
            this.picDashed.Size = new System.Drawing.Size(675, 1);
            this.picDashed.TabIndex = 4;
            this.picDashed.TabStop = false;
            // 
            // lblMsgNote
            // 
            this.lblMsgNote.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblMsgNote.Location = new System.Drawing.Point(128, 32);
            this.lblMsgNote.Name = "lblMsgNote";
            this.lblMsgNote.Size = new System.Drawing.Size(563, 53);
            this.lblMsgNote.TabIndex = 5;
            // 
            // MelvoTorMsgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMsgNote);
            this.Controls.Add(this.picDashed);
            this.Controls.Add(this.lblMsgDate);
            this.Controls.Add(this.lblMsgTitle);
            this.Controls.Add(this.Msgpic);
            this.Name = "MelvoTorMsgList";
            this.Size = new System.Drawing.Size(695, 95);
            this.Load += new System.EventHandler(this.MelvoTorMsgList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Msgpic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDashed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox Msgpic;
        private System.Windows.Forms.Label lblMsgTitle;
        private System.Windows.Forms.Label lblMsgDate;
        private System.Windows.Forms.PictureBox picDashed;
        private System.Windows.Forms.Label lblMsgNote;
        #endregion

    }
}
