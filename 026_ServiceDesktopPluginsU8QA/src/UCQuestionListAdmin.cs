using System.Collections;
using System.IO;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Plugins.U8QA.drasaNix;

namespace ServiceDesktop.Plugins.U8QA
{
    /// <summary>
    /// 提交给我的问题: the administrator's list of the questions that the enterprise's users
    /// submitted, the page html\QAListToAdmin.htm scripted through FormQAListToAdmin.
    /// </summary>
    public class UCQuestionListAdmin : UserControl
    {
        private readonly WebBrowserEx webBrowserEx1 = new WebBrowserEx();
        private readonly FormQAListToAdmin _form;

        public UCQuestionListAdmin(Hashtable ht, U8QAView view)
        {
            webBrowserEx1.Dock = DockStyle.Fill;
            webBrowserEx1.IsWebBrowserContextMenuEnabled = false;
            webBrowserEx1.ScriptErrorsSuppressed = true;
            Controls.Add(webBrowserEx1);

            _form = new FormQAListToAdmin(ht, webBrowserEx1, view);
            webBrowserEx1.ObjectForScripting = _form;
            webBrowserEx1.Navigate(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "html", "QAListToAdmin.htm"));
        }

        /// <summary>
        /// 快速回复: answers the enterprise question qyqid with the vendor's reply to the question
        /// that was submitted on from it.
        /// </summary>
        public void QuickReply(string qyqid, string content)
        {
            _form.Reply(qyqid, content);
        }
    }
}
