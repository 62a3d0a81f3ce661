/*
 * Request sent to the server to run one MsgExecutCommandEnum command, with optional time range,
 * search text, parameter list, sort direction and paging for message queries.
 */
using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    /// <summary>
    /// 向服务器上传的指定命令
    /// </summary>
    public class MsgExecutCommandContract:ContractBase
    {
        /// <summary>
        /// 执行的指定命令
        /// </summary>
        public MsgExecutCommandEnum MsgExecutCommand { get; set; }

        /// <summary>
        /// The defaults leave the query unbounded: the time range runs from DateTime.MinValue to
        /// DateTime.MaxValue, search text is empty and 50 records come back; Paramters stays null,
        /// Page stays 0 and IsDesc stays false.
        /// </summary>
        public MsgExecutCommandContract()
        {
            StartTime = DateTime.MinValue;
            EndTime = DateTime.MaxValue;
            SearchText = string.Empty;
            ShowCount = 50;
        }
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string SearchText { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public List<UTUParamter> Paramters { get; set; }

        /// <summary>
        /// 是否倒序显示
        /// </summary>
        public bool IsDesc { get; set; }

        /// <summary>
        /// 返回的记录数(该参数在MsgHistoryCommand时有效且必填)
        /// </summary>
        public int ShowCount { get; set; }

        /// <summary>
        /// 页码(加载更多记录)
        /// </summary>
        public int Page { get; set; } 
    }
   
}
