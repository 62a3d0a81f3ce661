/*
 * Hosts a drop-down-list ComboBoxEx inside a tool strip so it can sit among other tool strip
 * items. The combo box is created in the base constructor call, reached through the lazily cast
 * ToolStripComboBox property, and given a back reference to this host. Its SelectedIndexChanged is
 * re-raised as this item's own event for as long as the host has subscribed to the control's
 * events, and Items hands out the combo box's item collection directly.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UFIDA.U8.Portal.Controls.ComboBoxEx;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>
    /// 下拉框
    /// </summary>
    [DefaultProperty("Value")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripComboBoxButton : ToolStripControlHost
    {
        private ToolStripComboBoxControl toolStripComboBox;

        public ToolStripComboBoxButton()
            : base(new ToolStripComboBoxControl())
        {
            Initialize(string.Empty);
        }

        public ToolStripComboBoxButton(string text)
            : base(new ToolStripComboBoxControl())
        {
            Initialize(text);
        }

        private void Initialize(String text)
        {
            Text = text ;
            ToolStripComboBox.Owner = this;
        }

        /// <summary>
        /// Caches the cast of the hosted Control on first access; the cast yields null if the
        /// hosted control is not a ToolStripComboBoxControl.
        /// </summary>
        private ToolStripComboBoxControl ToolStripComboBox
        {
            get
            {
                if (toolStripComboBox == null)
                {
                    toolStripComboBox = Control as ToolStripComboBoxControl;
                }
                return toolStripComboBox;
            }
        }

        /// <summary>
        /// Attaching the forwarding handler here ties it to the base host's own subscribe and
        /// unsubscribe cycle, so it is removed together with the other control events.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            ToolStripComboBox.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            ToolStripComboBox.SelectedIndexChanged -= new EventHandler(OnSelectedIndexChanged);
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Raised with the inner combo box as sender rather than this host, so handlers that cast
        /// the sender receive the combo box.
        /// </summary>
        private void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(ToolStripComboBox, e);
            }
        }

        public ComboBox.ObjectCollection Items
        {
            get
            {
                return ToolStripComboBox.Items;
            }
        }

        /// <summary>
        /// Combo box fixed to DropDownList style, so no free text can be typed, with an initial
        /// size of 120 by 22; Owner only stores the hosting item.
        /// </summary>
        private class ToolStripComboBoxControl : UFIDA.U8.Portal.Controls.ComboBoxEx.ComboBoxEx
        {
            private ToolStripComboBoxButton owner;
            public ToolStripComboBoxControl()
            {
                DropDownStyle = ComboBoxStyle.DropDownList;
                this.Width = 120;
                this.Height = 22;
            }

            public ToolStripComboBoxButton Owner
            {
                get { return owner; }
                set { owner = value; }
            }
        }
    }
}
