/*
 * Notice that a group file has been received, with group, creator, time and file name.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class ServerRecFileCompleteContract : ContractBase
    {
        public string GroupID { get; set; }
        public string CreateBy { get; set; }
        private DateTime _createOn;
        public DateTime CreateOn
        {
            get
            {
                return _createOn;
            }
            // Assigning CreateOn refreshes CreateOnStr with a text form that keeps milliseconds; a
            // direct write to CreateOnStr lasts until then.
            set
            {
                _createOn = value;
                CreateOnStr = value.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
        }
        public String FileName { get; set; }
        public string CreateOnStr { get; set; }
    }
}
