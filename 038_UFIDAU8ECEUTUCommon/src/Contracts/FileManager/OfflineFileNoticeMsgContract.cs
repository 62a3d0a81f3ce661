/*
 * One offline-file notice entry with creator, creation time, names, recipient, size, ID and path.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class OfflineFileNoticeMsgContract : ContractBase
    {
        public string CreateBy { get; set; } 
        private DateTime _createOn;
        public DateTime CreateOn
        {
            get
            {
                return _createOn;
            }
            // Setting CreateOn also rewrites CreateOnStr in "yyyy-MM-dd HH:mm:ss.fff" form,
            // keeping milliseconds. CreateOnStr can still be set on its own, and the next CreateOn
            // assignment then overwrites it.
            set
            {
                _createOn = value;
                CreateOnStr = value.ToString("yyyy-MM-dd HH:mm:ss.fff");               
            }
        }
        public String DisplayFileName { get; set; }
        public String ToUserID { get; set; }
        public Int64 FileSize { get; set; }
        public String ID { get; set; }
        public string FilePath { get; set; }
        public string CreateOnStr { get; set; } 
    }
}
