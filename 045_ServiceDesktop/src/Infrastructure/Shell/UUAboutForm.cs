using System;
using System.Drawing;
using System.Windows.Forms;
using BrariDor.Common;
using ServiceDesktop.Controls;

namespace ServiceDesktop.Infrastructure.Shell
{
    /// <summary>
    /// The About dialog (About command): the logo, the program's name and its version from
    /// UpdateList.xml.
    /// </summary>
    public class UUAboutForm : FormBaseEx
    {
        public UUAboutForm()
        {
            InitializeComponent();
            // Set each time the form is built; the designer leaves this label empty.
            lblVersion.Text = "版本：" + XmlUpdater.ISDVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.picLogo = new PictureBox();
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();

            this.picLogo.Image = Properties.Resources.logo_about;
            this.picLogo.Location = new Point(20, 45);
            this.picLogo.Size = new Size(64, 64);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(100, 55);
            this.lblName.Text = "iSD用友绿色服务桌面";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(100, 80);
            this.btnOK.Location = new Point(215, 125);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(310, 165);
            this.Controls.AddRange(new Control[] { this.picLogo, this.lblName, this.lblVersion, this.btnOK });
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "UUAboutForm";
            this.Text = "关于";
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PictureBox picLogo;
        private Label lblName;
        private Label lblVersion;
        private Button btnOK;
    }
}
