/*
 * Hosts an InnerToolStrip inside another tool strip so several items can be grouped and laid out
 * as one item. Items, SuspendLayout and ResumeLayout all pass straight through to the inner strip.
 * The explicit IDisposable.Dispose clears the inner items before disposing the inner strip and the
 * hosted control.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    [DefaultProperty("Value")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripItemGroup : ToolStripControlHost, IDisposable
    {
        /// <summary>
        /// Yields null if the hosted control is not an InnerToolStrip; the constructor always hosts
        /// one.
        /// </summary>
        internal InnerToolStrip ToolStrip
        {
            get
            {
                return base.Control as InnerToolStrip;
            }
        }

        public ToolStripItemGroup()
            : base(new InnerToolStrip())
        {
            // Offsets the inner strip 5 pixels from the left edge of the host.
            ToolStrip.Margin = new Padding(5, 0, 0, 0);
        }

        public ToolStripItemCollection Items
        {
            get
            {
                return ToolStrip.Items;
            }
        }
        #region IDisposable 成员

        public void SuspendLayout()
        {
            ToolStrip.SuspendLayout();
        }

        public void ResumeLayout(bool perfomLayout)
        {
            ToolStrip.ResumeLayout(perfomLayout);
        }

        public void ResumeLayout()
        {
            ToolStrip.ResumeLayout();
        }

        /// <summary>
        /// Runs only when called through the IDisposable interface; calling Dispose on the item
        /// directly goes to the inherited disposal instead.
        /// </summary>
        void IDisposable.Dispose()
        {
            ToolStrip.Items.Clear();
            ((IDisposable)ToolStrip).Dispose();
            base.Control.Dispose();
        }

        #endregion
    }
}
