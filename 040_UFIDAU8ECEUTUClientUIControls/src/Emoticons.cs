/*
 * Declares a void callback delegate that receives one file name string.
 */
using System.Windows.Forms;
using Infragistics.Win;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public delegate void UTUEmotionInfo(string FileName);
}
