// Part of the Infragistics stand-in (see Win.cs): panel, label, progress bar, tool tips and the
// tool-bar manager of Infragistics.Win.Misc, UltraWinProgressBar, UltraWinToolTip and
// UltraWinToolbars, over their WinForms counterparts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A panel whose child controls go into its client area.</summary>
    public class UltraPanel : Panel
    {
        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
            Controls.Add(ClientArea);
            Appearance = new Appearance();
        }

        public Panel ClientArea { get; private set; }
        public Appearance Appearance { get; set; }
    }

    public class UltraLabel : Label
    {
        public UltraLabel()
        {
            Appearance = new Appearance();
        }

        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial }

    public class UltraProgressBar : ProgressBar
    {
        public UltraProgressBar()
        {
            Appearance = new Appearance();
            FillAppearance = new Appearance();
        }

        public Appearance Appearance { get; set; }
        public Appearance FillAppearance { get; set; }
        /// <summary>
        /// Style, BorderStyle and the appearances are only stored; the bar draws as a plain
        /// WinForms ProgressBar, not segmented or filled as the library's can.
        /// </summary>
        public new ProgressBarStyle Style { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public string ToolTipText { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public string ToolTipTitle { get; set; }
        public DefaultableBoolean Enabled { get; set; }
    }

    /// <summary>Tool tips set per control and shown on request, through a WinForms ToolTip.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly Dictionary<Control, UltraToolTipInfo> _infos = new Dictionary<Control, UltraToolTipInfo>();
        private readonly ToolTip _toolTip = new ToolTip();
        private Control _shown;

        public UltraToolTipManager()
        {
        }

        public UltraToolTipManager(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public ToolTipDisplayStyle DisplayStyle { get; set; }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            _infos[control] = info;
        }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            return _infos.TryGetValue(control, out info) ? info : null;
        }

        public void ShowToolTip(Control control)
        {
            UltraToolTipInfo info = GetUltraToolTip(control);
            if (info == null)
            {
                return;
            }
            _toolTip.IsBalloon = DisplayStyle == ToolTipDisplayStyle.BalloonTip;
            _toolTip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            Point point = control.PointToClient(Control.MousePosition);
            // ToolTipImage and Enabled are never read in this stub; the library shows the image
            // and gives no tip when Enabled is False.
            _toolTip.Show(info.ToolTipText, control, point.X + 12, point.Y + 12);
            _shown = control;
        }

        public void HideToolTip()
        {
            if (_shown != null)
            {
                _toolTip.Hide(_shown);
                _shown = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>The tool-bar manager of a form; the chat controls only place it, so it holds its settings.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager()
        {
        }

        public UltraToolbarsManager(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public int DesignerFlags { get; set; }
        public ContainerControl DockWithinContainer { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
