namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Message
{
    /// <summary>
    /// Represents U8MessageType
    /// </summary>
    public enum U8MessageTypeEnum
    {
        /// <summary>
        /// U8-通知消息
        /// </summary>
        Notification = 600,
        /// <summary>
        /// U8-警告消息
        /// </summary>
        Alert = 601,
        /// <summary>
        /// U8-审批单据消息
        /// </summary>
        Approve = 602,
        /// <summary>
        /// U8-CRM
        /// </summary>
        CRM = 603,
        /// <summary>
        /// U8- PDM
        /// </summary>
        PDM = 604,/// <summary>
        /// 三种类型 ，meaage addmessage中的typeid字段用不到，唯一确定消息的是，pluginname,pluginid;
        /// </summary>
        Normal = 605

    } // end of U8MessageType

}
