/*
 * Reports the desktop size as a System.Drawing.Size width and height.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public class DesktopInfoContract : ContractBase
    {
        /// <summary>
        /// 桌面大小
        /// </summary>
        public System.Drawing.Size ScreenSize { get; set; }
    }
}
