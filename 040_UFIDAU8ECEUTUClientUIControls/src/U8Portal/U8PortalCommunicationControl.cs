using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Common;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.U8Portal
{
    /// <summary>
    /// Plain stand-in for the link to the U8 portal, an outside program that signs the user in to
    /// U8; the portal is not part of this code. It finds whether U8 is installed (the install path
    /// in the registry) and logs the request; it starts nothing.
    /// </summary>
    public class U8PortalCommunicationControl : Control
    {
        private const string U8InstallKey = @"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath";

        public void StartU8(string userID, string password)
        {
            string path = Utlis.GetSubKeyValueFromRegedit(U8InstallKey, null);
            Utlis.WriteLog(string.IsNullOrEmpty(path) ? "没有安装U8门户" : "启动U8门户：" + path + "，用户" + userID, LogLevelEnum.Info);
        }
    }
}
