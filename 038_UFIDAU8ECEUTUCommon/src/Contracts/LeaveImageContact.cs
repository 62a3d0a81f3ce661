/*
 * Carries one offline image: message ID, sender, name and raw bytes. Its helpers hand
 * serialization to the shared UTUSerializerHelper instance.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// 离线图片的传输载体
    /// </summary>
    public class LeaveImageContact : ContractBase
    {
        public LeaveImageContact()
        {

        }
        /// <summary>
        /// 消息ID
        /// </summary>
        public string OfflineMsgID { get; set; }

        /// <summary>
        /// 发送者
        /// </summary>
        public string SourceID { get; set; }

        /// <summary>
        /// 图片名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 图片数据 
        /// </summary>
        public byte[] Image { get; set; }

        public byte[] NewSerialize()
        {
            return UFIDA.U8.ECE.UTU.Common.Serializer.UTUSerializerHelper.Instance.Serialize(this);
        }

        /// <summary>
        /// Static and generic, so it can rebuild from bytes any ContractBase type with a
        /// parameterless constructor, not only LeaveImageContact.
        /// </summary>
        public static T NewDeserialize<T>(byte[] info) where T : ContractBase, new()
        {
            return UFIDA.U8.ECE.UTU.Common.Serializer.UTUSerializerHelper.Instance.Deserialize<T>(info);
        }
    }    
}
