/*
 * Menu item that carries two extra settable properties, MenuItemStyle and BackColor2, which the
 * item itself never reads; every constructor passes its arguments straight to ToolStripMenuItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    public class ToolStripMenuItemEx:ToolStripMenuItem
    {
        public ToolStripMenuItemEx(){}
        public ToolStripMenuItemEx(String text):base(text){}
        public ToolStripMenuItemEx(Image image):base(image){}
        public ToolStripMenuItemEx(String text, Image image):base(text, image){}
        public ToolStripMenuItemEx(String text, Image image, EventHandler onClick):base(text, image, onClick){}
        public ToolStripMenuItemEx(String text, Image image, params ToolStripItem[] dropDownItems):base(text, image, dropDownItems){}
        public ToolStripMenuItemEx(String text, Image image, EventHandler onClick, String name)
            : base(text, image, onClick, name) { }
        /// <summary>
        /// The base overload taking shortcut keys has no name parameter, so Name is assigned after
        /// base construction.
        /// </summary>
        public ToolStripMenuItemEx(String text, Image image, EventHandler onClick, String name, Keys shortcutKeys)
            : base(text, image, onClick, shortcutKeys){ Name = name; }

        public MenuItemStyle MenuItemStyle { get; set; }
        public Color BackColor2 { get; set; }
    }
}
