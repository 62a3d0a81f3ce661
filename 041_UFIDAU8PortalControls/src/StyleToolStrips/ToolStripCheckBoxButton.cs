/*
 * A tool strip button that draws its check mark as an image, chosen from four resource images by
 * its CheckState and by whether the mouse is over it. Mouse enter and left mouse up set the hover
 * state, mouse leave and every CheckedChanged reset it to normal, and left mouse down sets
 * pressed; each change goes through UpdateButtonState, which picks the image and repaints. The
 * public Image setter only accepts a value while no image is set, so after Initialize assigns the
 * default image, outside assignments are ignored and state images reach the base property through
 * SetImage.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>
    /// 带check状态的按钮
    /// </summary>
    [DefaultProperty("Value")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripCheckBoxButton:ToolStripButton
    {
        /// <summary>
        /// Last state passed to UpdateButtonState; only Hover affects the image choice, while
        /// Normal and Pressed both fall through to the plain checked or unchecked image.
        /// </summary>
        private ControlState _buttonState;

        public ToolStripCheckBoxButton()
        {
            Initialize(string.Empty);
        }

        public ToolStripCheckBoxButton(string text)
        {
            Initialize(text);
        }

        private void Initialize(String text)
        {
            Text = text;
            Image = Properties.Resources.toolbar_checkbox;
            // Resetting to Normal on each check change makes the image follow the new CheckState
            // at once, even while the mouse is still over the button.
            CheckedChanged +=new EventHandler(ToolStripCheckBoxButton_CheckedChanged);
        }

        void ToolStripCheckBoxButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonState(ControlState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UpdateButtonState(ControlState.Pressed);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UpdateButtonState(ControlState.Hover);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateButtonState(ControlState.Normal);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateButtonState(ControlState.Hover);
        }

        private void UpdateButtonState(ControlState state)
        {
            // Mapping: Hover with Checked gives select_hover, Hover unchecked gives hover,
            // otherwise Checked gives select and unchecked the plain image; for example, a left
            // press on a checked item shows select until the release switches it to select_hover.
            Image image = Properties.Resources.toolbar_checkbox;
            _buttonState = state;
            if (_buttonState == ControlState.Hover)
            {
                if (this.CheckState == CheckState.Checked)
                {
                    image = Properties.Resources.toolbar_checkbox_select_hover;
                }
                else
                {
                    image = Properties.Resources.toolbar_checkbox_hover;

                }
            }
            else if(this.CheckState == CheckState.Checked)
            {
                image = Properties.Resources.toolbar_checkbox_select;
            }
            else
            {
                image = Properties.Resources.toolbar_checkbox;
            }
            SetImage(image);
            Invalidate();
        }

        /// <summary>
        /// Writes the base property directly, bypassing the overridden setter that ignores
        /// assignments once an image exists.
        /// </summary>
        private void SetImage(Image image)
        {
            base.Image = image;
        }

        public override Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                // Only the first non-null assignment sticks; while the image is still null a later
                // assignment can still set it.
                if (base.Image == null)
                {
                    base.Image = value;
                }
            }
        }
    }
}
