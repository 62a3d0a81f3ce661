using System;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// 系统托盘通知事件类型枚举
    /// </summary>
    public enum UTUSystemTrayNotificationEventTypeEnum
    {
        /// <summary>
        /// 托盘通知正在消失
        /// </summary>
        Hiding,
        /// <summary>
        /// 托盘通知正在显示
        /// </summary>
        Showing,
        /// <summary>
        /// 托盘通知开始播放动画
        /// </summary>
        StartingAnimation,
        /// <summary>
        /// 托盘通知停止播放动画
        /// </summary>
        StopingAnimation,
        /// <summary>
        /// 托盘通知图标已改变
        /// </summary>
        IconChanged,
        /// <summary>
        /// 托盘通知正在释放资源
        /// </summary>
        Disposing
    }

    /// <summary>
    /// 登录成功后的回调函数
    /// </summary>
    public delegate void LoginComplateHandler();

    /// <summary>
    /// 类Form窗体关闭事件
    /// </summary>
    public delegate void UTUFormClose();

    /// <summary>
    /// [推送广播事件]在下拉列表点击推送时激发的传进url事件
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">会话细节，包含url信息</param>
    public delegate void UTUPushOff(object sender, EventArgs e);

    /// <summary>
    /// [历史记录浏览事件]在下拉列表中点击浏览事件时激发
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void UTUHistoryBrowser(object sender,EventArgs e);

    /// <summary>
    /// 窗口状态枚举
    /// </summary>
    public enum FormType
    {
       /// <summary>
       /// The numbers are explicit and do not match VoucherTypeEnum (Discussion=0,
       /// DocDiscussion=1), so map between the two by name. The values run from 0 to 3 with no
       /// gaps.
       /// </summary>
       Normal=0,//显示全部
       Discuss=1,//处理协同
       Approve=2,//处理审批
       DocDiscuss = 3, //显示协同单据
    }
}
