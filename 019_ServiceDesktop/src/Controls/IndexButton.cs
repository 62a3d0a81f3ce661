/*
 * A 9-by-9 transparent control that draws one of two images cut from a resource bitmap, picking
 * the image by its IsSelected flag. The constructor loads both images once. The property setters
 * invalidate the control on change, so OnPaint redraws with the matching image.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    // 9x9
    public class IndexButton : UserControl
    {
        public IndexButton()
        {
            InitializeComponent();
            // The size is fixed before the split because Width and Height below set the size of
            // each piece.
            this.Size = new Size(9, 9);

            List<Image> list = ImageUtils.SplitBitmap(ServiceDesktop.MainWorkbench.Properties.Resources.btn_Circle_9, this.Width, this.Height);
            // With fewer than two pieces both images stay null, and OnPaint then draws only the
            // transparent background.
            if (list.Count < 2) return;
            this._normalImg = list[0];
            this._selectedImg = list[1];
        }

        private IContainer components = null;
        private Image _normalImg = null;
        private Image _selectedImg = null;
        private bool _isSelected = false;
        private int _index = 0;
        #region "Property"

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Equal values return early, so assigning the same value again does not force a
                // repaint; Index works the same way.
                if (_isSelected == value) return;
                _isSelected = value;
                this.Invalidate();
            }
        }
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value) return;
                _index = value;
                this.Invalidate();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "IndexButton";
            this.Size = new Size(9, 9);
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image img = this.IsSelected ? _selectedImg : _normalImg;
            if (img != null)
                e.Graphics.DrawImage(img, this.ClientRectangle);
        }
    }
}
