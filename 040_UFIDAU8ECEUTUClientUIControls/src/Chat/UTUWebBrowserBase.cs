/*
 * Hosts HTML chat content in a WebBrowser and replaces the browser's own right-click menu with a
 * custom Cut/Copy/Paste menu. The constructor builds the menu and attaches it. Setting Doc then
 * hooks the loaded document's ContextMenuShowing event. Just before the menu opens, its items are
 * enabled or disabled from the MSHTML selection and the IsEdit flag. Menu clicks run the browser's
 * cut, copy or paste command on the current document. Static CSS margin strings and a
 * background-image div snippet are exposed for composing the chat HTML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mshtml;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public class UTUWebBrowserBase : WebBrowser
    {
        /// <summary>
        /// 自定义的Menu
        /// </summary>
        private UTUContextMenuStrip _contextMenu;
        /// <summary>
        /// When false, Paste and Cut are disabled each time the menu opens, which leaves only Copy
        /// usable.
        /// </summary>
        public bool IsEdit;
        /// <summary>
        /// Inline CSS margin declarations for the chat HTML; they are static, so a change applies
        /// to every instance that reads them.
        /// </summary>
        public static string TitleMargin = @"margin:0px 12px 0px 12px;";
        public static string HistoryWebBrowserMargin = @"margin:0px;";
        public static string TextMargin = @"margin:3px 3px 3px 32px;";
        public static string SendWebBrowserMargin = @"margin:2px 3px 3px 12px;";


        //TextMargin大小指定聊天对话框中的聊天呢荣左右的距离

        public static String TopBack = "<div style='background-image:url(BgDialog.png); width:100%; height:20px; filter:progid:DXImageTransform.Microsoft.AlphaImageLoader(src='BgDialog.png', sizingMethod='scale')'></div>";

        /// <summary>
        /// Returns the same menu instance that the constructor assigned to ContextMenuStrip.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip CusContextMenu
        {
            get { return _contextMenu; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UTUWebBrowserBase()
        {
            //不使用系统的右击菜单
            IsWebBrowserContextMenuEnabled = false;

            //创建右击菜单
            _contextMenu = new UTUContextMenuStrip();
            // The menu is filled before it is attached, so the browser never holds an empty strip.
            CreateContextMenu();
            ContextMenuStrip = _contextMenu;
        }


        #region 右击菜单操作
        private IHTMLDocument2 _doc;
        public IHTMLDocument2 Doc
        {
            set
            {
                // The handler attaches only to a Document that is already loaded; if Document is
                // null, the value is stored but no enabling logic runs.
                _doc = value;
                if (Document != null)
                {
                    Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
                }
            }
            get { return _doc; }
        }

        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            // A null Doc hides every item; the cast to ToolStripMenuItem holds because
            // CreateContextMenu adds only that type.
            if (_doc == null)
            {//SendWebBrowser控件没有初试化
                foreach (ToolStripMenuItem item in _contextMenu.Items)
                {
                    item.Visible = false;
                }
            }
            else
            {
                // Copy and Cut need a text selection; any other selection type, such as no
                // selection, disables both.
                if (_doc.selection != null && _doc.selection.type == "Text")
                {//选择的是文本
                    // These keys must match the Name values set in CreateContextMenu.
                    _contextMenu.Items["ContextMenuItemCopy"].Enabled = true;
                    _contextMenu.Items["contextMenuItemCut"].Enabled = true;
                }
                else
                {
                    _contextMenu.Items["ContextMenuItemCopy"].Enabled = false;
                    _contextMenu.Items["contextMenuItemCut"].Enabled = false;
                }
                _contextMenu.Items["ContextMenuItemPaste"].Enabled = true;

                // This runs after the unconditional Paste enable, so it takes effect: with IsEdit
                // false and text selected, only Copy ends up enabled.
                if (!IsEdit)
                {
                    _contextMenu.Items["ContextMenuItemPaste"].Enabled = false;
                    _contextMenu.Items["contextMenuItemCut"].Enabled = false;

                }
            }

        }

        /// <summary>
        /// 创建编辑菜单
        /// </summary>
        private void CreateContextMenu()
        {
            ToolStripMenuItem contextMenuItemCopy = new ToolStripMenuItem(TextResource.Copy);
            ToolStripMenuItem contextMenuItemPaste = new ToolStripMenuItem();
            ToolStripMenuItem contextMenuItemCut = new ToolStripMenuItem();

            // 
            // contextMenuItemCopy
            // 
            contextMenuItemCopy.Name = "ContextMenuItemCopy";
            contextMenuItemCopy.Size = new System.Drawing.Size(152, 22);
            contextMenuItemCopy.Text = TextResource.Copy;
            contextMenuItemCopy.Click += new EventHandler(contextMenuItemCopy_Click);
            // 
            // contextMenuItemPaste
            // 
            contextMenuItemPaste.Name = "ContextMenuItemPaste";
            contextMenuItemPaste.Size = new System.Drawing.Size(152, 22);
            contextMenuItemPaste.Text = TextResource.Paste;
            contextMenuItemPaste.Click += new EventHandler(contextMenuItemPaste_Click);
            // 
            // contextMenuItemCut
            // 
            contextMenuItemCut.Name = "contextMenuItemCut";
            contextMenuItemCut.Size = new System.Drawing.Size(152, 22);
            contextMenuItemCut.Text = TextResource.Cut;
            contextMenuItemCut.Click += new EventHandler(contextMenuItemCut_Click);

            // The array order sets the display order: Cut, Copy, Paste.
            _contextMenu.Items.AddRange(new ToolStripItem[] { 
            contextMenuItemCut,
            contextMenuItemCopy,
            contextMenuItemPaste});
        }
        #endregion

        private void contextMenuItemCut_Click(object sender, EventArgs e)
        {
            // Runs the browser's built-in edit command on the current selection; Paste and Copy
            // below follow the same pattern.
            Document.ExecCommand("cut", false, null);
        }

        private void contextMenuItemPaste_Click(object sender, EventArgs e)
        {
            Document.ExecCommand("paste", false, null);
        }

        private void contextMenuItemCopy_Click(object sender, EventArgs e)
        {
            Document.ExecCommand("copy", false, null);
        }

        /// <summary>
        /// 初始化自定义的编辑区域
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.WebBrowserShortcutsEnabled = false;
            this.ResumeLayout(false);
        }
    }
}
