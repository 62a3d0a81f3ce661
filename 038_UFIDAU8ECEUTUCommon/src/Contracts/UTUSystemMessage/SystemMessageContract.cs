using System;
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    /// <summary>
    /// 系统消息联系对象
    /// 与UTUSystemMessage中SysytemMessage字段重名，故名SystemMessageContract
    /// 在translate时，需加入命名空间判断UTUSystemMessage
    /// </summary>
    public class SystemMessageContract : ContractBase
    {
        /// <summary>
        /// 消息标识
        /// </summary>
        public string MessageID { get; set; }

        /// <summary>
        /// 源模块标识
        /// </summary>
        public string SourceModuleID { get; set; }

        /// <summary>
        /// 发送者
        /// </summary>
        public string FromUserID { get; set; }       

        /// <summary>
        /// 消息标题
        /// </summary>
        public string MsgTitle { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 接收者清单
        /// </summary>
        public List<string> ToUsers { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime { get; set; }
    }
}
