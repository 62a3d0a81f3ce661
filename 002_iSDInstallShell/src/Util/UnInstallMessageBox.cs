using System.Windows.Forms;

namespace iSDInstallShell.Util
{
    /// <summary>
    /// Asks whether an installed iSD may be removed before this one is installed.
    /// </summary>
    public static class UnInstallMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, "iSD用友绿色服务桌面", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
