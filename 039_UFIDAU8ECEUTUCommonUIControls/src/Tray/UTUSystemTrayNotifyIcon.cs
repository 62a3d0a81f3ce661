using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tray
{
    /// <summary>
    /// The chat program's icon in the notification area. A form that shows one exposes it as its
    /// SystemTrayNotifyIcon property; after a change of language the form's ApplyResource calls
    /// ApplyResource here, which reads the menu's texts again from the resources of the type that
    /// ResourceType names (by item name).
    /// </summary>
    public class UTUSystemTrayNotifyIcon : Component
    {
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();

        public UTUSystemTrayNotifyIcon()
        {
            _notifyIcon.DoubleClick += (sender, e) => OnDoubleClick(e);
        }

        public UTUSystemTrayNotifyIcon(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event EventHandler DoubleClick;

        public Type ResourceType { get; set; }

        public Icon Icon
        {
            get { return _notifyIcon.Icon; }
            set { _notifyIcon.Icon = value; }
        }

        public string Text
        {
            get { return _notifyIcon.Text; }
            set { _notifyIcon.Text = value; }
        }

        public bool Visible
        {
            get { return _notifyIcon.Visible; }
            set { _notifyIcon.Visible = value; }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get { return _notifyIcon.ContextMenuStrip; }
            set { _notifyIcon.ContextMenuStrip = value; }
        }

        public void ApplyResource()
        {
            if (ResourceType == null || ContextMenuStrip == null)
            {
                return;
            }
            ComponentResourceManager resources = new ComponentResourceManager(ResourceType);
            foreach (ToolStripItem item in ContextMenuStrip.Items)
            {
                resources.ApplyResources(item, item.Name);
            }
        }

        protected virtual void OnDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _notifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
