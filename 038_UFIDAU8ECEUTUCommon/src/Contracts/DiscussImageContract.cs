using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// 群组消息的传输载体
    /// </summary>
    public class DiscussImageContract:ContractBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MessageID { get; set; }
     
        /// <summary>
        /// 消息类型
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 发送者Id
        /// </summary>
        public string SourceID { get; set; }

        /// <summary>
        /// 已发送的人员Id列表
        /// </summary>
        public List<string> SendedUserIDs { get; set; }

        /// <summary>
        /// 群组名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 群组标识
        /// </summary>
        public string ChatID { get; set; }

        /// <summary>
        /// 主键编号
        /// </summary>
        public GroupIDContract GroupID { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public string UID { get; set; }

        /// <summary>
        /// 消息操作类型
        /// </summary>
        public int MsgActionType { get; set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// 图片数据 
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// Turns off the base class's encryption step for this contract, so the image bytes are
        /// serialized without it.
        /// </summary>
        protected override bool IsSerializeEncrypt
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Compression is also off, so the serialized size closely follows the length of Image.
        /// </summary>
        protected override bool IsSerializeCompress
        {
            get
            {
                return false;
            }
        }
    }
}
