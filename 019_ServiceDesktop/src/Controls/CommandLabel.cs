using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// A link-like label: a click executes Command with CommandParameter; the text takes
    /// MouseOverColor while the mouse is over it and NormalColor otherwise.
    /// </summary>
    public class CommandLabel : Label
    {
        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public Color MouseOverColor { get; set; }

        private Color _normalColor;
        public Color NormalColor
        {
            get { return _normalColor; }
            set { _normalColor = value; ForeColor = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!MouseOverColor.IsEmpty) ForeColor = MouseOverColor;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!_normalColor.IsEmpty) ForeColor = _normalColor;
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (Command != null)
                Command.Execute(CommandParameter);
            base.OnClick(e);
        }
    }
}
