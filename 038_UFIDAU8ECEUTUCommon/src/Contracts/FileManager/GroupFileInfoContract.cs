/*
 * Metadata for a file stored for a group: IDs, names, relative path, storage type, creator,
 * creation time, download count and byte size. Two read-only properties are worked out again on
 * each read. DisplayFileSize formats FileSize through ESBasic's PublicHelper, and Extension takes
 * the text after the last dot of DisplayFileName.
 */
using System;
using ESBasic.Helpers;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class GroupFileInfoContract : ContractBase
    {
        /// <summary>
        /// New instances start with StorageType set to "FileSystem"; callers replace it for other
        /// storage kinds.
        /// </summary>
        public GroupFileInfoContract()
        {
            this.StorageType = "FileSystem";
        }
      
        public string ID { get; set; }

        /// <summary>
        /// 群组标识
        /// </summary>
        public string GroupID { get; set; }

        /// <summary>
        /// 显示的文件名
        /// </summary>
        public string DisplayFileName { get; set; }

        /// <summary>
        /// 文件的相对路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 存储服务的类型。默认为：FileSystem
        /// </summary>
        public string StorageType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }

        /// <summary>
        /// 创建者
        /// </summary>
        public string CreateBy { get; set; }

        /// <summary>
        /// 文件下载的次数。离线文件默认为1
        /// </summary>
        public int DownloadCount { get; set; }

        /// <summary>
        /// 文件尺寸
        /// </summary>
        public Int64 FileSize { get; set; }  
      
        /// <summary>
        /// 需要显示的文件尺寸
        /// </summary>
        public string DisplayFileSize
        {
            get
            {
                return GetDisplayFileSize(this.FileSize);
            }
        }

        private static string GetDisplayFileSize(long fileSize)
        {
            // The long is cast to ulong for GetSizeString, so FileSize is expected to be zero or
            // positive.
            return PublicHelper.GetSizeString((ulong)fileSize);
        }  

        /// <summary>
        /// Divides a byte count by a unit and truncates to two decimals. For example, 1100 bytes
        /// over 1024 gives 1.07421875; times 100 that is 107.42…, floored to 107, and returned as
        /// 1.07.
        /// </summary>
        private static decimal GetSize(long fileSize, decimal dUnit)
        {
            decimal fileSizeDecimal = (decimal)fileSize;
            fileSizeDecimal = fileSizeDecimal / dUnit;
            fileSizeDecimal = Math.Floor(fileSizeDecimal * (decimal)(100));
            return fileSizeDecimal / (decimal)(100);
        }

        private static readonly decimal Size1K = (decimal)(1024);
        private static readonly decimal Size1M = (decimal)(1024 * 1024);
        private static readonly decimal Size1G = (decimal)(1024 * 1024 * 1024);
        private static readonly decimal Size1P = (decimal)(1024 * 1024 * 1024);

        public string Extension
        {
            get
            {
                if (string.IsNullOrEmpty(this.DisplayFileName))
                {
                    return "";
                }

                // No dot, or a dot only at index 0, yields an empty string, so ".profile" has no
                // extension. "report.final.pdf" gives "pdf", and "notes." gives an empty string.
                int index = this.DisplayFileName.LastIndexOf('.');
                if (index <= 0)
                {
                    return "";
                }

                return this.DisplayFileName.Substring(index + 1);
            }
        }
    }
}
