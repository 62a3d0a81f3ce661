using System;
using System.Windows.Forms;

namespace iSDInstallShell
{
    static class Program
    {
        /// <summary>
        /// Opens the install wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new iSDMainForm());
        }
    }
}
