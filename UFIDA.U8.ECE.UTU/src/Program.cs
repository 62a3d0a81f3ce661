using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;

namespace UFIDA.U8.ECE.UTU
{
    internal static class Program
    {
        /// <summary>
        /// The chat client: one engine for the process, set in the context, and the main window,
        /// which signs in with it.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(UTUConfig.Instance.CurrentCulture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(UTUConfig.Instance.CurrentCulture);
            UTUClient engine = new UTUClient();
            UTUContext.Current.ClientEngine = engine;
            Application.Run(new MainForm(engine));
        }
    }
}
