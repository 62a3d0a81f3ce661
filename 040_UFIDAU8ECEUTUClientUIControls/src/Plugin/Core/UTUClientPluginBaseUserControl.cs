/*
 * An empty UserControl subclass that serves as the plugin configuration control type.
 */
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Plugin.Core
{
    public class UTUClientPluginBaseUserControl : UserControl
    {
    }
}
