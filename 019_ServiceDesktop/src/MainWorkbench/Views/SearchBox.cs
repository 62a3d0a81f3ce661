using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// 主窗口右上角的搜索框：回车或点“搜索”在知识库中搜索（ISearchService）。
    /// </summary>
    public class SearchBox : UserControl
    {
        private readonly AskTextBox _txtSearch = new AskTextBox { Dock = DockStyle.Fill, WaterMark = "搜索知识库" };
        private readonly Button _btnSearch = new Button { Dock = DockStyle.Right, Width = 40, Text = "搜索", FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };

        public SearchBox()
        {
            // The button docks right with a width of 40, which leaves 120 pixels of the 160 for
            // the text box.
            Size = new Size(160, 24);
            // The text box is added before the button. WinForms docks the last-added control
            // first, so the button takes the right edge and the Fill text box gets the rest.
            Controls.Add(_txtSearch);
            Controls.Add(_btnSearch);
            _btnSearch.Click += (s, e) => Search();
            _txtSearch.KeyDown += (s, e) =>
            {
                // Only Enter starts a search; other keys go to the text box as usual.
                if (e.KeyCode == Keys.Enter) Search();
            };
        }

        [ServiceDependency]
        public ISearchService SearchService { get; set; }

        /// <summary>
        /// ActionFrom 2: from the iSD main window (UserActionFrom.iSD首页).
        /// </summary>
        private void Search()
        {
            // The text is trimmed but not checked, so an empty box still calls Search with an
            // empty string. SearchService must be injected before the first click or key press.
            SearchService.Search(_txtSearch.Text.Trim(), null, null, null, ((int)UserActionFrom.iSD首页).ToString());
        }
    }
}
