/*
 * Draws a flat, owner-painted button whose background colour, icon and caption style follow two
 * flags, selected and hovered, with selected taking precedence over hover. Mouse enter and leave
 * set the hover flag and repaint. A click sets IsSelected, which raises SelectedChanged and
 * repaints only when the value actually changes. The control itself only ever sets the selection
 * to true, so clearing it is up to whoever sets IsSelected to false. Icon and caption are drawn
 * only when all three icons are assigned; otherwise just the background is painted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ServiceDesktop.Plugins.U8QA
{
    [DefaultEvent("SelectedChanged")]
    public partial class UCButton : UserControl
    {
        /// <summary>
        /// Backing delegate for SelectedChanged, combined and removed through the explicit
        /// add/remove accessors.
        /// </summary>
        private EventHandler _selectedchanged;
        private Image _iconnormal;
        private Image _iconselected;
        private Image _iconmouseover;
        private string _caption;
        /// <summary>
        /// Background colours picked by OnPaintBackground; the selected colour wins over the
        /// mouse-over colour when both flags are set.
        /// </summary>
        private readonly Color BackgroundNormal = Color.FromArgb(250, 250, 250);
        private readonly Color BackgroundSelected = Color.FromArgb(73, 179, 6);
        private readonly Color BackgroundMouseOver = Color.FromArgb(234, 251, 209);
        private bool _isselected = false;
        private bool _ismouseover = false;
        public UCButton()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether the page item is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _isselected; }
            set
            {
                // Assigning the current value does nothing, so a second click on an already
                // selected button raises no event and causes no repaint.
                if (_isselected != value)
                {
                    _isselected = value;
                    if (_selectedchanged != null)
                    {
                        // Raised after the field is updated, so handlers reading IsSelected
                        // already see the new value.
                        _selectedchanged(this, EventArgs.Empty);
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the icon in normal status.
        /// </summary>
        public Image IconNormal
        {
            get { return _iconnormal; }
            set { _iconnormal = value; }
        }

        /// <summary>
        /// Gets or sets the icon in selected status.
        /// </summary>
        public Image IconSelected
        {
            get { return _iconselected; }
            set { _iconselected = value; }
        }
        /// <summary>
        /// Gets or sets the icon in mouse over status
        /// </summary>
        public Image IconMouseOver
        {
            get { return _iconmouseover; }
            set { _iconmouseover = value; }
        }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// Occurs when IsSelected property value changed.
        /// </summary>
        public event EventHandler SelectedChanged
        {
            add { _selectedchanged += value; }
            remove { _selectedchanged -= value; }
        }

        /// <summary>
        /// Draw the icon and caption
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // If any one of the three icons is null, neither icon nor caption is drawn and only
            // the background shows.
            if (IconNormal != null && IconSelected != null && IconMouseOver != null)
            {
                Image icon = IconNormal;
                if (_isselected)
                {
                    icon = IconSelected;
                }
                else if (_ismouseover)
                {
                    icon = IconMouseOver;
                }
                // Vertical offset that centres the icon, e.g. Height 30 and a 16-pixel-tall icon
                // give (30-16)/2 = 7; the icon is then drawn scaled into a 16x16 box at x = 10.
                int a = (this.Height - icon.Height) / 2;
                e.Graphics.DrawImage(icon, 10, a, 16, 16);
                Brush brush;
                Font font;
                if (_isselected)
                {
                    brush = Brushes.White;
                    // A new Font is built on every paint (bold when selected, non-bold otherwise)
                    // and disposed at the end of this method.
                    font = new Font(this.Font, this.Font.Style | FontStyle.Bold);
                }
                else
                {
                    brush = Brushes.Black;
                    font = new Font(this.Font, this.Font.Style & ~FontStyle.Bold);
                }
                // Centres the caption vertically using its measured height; it starts at x = 20 +
                // icon width, e.g. 36 for a 16-pixel icon.
                float b = (this.Height - e.Graphics.MeasureString(Caption, font).Height) / 2;
                e.Graphics.DrawString(Caption, font, brush, 20 + icon.Width, b);
                if(font != null)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Draw the background of the button
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Color backgroundColor = BackgroundNormal;
            if (_isselected)
            {
                backgroundColor = BackgroundSelected;
            }
            else if (_ismouseover)
            {
                backgroundColor = BackgroundMouseOver;
            }
            // The using block disposes the brush once the fill is done, since a new one is made on
            // every background paint.
            using (Brush backgroundBrush = new SolidBrush(backgroundColor))
            {
                e.Graphics.FillRectangle(backgroundBrush, 0, 0, this.Width, this.Height);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (!_ismouseover)
            {
                _ismouseover = true;
            }
            // Repaint so OnPaintBackground and OnPaint pick up the hover colour and icon.
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (_ismouseover)
            {
                _ismouseover = false;
            }

            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Clicking only ever selects; a click on a selected button leaves it selected.
            if (!IsSelected)
            {
                IsSelected = true;
            }
        }
    }
}
