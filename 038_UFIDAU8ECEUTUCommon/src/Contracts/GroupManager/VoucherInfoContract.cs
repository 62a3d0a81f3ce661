using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    /// <summary>
    /// Marked Serializable so that binary serialization also works, not only the contract path.
    /// </summary>
    [Serializable]
    public class VoucherInfoContract:ContractBase
    {
        public VoucherInfoContract()
        {
            // UserRoles keys match ignoring case, so "Admin" and "admin" refer to the same entry.
            UserRoles = new Dictionary < string, string>(StringComparer.OrdinalIgnoreCase);
            // Messages are saved by default; only an explicit false skips saving to the server.
            IsSaveMessageToServer = true;
            // Content and SummaryInfo start as empty strings rather than null, so they can be
            // concatenated without a null check.
            Content = string.Empty;
            SummaryInfo = string.Empty;
        }
        /// <summary>
        /// 单据Id
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 单据单号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// 文本
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 字节
        /// </summary>
        public byte[] ContentByte { get; set; }

        /// <summary>
        /// 文档类型
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 用户Token
        /// </summary>
        public string U8LoginToken { get; set; }

        /// <summary>
        /// 参与者
        /// </summary>
        public List<string> Users { get; set; }

        /// <summary>
        /// 处理意见
        /// </summary>
        public Dictionary<string, string> UserRoles { get; set; }

        /// <summary>
        /// 最高管理员
        /// </summary>
        public string SuperManager { get; set; }

        /// <summary>
        /// 群组标识
        /// </summary>
        public GroupIDContract GouopID { get; set; }

        /// <summary>
        /// U8较详细
        /// 可能为NULL
        /// </summary>
        public string SystemIdentifier { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateBy { get; set; }

        /// <summary>
        /// 摘要信息
        /// </summary>
        public string SummaryInfo { get; set; }

        /// <summary>
        /// 是否保存消息（默认为true）
        /// 适合U8出现系统性问题 临时处理
        /// </summary>
        public bool IsSaveMessageToServer { get; set; }

        /// <summary>
        /// 使用到的命令行
        /// 之前有保存到本级，每次客户端只设置命令行即可确保反倒程序制定退出
        /// </summary>
        public string CmdLine { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateOnStr { get; set; }

        /// <summary>
        /// 最后一次聊天时间
        /// </summary>
        public string LastChatTimeStr { get; set; }

        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsCollected { get; set; }

        /// <summary>
        /// Formats the key fields for logging. The output shows U8LoginToken only as a mask.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("ID:{0},Code:{1},Name:{2},Content:{3},DocType:{4},FieldName:{5},U8LoginToken:{6}",
                    new object[] { this.ID, this.Code, this.Name, this.Content, this.DocType, this.FieldName, string.IsNullOrEmpty(this.U8LoginToken) ? this.U8LoginToken : "***" });
            }
            catch
            {
                // If formatting fails, this falls back to the default type name instead of
                // throwing.
                return base.ToString();
            }
        }
    }
}
