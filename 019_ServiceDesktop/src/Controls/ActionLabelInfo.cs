/*
 * Describes two kinds of label: link-style labels that run an action on click and change color
 * while the mouse is over them, and red warning labels; both build their controls through
 * LabelInfo.CreateControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ServiceDesktop.Controls
{
    public class ActionLabelInfo : LabelInfo
    {
        static readonly Color _normalColor = Color.FromArgb(34, 148, 229);
        static readonly Color _activeColor = Color.FromArgb(101, 173, 234);
        /// <summary>
        /// Starts in the normal link color and passes the action on, so the base class shows a hand
        /// cursor when the action is not null.
        /// </summary>
        public ActionLabelInfo(string text, Action action):base(text, _normalColor, action)
        {
        }

        public override Label CreateControl(int x)
        {
            Label label = base.CreateControl(x);
            // Hover handlers are added to each new label and switch its color between the normal
            // and active values.
            label.MouseEnter += label_MouseEnter;
            label.MouseLeave += label_MouseLeave;

            return label;
        }

        void label_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.ForeColor = _normalColor;
        }

        void label_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.ForeColor = _activeColor;
        }
    }

    public class WarningLabelInfo : LabelInfo
    {
        static readonly Color _warningColor = Color.FromArgb(255, 0, 0);
        public WarningLabelInfo(string text): base(text, _warningColor)
        {
        }
    }
}
