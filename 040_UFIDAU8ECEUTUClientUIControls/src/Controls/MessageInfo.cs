/*
 * Plain data holder for one message: an identifier, title, body text and timestamp, with no
 * behavior.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls {
public class MessageInfo { public string ID { get; set; } public string Title { get; set; } public string Content { get; set; } public DateTime Time { get; set; }}}
