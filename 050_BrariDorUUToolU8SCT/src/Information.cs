/*
 * Pairs an int, Ithread, with a string, Ilbl, as plain properties that start at 0 and null.
 */
#region Using

using System.Data.SqlClient;
#endregion

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 功能描述：提示信息表数据层
    /// </summary>
    public class Information
    {
        /// <summary>
        /// Read and written with no locking, so any cross-thread use must be guarded by the caller.
        /// </summary>
        private int ithread;
        public int Ithread
        {
            get
            {
                return ithread;
            }
            set
            {
                ithread=value;
            }
        }
        private string ilbl;
        public string Ilbl
        {
            get
            {
                return ilbl;
            }
            set
            {
                ilbl=value;
            }
        }
    }       
}
