using System;
using System.Windows.Forms;

namespace UFIDA.SolroVan.CommonLib
{
    /// <summary>
    /// Tells the user that the patch server failed to answer.
    /// </summary>
    public static class SpServerExceptionHandler
    {
        /// <summary>
        /// Logs the error and shows its message, with the cause's, over owner (or unowned).
        /// </summary>
        public static void ShowInfo(Exception ex, IWin32Window owner)
        {
            LogManager.WriteLogFile(ex, true);
            string message = ex.InnerException == null ? ex.Message : ex.Message + "：" + ex.InnerException.Message;
            MessageBox.Show(owner, message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
