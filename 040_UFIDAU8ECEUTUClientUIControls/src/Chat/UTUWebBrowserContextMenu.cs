/*
 * A ContextMenuStrip whose parameterless constructor builds a single item, MenuCopy, and gives it
 * an image, resource text and a click handler. The constructor that takes a container only
 * registers the menu with that container and runs InitializeComponent, so menus made through that
 * overload have no items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUResources;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public partial class UTUWebBrowserContextMenu : ContextMenuStrip
    {
        public ToolStripMenuItem MenuCopy;
        /// <summary>
        /// The click handler reads this; when it is null or empty the handler returns at once.
        /// </summary>
        public string CopyString;

        public UTUWebBrowserContextMenu()
        {
            //初始化菜单
            InitializeComponent();

            this.MenuCopy = new ToolStripMenuItem();
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MenuCopy });

            this.MenuCopy.Image = UTUResource.img_addGroup;
            this.MenuCopy.Name = "MenuCopy";
            this.MenuCopy.Size = new System.Drawing.Size(142, 22);
            this.MenuCopy.Text = TextResource.MenuCopy;
            this.MenuCopy.Click += new EventHandler(MenuCopy_Click);
        }

        void MenuCopy_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CopyString))
            {
                return;
            }
        }

        public UTUWebBrowserContextMenu(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

        }
    }
}
