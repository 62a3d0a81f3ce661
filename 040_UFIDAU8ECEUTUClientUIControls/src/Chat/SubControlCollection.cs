/*
 * Declares a void callback delegate receiving one message identifier string.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    using System.Windows.Forms;

    public delegate void Find_ContextMessage(string MesID);
}
