/*
 * Carries three string values, Diname, Ditotalsize and Ditotalfreespace, through plain get/set
 * properties. Nothing here parses, validates or converts them, so any number format or unit is
 * whatever the caller stores.
 */
#region Using

using System.Data.SqlClient;
#endregion

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 功能描述：驱动器的信息数据层
    /// </summary>
    public class DriverInfo
    {
        private string diname;
        public string Diname
        {
            get
            {
                return diname;
            }
            set
            {
                diname = value;
            }
        }
        /// <summary>
        /// Kept as text rather than a number, so callers can't sort or add these values without
        /// parsing them first.
        /// </summary>
        private string ditotalsize;
        public string Ditotalsize
        {
            get
            {
                return ditotalsize;
            }
            set
            {
                ditotalsize = value;
            }
        }
        private string ditotalfreespace;
        public string Ditotalfreespace
        {
            get
            {
                return ditotalfreespace;
            }
            set
            {
                ditotalfreespace = value;
            }
        }
    }
}
