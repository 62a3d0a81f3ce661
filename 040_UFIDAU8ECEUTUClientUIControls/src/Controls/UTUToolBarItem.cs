/*
 * Draws one toolbar entry: a panel holding a picture and a text label, with three looks (normal,
 * hot while hovered, selected), each made of a fore color plus either a background image or, when
 * no image is set, a back color. The designer routes mouse down, enter and leave on the panel,
 * label and picture to the private handlers here. These handlers switch the look and then raise
 * the control's own events so a container sees them. Becoming selected raises MouseClick, which is
 * how the toolbar learns to clear other items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    [Serializable]
    public partial class UTUToolBarItem : UserControl
    {
        private Image _leftImage;
        private string _text;

        /// <summary>
        /// Default Color values are empty and report Name "0"; the toolbar treats that as unset and
        /// fills in its own colors.
        /// </summary>
        private Color _normalBackColor=new Color();
        private Color _hotBackColor = new Color();
        private Color _selectBackColor = new Color();

        private Image _normalBackground;
        private Image _hotBackground;
        private Image _selectBackGround;

        private Color _normalForeColor = new Color();
        private Color _hotForeColor = new Color();
        private Color _selectedForeColor = new Color();

        private bool _selected=false;

        public UTUToolBarItem()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            this.panelMain.BackgroundImageLayout = ImageLayout.Stretch;
            // A fresh GUID per item lets the toolbar tell the clicked item apart from the others.
            this.Id = System.Guid.NewGuid().ToString();
        }

        public string Id { set; get; }

        public Image LeftImage
        {
            get
            {
                return _leftImage;
            }
            set
            {
                _leftImage = value;
                this.picImage.Image = value;
            }
        }

        /// <summary>
        /// Stores the text and shows it in the label.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                this.lblText.Text = value;
            }
        }


        /// <summary>
        /// Unlike the hot and selected values, the normal back color and background image are
        /// pushed to the panel at once.
        /// </summary>
        public System.Drawing.Color NormalBackColor
        {
            get { return _normalBackColor; }
            set { 
                _normalBackColor = value;
                this.panelMain.BackColor = value;
            }
        }

        public System.Drawing.Color HotBackColor
        {
            get { return _hotBackColor; }
            set { _hotBackColor = value; }
        }

        public System.Drawing.Color SelectBackColor
        {
            get { return _selectBackColor; }
            set { _selectBackColor = value; }
        }

        public Image NormalBackground
        {
            get
            {
                return _normalBackground;
            }
            set
            {
                _normalBackground = value;
                this.panelMain.BackgroundImage = value;
            }
        }

        public Image HotBackground
        {
            get
            {
                return _hotBackground;
            }
            set
            {
                _hotBackground = value;
            }
        }

        public Image SelectBackGround
        {
            get
            {
                return _selectBackGround;
            }
            set
            {
                _selectBackGround = value;
            }
        }

        /// <summary>
        /// True applies the selected look and raises MouseClick with null event data, so listeners
        /// must accept a null argument. False applies the normal look even while the pointer is
        /// over the item.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                if (value)
                {
                    this.SetSelectBackground();
                    this.OnMouseClick(null);
                }
                else
                    this.SetNormalBackground();
            }
        }

        public System.Drawing.Color NormalForeColor
        {
            get { return _normalForeColor; }
            set { _normalForeColor = value;
            this.lblText.ForeColor = value;
            }
        }

        public System.Drawing.Color HotForeColor
        {
            get { return _hotForeColor; }
            set { _hotForeColor = value; }
        }

        public System.Drawing.Color SelectedForeColor
        {
            get { return _selectedForeColor; }
            set { _selectedForeColor = value; }
        }

        /// <summary>
        /// The Selected setter first raises MouseClick with null data; then MouseDown and
        /// MouseClick are raised with the real data, so a MouseClick listener runs twice per press.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            this.Selected = true;
            this.OnMouseDown(e);
            this.OnMouseClick(e);
        }

        /// <summary>
        /// A selected item keeps its selected look while hovered.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            if (!this.Selected)
                this.SetHotBackground();
            this.OnMouseEnter(e);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            if (!this.Selected)
                this.SetNormalBackground();
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// With a hot image only the image changes and the panel's back color stays as last
        /// applied. Without one the image is cleared so the back color shows.
        /// </summary>
        private void SetHotBackground()
        {
            this.lblText.ForeColor = _hotForeColor;
            if (_hotBackground != null)
                this.panelMain.BackgroundImage = _hotBackground;
            else
            {
                this.panelMain.BackgroundImage = null;
                this.panelMain.BackColor = _hotBackColor;
            }
        }

        /// <summary>
        /// Same image-or-color rule, using the selected values.
        /// </summary>
        private void SetSelectBackground()
        {
            this.lblText.ForeColor = _selectedForeColor;
            if (_selectBackGround != null)
                this.panelMain.BackgroundImage = _selectBackGround;
            else
            {
                this.panelMain.BackgroundImage = null;
                this.panelMain.BackColor = _selectBackColor;
            }
        }

        private void SetNormalBackground()
        {
            this.lblText.ForeColor = _normalForeColor;
            if (_normalBackground != null)
                this.panelMain.BackgroundImage = _normalBackground;
            else
            {
                this.panelMain.BackgroundImage = null;
                this.panelMain.BackColor = _normalBackColor;
            }
        }
    }
}
