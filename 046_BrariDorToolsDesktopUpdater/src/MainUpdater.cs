using System.Drawing;
using System.Windows.Forms;

namespace BrariDor.Tools.DesktopUpdater
{
    /// <summary>
    /// The updater window opened without arguments (started by hand rather than by the desktop):
    /// AutoUpdater's check and update, with the files of the new version listed.
    /// </summary>
    public class MainUpdater : AutoUpdater
    {
        private ListBox lstFiles;

        public MainUpdater()
        {
            this.lstFiles = new ListBox();
            this.lstFiles.Location = new Point(20, 165);
            this.lstFiles.Size = new Size(380, 80);
            this.Controls.Add(this.lstFiles);
            this.ClientSize = new Size(420, 260);
            this.Text = "U8服务桌面更新程序";
        }

        protected override void ShowNewVersion()
        {
            base.ShowNewVersion();
            lstFiles.Items.AddRange(CommonClass.GetFiles(serverList).ToArray());
        }
    }
}
