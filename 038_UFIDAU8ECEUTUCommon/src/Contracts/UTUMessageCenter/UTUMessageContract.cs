using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// UTU消息
    /// </summary>
    public class UTUMessageContract : ContractBase
    {
        /// <summary>
        /// AttachmentNames starts empty, so a message without attachments carries an empty list,
        /// not null. ID stays 0 and SendTime stays DateTime.MinValue until set.
        /// </summary>
        public UTUMessageContract()
        {
            this.AttachmentNames = new List<string>();
        }

        /// <summary>
        /// 获取或设置编码
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 获取或设置消息标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 获取或设置消息内容
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 获取或设置发送时间
        /// </summary>
        public DateTime SendTime { get; set; }

        /// <summary>
        /// 系统标识
        /// </summary>
        public string SystemID { get; set; }

        /// <summary>
        /// 获取或设置消息状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 获取或设置消息命令行
        /// </summary>
        public string CmdLine { get; set; }

        /// <summary>
        /// 获取或设置消息类型
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 获取或设置消息中的附件
        /// </summary>
        public List<string> AttachmentNames { get; set; }        
    }
}
