/*
 * An image button: a picture box shows one of three state images (normal, hover or pressed), and
 * the hidden label's text is drawn over it in the color for that state. Mouse events from both the
 * picture box and the label go to the same handlers. Each handler first sets the state's stored
 * image and then calls LoadBitmap, which copies the current image and draws the caption at the
 * label's bounds. A click on either child is raised as this control's own Click event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    public partial class LoginButton : UserControl, IUTUResource
    {
        private string _text;
        /// <summary>
        /// Default state images come from the theme. The image properties can replace them, and
        /// ApplyResource reloads these defaults.
        /// </summary>
        private Image _normalImage = Theme.SetBackImage("login_btn.png");
        private Image _hoverImage = Theme.SetBackImage("login_btn_hover.png");
        private Image _clickImage = Theme.SetBackImage("login_btn_click.png");
        private Color _normalForeColor = Color.Black;
        private Color _hoverForeColor = Color.FromArgb(191, 96, 0);
        private Color _clickForeColor = Color.FromArgb(191, 96, 0);

        public LoginButton()
        {
            InitializeComponent();
            // The first image and caption are only drawn when the control loads, not in the
            // constructor.
            this.Load +=new EventHandler(LoginButton_Load);//注册事件，加载初始化图片
        }

        private void LoginButton_Load(object sender, EventArgs e)
        {
            this.pbFile.Image = this._normalImage;
            this.LoadBitmap(this._normalForeColor, 0);
        }

        /// <summary>
        /// 常态图片
        /// </summary>
        public Image NormalImage
        {
            set 
            {
                // A null value is ignored and the previous image is kept. Only the normal image is
                // shown and captioned at once; hover and pressed images take effect at the next
                // mouse event.
                if (value != null)
                {
                    this._normalImage = value;//非空就保存
                    this.pbFile.Image = this._normalImage;
                    this.LoadBitmap(this._normalForeColor, 0);//在图片上写入文本
                }
            }
            get
            {
                return this._normalImage;
            }
        }

        /// <summary>
        /// 经过图片
        /// </summary>
        public Image HoverImage
        {
            set
            {
                if (value != null)
                {
                    this._hoverImage = value;
                }
            }
            get
            {
                return this._hoverImage;
            }
        }

        /// <summary>
        /// 按下图片
        /// </summary>
        public Image ClickImage
        {
            set
            {
                if (value != null)
                {
                    this._clickImage = value;
                }

            }
            get
            {
                return this._clickImage;
            }
        }

        /// <summary>
        /// 常态文字颜色
        /// </summary>
        public Color NormalForeColor
        {
            // The color setters only store the value, so a new color appears at the next state
            // change.
            set 
            {
                this._normalForeColor = value;
            }
            get 
            {
                return this._normalForeColor;
            }
        }

        /// <summary>
        /// 经过文字颜色
        /// </summary>
        public Color HoverForeColor
        {
            set 
            {
                this._hoverForeColor = value;
            }
            get 
            {
                return this._hoverForeColor;
            }
        }

        /// <summary>
        /// 按下文字颜色
        /// </summary>
        public Color ClickForeColor
        {
            set 
            {
                this._clickForeColor = value;
            }
            get 
            {
                return this._clickForeColor;
            }
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string Text 
        {
            set 
            {
                // LoadBitmap draws labelHide.Text, so the value stored here does not reach the
                // drawn caption.
                this._text = value;
            }
            get 
            {
                return this._text;
            }
        }
        //写入文本
        private void LoadBitmap(Color fontColor, int y)
        {
            // With no image there is nothing to copy or draw on, so the caption is skipped.
            if (this.pbFile.Image == null)
            {
                return;
            }

            Rectangle textRectangle = new Rectangle();//文本矩阵

            int x = this.labelHide.Location.X;//文本所在的位置
            textRectangle.X = x;
            // For a label at (10,8) of size 60x14: with y=0 the rectangle is (10,7,80,34); with
            // y=2 (pressed) Y becomes 9, so the text shifts down 2 pixels.
            textRectangle.Y = this.labelHide.Location.Y - 1 + y;
            textRectangle.Width = this.labelHide.Width + 20;
            textRectangle.Height = this.labelHide.Height + 20;

            // The caption is drawn on a copy of the stored image, so the stored image stays clean
            // for the next state change.
            this.pbFile.Image = new Bitmap(this.pbFile.Image);
            Graphics g = Graphics.FromImage(this.pbFile.Image);//从图片创建Graphics
            g.DrawString(this.labelHide.Text, this.labelHide.Font, new SolidBrush(fontColor), textRectangle);//写入文本
        }

     

        /// <summary>
        /// base.OnClick raises this control's Click event for clicks on either child.
        /// </summary>
        private void pbFile_Click(object sender, EventArgs e)//触发Click事件
        {
            base.OnClick(e);
        }

        private void pbFile_MouseEnter(object sender, EventArgs e)//进入图片区域
        {
            // The image must be set before LoadBitmap, because LoadBitmap copies whatever image is
            // shown. In the other order the caption would be drawn on the previous state's image.
            this.pbFile.Image = this._hoverImage;//替换图片
            this.LoadBitmap(this._hoverForeColor, 0);//替换文本
        }

        private void pbFile_MouseDown(object sender, MouseEventArgs e)//鼠标按下
        {
            // No MouseUp handler is wired, so the pressed image stays until the mouse leaves.
            this.pbFile.Image = this._clickImage;
            this.LoadBitmap(this._clickForeColor, 2);
        }

        private void pbFile_MouseLeave(object sender, EventArgs e)//鼠标离开
        {
            this.pbFile.Image = this._normalImage;
            this.LoadBitmap(this._normalForeColor, 0);
        }
        #region IUTUResource 成员

        public void ApplyResource(System.ComponentModel.ComponentResourceManager rm)
        {
            // This reapplies the label's resources, reloads all three theme images (replacing any
            // set through the properties), and shows the normal state. Refresh repaints it at
            // once.
            rm.ApplyResources(this.labelHide, "labelHide");
            this._normalImage = Theme.SetBackImage("login_btn.png");
            this._clickImage = Theme.SetBackImage("login_btn_click.png");
            this._hoverImage = Theme.SetBackImage("login_btn_hover.png");
            this.pbFile.Image = this._normalImage;
            this.LoadBitmap(this._normalForeColor, 0);
            this.pbFile.Refresh();
        }

        #endregion
    }
}
