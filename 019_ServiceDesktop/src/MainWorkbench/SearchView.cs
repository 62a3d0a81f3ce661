using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace ServiceDesktop.MainWorkbench
{
    /// <summary>
    /// 搜索结果页签：知识搜索的网页
    /// </summary>
    public class SearchView : UserControl
    {
        public SearchView(string url)
        {
            // Script errors on the page are suppressed so they raise no error dialogs.
            var browser = new WebBrowserEx { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(browser);
            browser.Navigate(url);
        }
    }
}
