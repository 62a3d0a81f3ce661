/*
 * Holds one string value, Dbncon, behind a plain get/set property with no checks, so it starts as
 * null.
 */
#region Using

using System.Data.SqlClient;
#endregion

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 功能描述：数据库信息表数据层
    /// </summary>

    public class DBInfo
    {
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
