using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 个性化信息
    /// 因为其中增加了头像内容，但头像内容可能是自定义的，所以从PersonInfo 划分过来
    /// </summary>
    public class PersonCustomInfo: ContractBase
    {
        /// <summary>
        /// Defaults to photo type 0 with a fixed default photo name. PhotoImage, UserId and
        /// Signature stay null.
        /// </summary>
        public PersonCustomInfo()
        {
            PhotoType = 0;
            PhotoName = "portrait_original_default_none";
        }

        /// <summary>
        /// 获取或设置头像的类别0：默认：默认头像就加载一个默认就得了，不需要传输过去
        ///  1：自定义，1：自定义 如果为1：自定义的话那么就会将在U
        /// </summary>
        public int PhotoType { get; set; }

        /// <summary>
        /// 获取或设置头像名称 ，如果不是自定义头像的话
        /// </summary>
        public string PhotoName { get; set; }

        /// <summary>
        /// 获取或设置头像图片
        /// 
        /// 根据自定义图片名称与数据库MsgPool.T_UTU_PersonPhotos表中的UserId与PhotoName一致来查找
        /// </summary>
        public Byte[] PhotoImage { get; set; }

        /// <summary>
        /// 获取或设置当前用户ID键值，用于自定义头像时获取自定义头像使用
        /// </summary>
        public string UserId { get; set;}

        /// <summary>
        /// 获取或设置当前个性签名
        /// </summary>
        public string Signature { get; set; }
    }
}
