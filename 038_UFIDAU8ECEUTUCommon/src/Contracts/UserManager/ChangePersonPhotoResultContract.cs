/*
 * Carries the result of a profile photo change: a success flag and a modification time.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class ChangePersonPhotoResultContract : ContractBase
    {

        /// <summary>
        /// 获取或设置时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 获取或设置服务端修改个人头像是否成功
        /// </summary>
        public bool Result { get; set; }
    }
}
