/*
 * Groups five string values, Str_mdf, Str_log, Backupplan, Dbexception and Dbncon, as plain
 * get/set properties with no logic. Each starts as null until a caller assigns it.
 */
#region Using

using System.Data.SqlClient;
#endregion

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 功能描述：评测信息表数据层
    /// </summary>
    public class Evaluation
    {
        private string str_mdf;
        public string Str_mdf
        {
            get
            {
                return str_mdf;
            }
            set
            {
                str_mdf=value;
            }
        }
        private string str_log;
        public string Str_log
        {
            get
            {
                return str_log;
            }
            set
            {
                str_log=value;
            }
        }
        private string backupplan;
        public string Backupplan
        {
            get
            {
                return backupplan;
            }
            set
            {
                backupplan=value;
            }
        }
        private string dbexception;
        public string Dbexception
        {
            get
            {
                return dbexception;
            }
            set
            {
                dbexception=value;
            }
        }
        /// <summary>
        /// Same name and shape as the Dbncon property on DBInfo, but the two classes don't share a
        /// type, so values must be copied between them by hand.
        /// </summary>
        private string dbncon;
        public string Dbncon
        {
            get
            {
                return dbncon;
            }
            set
            {
                dbncon=value;
            }
        }
    }
}
