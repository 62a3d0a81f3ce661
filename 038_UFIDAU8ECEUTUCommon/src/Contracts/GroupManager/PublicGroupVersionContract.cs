/*
 * Carries department data as raw bytes with a creation time whose setter keeps CreateTimeStr in
 * "yyyy-MM-dd HH:mm:ss" form, without milliseconds. It overrides three base serialization flags:
 * encryption and compression are off, and caching of the serialized result is on.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class PublicGroupVersionContract : ContractBase
    {
        public byte[] DeptData { get; set; }
        private DateTime createTime;
        public DateTime CreateTime
        {
            get { return createTime; }
            set
            {
                createTime = value;
                CreateTimeStr = createTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        public string CreateTimeStr { get; set; }

        /// <summary>
        /// 做个只读
        /// </summary>
        protected override bool IsSerializeEncrypt
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 做个只读
        /// </summary>
        protected override bool IsSerializeCompress
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This is the only one of the three flags set to true here, and with no setter it cannot
        /// be changed per instance.
        /// </summary>
        protected override bool IsCacheSerializeResult
        {
            get
            {
                return true;
            }
        }
    }
}
