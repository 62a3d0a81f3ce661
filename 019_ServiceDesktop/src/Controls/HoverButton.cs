/*
 * Draws a button from images instead of standard control painting: first a background image, then
 * a normal or hover image, each stretched over the client area. Both state images come from
 * ImgGroup, which ImageUtils.SplitBitmap cuts using the control's current width and height; the
 * first piece becomes the normal image and the second the hover image. Mouse enter, mouse leave
 * and enabled changes only flip state and repaint. The image setters request a repaint only once
 * the first paint has happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    [DefaultEvent("Click")]
    public class HoverButton : CommandUserControl
    { 
        #region Image and Background
        Image _normalImage; 
        Image NormalImage
        {
            get
            {
                return _normalImage;
            }
            set
            {
                _normalImage = value;
                // Until the first OnPaint no repaint is requested, and that first paint draws
                // whatever images are set by then.
                if (_painted)
                    Invalidate();
            }
        }

        Image _mouseOverImage; 
        Image MouseOverImage
        {
            get
            {
                return _mouseOverImage;
            }
            set
            {
                _mouseOverImage = value;
                if (_painted)
                    Invalidate();
            }
        }

        Bitmap _imgGroup = null;
        public Bitmap ImgGroup
        {
            get
            {
                return _imgGroup;
            }
            set
            {
                _imgGroup = value; 
                // The split depends on Width and Height, so a group set before the final size is
                // split again in OnSizeChanged.
                SplitImageGroup();
            }
        }

        Image _backgroundImage;
        public Image BackgroundImage 
        {
            get
            {
                return _backgroundImage;
            }
            set
            {
                _backgroundImage = value;
                if (_painted)
                    Invalidate();
            }
        } 
 
        #endregion
 
        public HoverButton()
        {  
            // User painting with double buffering lets OnPaint draw every pixel off-screen, which
            // avoids flicker when the hover state changes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                  
            this.BackColor = Color.Transparent; 
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SplitImageGroup();
        }

        bool _painted = false;
        protected override void OnPaint(PaintEventArgs e)
        {  
            if (!_painted)
                _painted = true;
              
            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, ClientRectangle);

            // A disabled button always shows the normal image, even while the mouse is over it.
            Image img = _mouseOver && Enabled ? MouseOverImage : NormalImage;

            if (img != null)
                e.Graphics.DrawImage(img, ClientRectangle);

        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        bool _mouseOver = false;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }
  
        void SplitImageGroup()
        {
            if (ImgGroup != null)
            {
                var imgs = ImageUtils.SplitBitmap(ImgGroup, Width, Height);

                // With fewer than two pieces, both state images are cleared and only the
                // background is drawn; a null group leaves the current images as they are.
                if (imgs.Count >= 2)
                {
                    NormalImage = imgs[0];
                    MouseOverImage = imgs[1];
                }
                else
                {
                    NormalImage = null;
                    MouseOverImage = null;
                }
            }
        } 
    }
}
