using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>The window with a person's details (shown once for each title).</summary>
    public class UserInfo : UTUFormBase
    {
        private readonly Label _details = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };
        private PersonInfo _personInfo;

        public UserInfo()
        {
            Size = new Size(300, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(_details);
        }

        public PersonInfo PersonInfo
        {
            get { return _personInfo; }
            set
            {
                _personInfo = value;
                _details.Text = value == null ? string.Empty : string.Join("\n",
                    value.UserName, value.UserId, value.Dept, value.JobRank, value.Phone, value.UserEmail);
            }
        }
    }
}
