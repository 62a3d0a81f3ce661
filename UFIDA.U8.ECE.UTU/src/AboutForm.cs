using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>The About window of the main menu, which creates it by name from this program.</summary>
    public class AboutForm : UTUFormBase
    {
        public AboutForm()
        {
            Text = "U8UTU";
            ClientSize = new Size(360, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom };
            ok.Click += (sender, e) => Close();
            // The label that fills is added before the logo and the button, so it is docked last
            // and takes only the space that the two docked edges leave.
            Controls.Add(new Label { Text = "U8 UTU " + GetType().Assembly.GetName().Version, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(new PictureBox { Image = Theme.SetBackImage("Logo.png"), Dock = DockStyle.Top, Height = 90, SizeMode = PictureBoxSizeMode.CenterImage });
            Controls.Add(ok);
        }
    }
}
