/*
 * Split button that tracks which half the mouse is over so drawing code can read IsButtonSelected
 * and IsDropDownButtonSelected. Moves inside ButtonBounds select the main button, any other move
 * selects the drop-down part, and leaving clears both; each change invalidates the item. The
 * explicit IDisposable.Dispose also disposes the assigned Image before the base disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    public class ToolStripSplitButtonEx : ToolStripSplitButton, IDisposable
    {
        public ToolStripSplitButtonEx() { }
        public ToolStripSplitButtonEx(String text, Image image)
            : base(text, image) { }
        public ToolStripSplitButtonEx(String text)
            : this(text, null) { }
        public ToolStripSplitButtonEx(Image image)
            : this(string.Empty, image) { }

        /// <summary>
        /// Both flags also have public setters, so other code can override the mouse-derived values
        /// until the next move or leave.
        /// </summary>
        private bool isButotnSelected = false;
        private bool isDropDownButtonSelected = false;
        public bool IsButtonSelected
        {
            get
            {
                return isButotnSelected;
            }
            set
            {
                isButotnSelected = value;
            }
        } 
        
        public bool IsDropDownButtonSelected
        {
            get
            {
                return isDropDownButtonSelected;
            }
            set
            {
                isDropDownButtonSelected = value;
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            // Flags are set before base.OnMouseMove, so MouseMove handlers already see the new
            // values; any point outside ButtonBounds, including the arrow area, counts as the
            // drop-down part.
            if (ButtonBounds.Contains(mea.Location))
            {
                isButotnSelected = true;
                IsDropDownButtonSelected = false;
            }
            else
            {
                isButotnSelected = false;
                IsDropDownButtonSelected = true;
            }
            Invalidate();
            base.OnMouseMove(mea);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsButtonSelected = false;
            IsDropDownButtonSelected = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        #region IDisposable 成员

        /// <summary>
        /// The Image object is disposed together with the item, so it should not be an image still
        /// needed elsewhere.
        /// </summary>
        void IDisposable.Dispose()
        {
            //释放Image占用的资源
            if (Image != null)
            {
                Image.Dispose();
            }

            base.Dispose();
        }

        #endregion
    }
}
