/*
 * Loads the client's status pictures once through Theme.SetBackImage into static fields shared by
 * other controls. Static initializers run in textual order on first access to the class, so a load
 * that throws makes the whole type unusable.
 */
using System.Drawing;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public static class UTUImageResources
    {
        #region 工作区左下角状态img
        public static Bitmap ImgOnLine = Theme.SetBackImage("img_OnLine.png");
        public static Bitmap ImgOffLine = Theme.SetBackImage("img_OffLine.png");
        public static Bitmap ImgBeBusy = Theme.SetBackImage("img_BeBusy.png");
        public static Bitmap ImgToLeave = Theme.SetBackImage("img_ToLeave.png");
        #endregion

        #region 托盘图标状态ico
        /// <summary>
        /// Tray icons are made from the same pictures by taking a Windows icon handle from each
        /// bitmap. The big images below load the same files again as separate bitmaps.
        /// </summary>
        public static Icon StateOnline = Icon.FromHandle(Theme.SetBackImage("StateOnline.png").GetHicon());
        public static Icon StateOff = Icon.FromHandle(Theme.SetBackImage("StateOff.png").GetHicon());
        public static Icon StateBusy = Icon.FromHandle(Theme.SetBackImage("StateBusy.png").GetHicon());
        public static Icon StateOut = Icon.FromHandle(Theme.SetBackImage("StateOut.png").GetHicon());
        #endregion

        //消息提示框的icon
        public static Icon MsgBoxIcon = Icon.FromHandle(Theme.SetBackImage("IconBox.png").GetHicon());

        #region 状态更改窗口大图标
        public static Bitmap OnlineBigImg = Theme.SetBackImage("StateOnline.png");
        public static Bitmap OfflineBigImg = Theme.SetBackImage("StateOff.png");
        public static Bitmap BusyBigImg = Theme.SetBackImage("StateBusy.png");
        public static Bitmap LeaveBigImg = Theme.SetBackImage("StateOut.png");
        #endregion
    }
}
