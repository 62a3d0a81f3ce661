/*
 * Metadata for a file left for an offline recipient: target user, names, relative path, storage
 * type, creator, creation time, byte size and remaining days. It also has a display size built
 * from FileSize on every read.
 */
using System;
using ESBasic.Helpers;
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class OfflineFileContract : ContractBase
    {
        /// <summary>
        /// Each new instance starts with StorageType set to "FileSystem" until a caller assigns
        /// another value.
        /// </summary>
        public OfflineFileContract()
        {
            this.StorageType = "FileSystem";
        }

        public string ID { get; set; }

        public string ToUserID { get; set; }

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
                // Formatting is done by ESBasic's PublicHelper.GetSizeString after FileSize is
                // cast to ulong, so FileSize should not be negative.
                return PublicHelper.GetSizeString((ulong)this.FileSize);
            }
        }

        public int RemainDays { get; set; }
    }
}
