// Stand-in for the commercial DotNetMagic control library (namespaces Crownwood.DotNetMagic.Common and
// .Menus): menu commands and the pop-up menu that the tab groups show, over WinForms' ContextMenuStrip.
// Written from the callers in 043; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        IDE,
        Plain,
    }
}

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>A menu entry; the text "-" makes a separator.</summary>
    public class MenuCommand
    {
        public MenuCommand()
        {
            Visible = true;
            Enabled = true;
        }

        public MenuCommand(string text) : this()
        {
            Text = text;
        }

        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }

        public event EventHandler Click;

        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        internal ToolStripItem ToItem()
        {
            if (Text == "-")
                return new ToolStripSeparator();
            var item = new ToolStripMenuItem(Text, Image) { Visible = Visible, Enabled = Enabled, Checked = Checked };
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }

    public class MenuCommandCollection : IEnumerable
    {
        private readonly List<MenuCommand> _items = new List<MenuCommand>();

        public int Count { get { return _items.Count; } }
        public MenuCommand this[int index] { get { return _items[index]; } }
        public MenuCommand Add(MenuCommand command) { _items.Add(command); return command; }
        public void AddRange(MenuCommand[] commands) { _items.AddRange(commands); }
        public void Insert(int index, MenuCommand command) { _items.Insert(index, command); }
        public void Remove(MenuCommand command) { _items.Remove(command); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>A context menu: its commands are shown as a ContextMenuStrip.</summary>
    public class PopupMenu
    {
        public PopupMenu()
        {
            MenuCommands = new MenuCommandCollection();
        }

        public MenuCommandCollection MenuCommands { get; private set; }

        public ContextMenuStrip ToContextMenuStrip()
        {
            var strip = new ContextMenuStrip();
            foreach (MenuCommand command in MenuCommands)
                strip.Items.Add(command.ToItem());
            return strip;
        }
    }
}
