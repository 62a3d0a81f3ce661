// Stand-in for the commercial DotNetMagic control library (namespace Crownwood.DotNetMagic.Controls):
// the tabbed groups of the portal's main frame, over WinForms. One leaf holds all pages; its tab
// control shows a strip of page buttons (click selects, right click opens the page context menu) with
// a close button for the selected page, and the selected page below. Written from the callers in 043;
// called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>A page: a panel that holds one control, with the title shown on its tab.</summary>
    public class TabPage : Panel
    {
        private string _title;
        private Control _control;
        private bool _selected;

        public TabPage()
        {
            Dock = DockStyle.Fill;
        }

        public TabPage(string title, Control control) : this()
        {
            Title = title;
            Control = control;
        }

        internal TabControl Owner { get; set; }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                if (Owner != null)
                    Owner.RefreshHeader();
            }
        }

        public Control Control
        {
            get { return _control; }
            set
            {
                if (_control != null && !_control.IsDisposed)
                    Controls.Remove(_control);
                _control = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                }
            }
        }

        /// <summary>Setting it on a page not yet added selects the page when it is added.</summary>
        public bool Selected
        {
            get { return Owner != null ? Owner.SelectedTab == this : _selected; }
            set
            {
                _selected = value;
                if (value && Owner != null)
                    Owner.SelectedTab = this;
            }
        }
    }

    public class TabPageCollection : IEnumerable
    {
        private readonly List<TabPage> _pages = new List<TabPage>();
        private readonly TabControl _owner;

        internal TabPageCollection(TabControl owner)
        {
            _owner = owner;
        }

        public int Count { get { return _pages.Count; } }
        public TabPage this[int index] { get { return _pages[index]; } }
        public bool Contains(TabPage page) { return _pages.Contains(page); }
        public int IndexOf(TabPage page) { return _pages.IndexOf(page); }

        public TabPage Add(TabPage page)
        {
            _pages.Add(page);
            _owner.OnPageAdded(page);
            return page;
        }

        public void Remove(TabPage page)
        {
            int index = _pages.IndexOf(page);
            if (index < 0)
                return;
            _pages.RemoveAt(index);
            _owner.OnPageRemoved(page, index);
        }

        public IEnumerator GetEnumerator() { return _pages.ToList().GetEnumerator(); }
    }

    public class TabControl : Control
    {
        private readonly ToolStrip _header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        private TabPage _selected;

        public TabControl()
        {
            TabPages = new TabPageCollection(this);
            Controls.Add(_body);
            Controls.Add(_header);
        }

        public TabPageCollection TabPages { get; private set; }

        /// <summary>Raised when the selected page changes.</summary>
        public event EventHandler SelectionChanged;

        internal event Action<TabPage> CloseClicked;
        internal event Action<TabPage, Point> ContextMenuRequested;

        public TabPage SelectedTab
        {
            get { return _selected; }
            set
            {
                if (value == _selected || (value != null && !TabPages.Contains(value)))
                    return;
                _selected = value;
                foreach (TabPage page in TabPages)
                    page.Visible = page == value;
                if (value != null)
                    value.BringToFront();
                RefreshHeader();
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
        }

        internal void OnPageAdded(TabPage page)
        {
            bool selected = page.Selected;
            page.Owner = this;
            page.Visible = false;
            _body.Controls.Add(page);
            if (_selected == null || selected)
                SelectedTab = page;
            else
                RefreshHeader();
        }

        internal void OnPageRemoved(TabPage page, int index)
        {
            page.Owner = null;
            _body.Controls.Remove(page);
            if (page == _selected)
            {
                _selected = null;
                if (TabPages.Count > 0)
                    SelectedTab = TabPages[Math.Min(index, TabPages.Count - 1)];
                else
                {
                    RefreshHeader();
                    if (SelectionChanged != null)
                        SelectionChanged(this, EventArgs.Empty);
                }
            }
            else
                RefreshHeader();
        }

        internal void RefreshHeader()
        {
            _header.Items.Clear();
            foreach (TabPage page in TabPages)
            {
                TabPage target = page;
                var button = new ToolStripButton(page.Title) { Checked = page == _selected };
                button.MouseUp += (s, e) =>
                {
                    if (e.Button == MouseButtons.Right && ContextMenuRequested != null)
                    {
                        SelectedTab = target;
                        ContextMenuRequested(target, PointToClient(Cursor.Position));
                    }
                };
                button.Click += (s, e) => SelectedTab = target;
                _header.Items.Add(button);
            }
            if (_selected != null)
            {
                var close = new ToolStripButton("×") { Alignment = ToolStripItemAlignment.Right, ToolTipText = "Close" };
                close.Click += (s, e) => { if (CloseClicked != null) CloseClicked(_selected); };
                _header.Items.Add(close);
            }
        }
    }

    public class TabGroupLeaf
    {
        internal TabGroupLeaf()
        {
            TabControl = new TabControl { Dock = DockStyle.Fill };
        }

        public TabControl TabControl { get; private set; }
        public TabPageCollection TabPages { get { return TabControl.TabPages; } }
    }

    public class TGCloseRequestEventArgs : EventArgs
    {
        public TGCloseRequestEventArgs(TabPage tabPage)
        {
            TabPage = tabPage;
        }

        public TabPage TabPage { get; private set; }
        public bool Cancel { get; set; }
    }

    public class TGContextMenuEventArgs : EventArgs
    {
        public TGContextMenuEventArgs(TabPage tabPage, PopupMenu contextMenu)
        {
            TabPage = tabPage;
            ContextMenu = contextMenu;
        }

        public TabPage TabPage { get; private set; }
        public PopupMenu ContextMenu { get; private set; }
    }

    /// <summary>
    /// The tab area: a single leaf. A page closed by the user (close button or the context menu's
    /// Close) raises PageCloseRequest, which may cancel, then PageClosed once it is removed; a page
    /// removed through TabPages raises neither. PageChanged follows every change of the active page.
    /// </summary>
    public class TabbedGroups : Control
    {
        public delegate void PageChangeHandler(TabbedGroups tg, TabPage tp);
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);
        public delegate void PageClosedHandler(TabbedGroups tg, TGCloseRequestEventArgs e);
        public delegate void PageContextMenuHandler(TabbedGroups tg, TGContextMenuEventArgs e);

        public event PageChangeHandler PageChanged;
        public event PageCloseRequestHandler PageCloseRequest;
        public event PageClosedHandler PageClosed;
        public event PageContextMenuHandler PageContextMenu;

        private readonly TabGroupLeaf _leaf = new TabGroupLeaf();

        public TabbedGroups()
        {
            Controls.Add(_leaf.TabControl);
            _leaf.TabControl.SelectionChanged += (s, e) =>
            {
                if (PageChanged != null)
                    PageChanged(this, _leaf.TabControl.SelectedTab);
            };
            _leaf.TabControl.CloseClicked += page => ClosePage(page);
            _leaf.TabControl.ContextMenuRequested += ShowContextMenu;
        }

        public TabGroupLeaf ActiveLeaf { get { return _leaf; } }
        public TabPage ActiveTabPage { get { return _leaf.TabControl.SelectedTab; } }
        public TabGroupLeaf FirstLeaf() { return _leaf; }
        /// <summary>
        /// This stub always returns null because it has a single leaf. The library's TabbedGroups
        /// can hold several leaves, which NextLeaf walks in turn.
        /// </summary>
        public TabGroupLeaf NextLeaf(TabGroupLeaf leaf) { return null; }

        /// <summary>Closes a page as the user does; false when a handler cancelled it.</summary>
        public bool ClosePage(TabPage page)
        {
            var e = new TGCloseRequestEventArgs(page);
            if (PageCloseRequest != null)
                PageCloseRequest(this, e);
            if (e.Cancel)
                return false;
            _leaf.TabPages.Remove(page);
            if (PageClosed != null)
                PageClosed(this, e);
            return true;
        }

        /// <summary>The page's context menu: Close, then what the PageContextMenu handlers add.</summary>
        public PopupMenu CreateContextMenu(TabPage page)
        {
            var menu = new PopupMenu();
            var close = new MenuCommand("Close");
            close.Click += (s, e) => ClosePage(page);
            menu.MenuCommands.Add(close);
            if (PageContextMenu != null)
                PageContextMenu(this, new TGContextMenuEventArgs(page, menu));
            return menu;
        }

        private void ShowContextMenu(TabPage page, Point location)
        {
            CreateContextMenu(page).ToContextMenuStrip().Show(_leaf.TabControl, location);
        }
    }
}
