using System;

namespace UFIDA.SolroVan.CommonLib
{
    public static class CommonClass
    {
        /// <summary>
        /// Ends the patch tool's program with the given exit code.
        /// </summary>
        public static void AppExit(int exitCode)
        {
            LogManager.WriteLogFile("退出程序 " + exitCode);
            Environment.Exit(exitCode);
        }
    }
}
