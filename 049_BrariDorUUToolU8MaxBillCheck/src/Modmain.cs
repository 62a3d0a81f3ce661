using System.Data.SqlClient;


namespace BrariDor.UUTool.U8MaxBillCheck
{
    public class Modmain
    {
        /// <summary>
        /// Process-wide state shared by all helpers, so only one account and connection is active
        /// at a time.
        /// </summary>
        public static string gAccountID = string.Empty;
        public static string gAccountName = string.Empty;
        public static string gDataSource = string.Empty;
        public static string gNowDBName = string.Empty;
        public static string gLastDBName = string.Empty;
        public static string gU8VerSion = string.Empty;
        public static string gU8ModelVersion = string.Empty;
        public static string gTtitleHint = string.Empty;
        public static string gCheckMessage = string.Empty;
        public static string gYear = string.Empty;
        /// <summary>
        /// Opened by ConnSqlServer and released by CloseCN; Query runs against whatever connection
        /// this holds.
        /// </summary>
        public static SqlConnection gcn;
        public static long nIdentitylFID;
        public static long nTablelFID;
        public static long nIdentitylCID;
        public static long nTablelCID;
        public static bool IsBackUP; // 是否备份
    }
}
