/*
 * Numeric codes 0 and 1 that pick which form a sent window message opens.
 */
namespace UFIDA.U8.ECE.UTU.Common
{
    public enum SendMessageTypeEnum
    {
        // 显示窗口
        ShowChatForm=0,
        // 显示凭证窗口
        ShowVoucherChatForm=1
    }
}
