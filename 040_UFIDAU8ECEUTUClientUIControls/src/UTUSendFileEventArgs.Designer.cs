using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public delegate void UTUSendImageFile(System.Collections.Generic.List<System.Drawing.Bitmap> images, string msgId, Common.Contracts.GroupManager.GroupIDContract groupId);

    /// <summary>
    /// 开始发送文件事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void UTUFileBeginSending(object sender, SendFileEventArgs e);
}
