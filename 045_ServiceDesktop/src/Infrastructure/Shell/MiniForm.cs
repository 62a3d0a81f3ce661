/*
 * Runs a narrow, borderless, always-on-top launcher window, fixed at 80×560, whose head picture
 * depends on the current user state. On Load it fills PagePanelEx with a home tile plus one tile
 * for each enumerated plugin whose key is listed in AppKeys, then turns on auto-docking. Clicking
 * a tile closes this form, shows the main window and, for a plugin tile, invokes that plugin
 * through the WorkItem services. The nail button switches docking and drag-moving on and off
 * together. The position is saved in the "MiniLocation" app setting when the mouse leaves the drag
 * strip and is applied again on every size change. One shared mouseEnter flag drives the hover
 * colours of both the exit button and the tiles.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;

using ServiceDesktop.Infrastructure.Shell.Properties;
using ServiceDesktop.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ServiceDesktop.Infrastructure.Shell
{
    public partial class MiniForm : Form
    {
        /// <summary>
        /// Set by the constructor before anything else reads it; every service lookup in this form
        /// goes through it.
        /// </summary>
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// Resolved from WorkItem on each access rather than cached, so it needs WorkItem to be set
        /// first.
        /// </summary>
        public IUserSelectService UserSelectService
        { get { return WorkItem.Services.Get<IUserSelectService>(); } }

        /// <summary>
        /// 定义mini窗口钉子位置
        /// </summary>
        public Point NailPosition => this.PointToScreen(btnNail.Location);

        /// <summary>
        /// Win32 call taking left, top, right and bottom corners followed by the ellipse width and
        /// height of the rounded corners; it returns a region handle.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
            int A_0,
            int A_1,
            int A_2,
            int A_3,
            int A_4,
            int A_5
        );

        /// <summary>
        /// Win32 call that gives a window its region; the final flag asks the system to redraw the
        /// window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        private static extern int SetWindowRgn(IntPtr A_0, IntPtr A_1, bool A_2);

        #region

        [DllImport("user32.dll")]
        public static extern bool LockWorkStation();

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int AnimateWindow(IntPtr hwand, int dwTime, int dwFlags);

        /// <summary>
        /// AnimateWindow flag for a fade effect.
        /// </summary>
        private const int AW_BLEND = 0x80000;

        #endregion

        /// <summary>
        /// ObjectBuilder builds the form through this constructor and supplies the WorkItem as a
        /// service dependency.
        /// </summary>
        [InjectionConstructor]
        public MiniForm([ServiceDependency]WorkItem workItem)
        {
            // Must run first, because InitImage, InitControl and the head-picture code all touch
            // designer-created controls.
            InitializeComponent();
            WorkItem = workItem;
            // These style flags, applied by UpdateStyles, make the form paint itself
            // double-buffered and repaint on resize, which limits flicker on the custom-drawn
            // surface.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // InitImage has to come before InitControl, which assigns imgNailUp to the nail
            // button.
            InitImage();
            InitControl();
            //加载当前用户头像
            UserState state = UserSelectService.CurrentState;
            // Logining keeps the designer's default picture; any state other than Logining or
            // Online shows the please-login picture; Online with no head file also keeps the
            // default.
            if (state != UserState.Online
                && state != UserState.Logining)
            {
                //设置默认头像
                this.picHead.Image = CloneImage(Resources.HeaderPic_PleaseLogin);
            }
            else if (state == UserState.Online)
            {
                //加载当前用户头像
                string headFile = Path.Combine(PathConfig.UULogin, UserSelectService.CurrentUser.UserName + "\\mhead.jpg");
                // When no head file exists for an online user, the designer's default picture
                // stays in place.
                if (File.Exists(headFile))
                {
                    // The decoded image is copied into a new Bitmap. An image from
                    // Image.FromStream needs its stream kept open, and the copy does not, so the
                    // stream can be closed straight after.
                    FileStream fs = new FileStream(headFile, FileMode.Open, FileAccess.Read);
                    using (Image tmp = Image.FromStream(fs))
                        picHead.Image = new Bitmap(tmp);
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// 初始化钉子图片
        /// </summary>
        private void InitImage()
        {
            // A missing or failing resource is rethrown as a general Exception that the
            // constructor does not catch, so building the form fails.
            try
            {
                imgNailDown = Resources.fix0;
                imgNailUp = Resources.fix1;
            }
            catch (Exception)
            {
                throw new Exception("mini窗体皮肤加载失败！");
            }
        }

        /// <summary>
        /// Stretches the drag strip across the top of the form and registers it with MoveForm. It
        /// also shows the "up" nail image, which btnNail_Click pairs with docking being on and the
        /// strip being registered.
        /// </summary>
        private void InitControl()
        {
            this.panelMove.Location = new Point(0, 0);
            this.panelMove.Width = this.Width;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            btnNail.BackgroundImage = imgNailUp;
            MoveForm.Register(this.panelMove);
        }

        #region 设置窗体圆角
        /// <summary>
        /// 设置窗体边缘为圆角
        /// </summary>
        public static void SetRoundRegion(Control ctrl, int radius)
        {
            // The using block disposes the control's previous Region once the new native region
            // has been applied.
            using (ctrl.Region)
            {
                // The right and bottom corners are size minus one; for an 80×560 form with radius
                // 10 the region spans 0,0 to 79,559.
                IntPtr _CtrlRegion = CreateRoundRectRgn(
                    0,
                    0,
                    ctrl.Width - 1,
                    ctrl.Height - 1,
                    radius,
                    radius
                );
                SetWindowRgn(ctrl.Handle, _CtrlRegion, true);
            }
        }
        #endregion

        /// <summary>
        /// Tiles are built before docking is attached, and docking is attached only at Load, so the
        /// docked state shown by imgNailUp matches the real state from here on.
        /// </summary>
        private void MiniForm_Load(object sender, EventArgs e)
        {
            LoadApplicationData();
            autoDockManage1.DockForm = this;
            // Moves the form one pixel and back, which raises location changes with no net
            // movement.
            Left -= 1;
            Left += 1;
            TopMost = true;
        }

        /// <summary>
        /// Forces the size back to 80×560 whenever the width changes. Setting Width inside this
        /// handler raises SizeChanged again, but on that pass the width is already 80, so it stops.
        /// </summary>
        private void MiniForm_SizeChanged(object sender, EventArgs e)
        {
            if (!this.Width.Equals(80))
            {
                this.Width = 80;
                this.Height = 560;
            }
            // An empty setting puts the form at Left -1, Top 60. Otherwise the setting is read as
            // "x,y", so "120,300" gives Left 120 and Top 300.
            string location = DataHelper.GetAppSetting("MiniLocation");
            if (location.Equals(""))
            {
                this.Top = 60;
                this.Left = -1;
            }
            else
            {
                // A value that cannot be parsed, or that has no comma, is ignored and the current
                // position is kept.
                try
                {
                    string[] xy = location.Split(',');
                    this.Left = int.Parse(xy[0]);
                    this.Top = int.Parse(xy[1]);
                }
                catch (Exception)
                { }
            }
        }

        #region 钉住

        /// <summary>
        /// 钉子图片
        /// </summary>
        private Image imgNailUp;
        /// <summary>
        /// Shown on the nail button while docking and drag-moving are switched off.
        /// </summary>
        private Image imgNailDown;

        /// <summary>
        /// 钉住窗口运算
        /// </summary>
        private void btnNail_Click(object sender, EventArgs e)
        {
            // Turns docking and drag registration off or on together and swaps the nail image to
            // match. TopMost is then set again so the form stays on top.
            if (autoDockManage1.DockForm != null)
            {
                autoDockManage1.DockForm = null;
                btnNail.BackgroundImage = imgNailDown;
                MoveForm.UnRegister(this.panelMove);
            }
            else
            {
                autoDockManage1.DockForm = this;
                btnNail.BackgroundImage = imgNailUp;
                MoveForm.Register(this.panelMove);
            }
            TopMost = true;
        }

        /// <summary>
        /// Hover highlight behind the transparent nail icon, cleared again on mouse leave.
        /// </summary>
        private void btnNail_MouseEnter(object sender, EventArgs e)
        {
            btnNail.BackColor = Color.FromArgb(115, 194, 108);
        }

        private void btnNail_MouseLeave(object sender, EventArgs e)
        {
            btnNail.BackColor = Color.Transparent;
        }

        #endregion

        /// <summary>
        /// Ends the whole application, not just this form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// Draws the exit icon at (10,3) and the label at (27,3), green while hovered and grey
        /// otherwise.
        /// </summary>
        private void btnExit_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // 设置绘图质量
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Bitmap exitBm = null;
            Font fontBt = null;
            SolidBrush fontBrushBt = null;
            // Each read of a designer Resources bitmap returns a fresh Bitmap, so disposing it
            // below leaves later paints unaffected.
            exitBm = Resources.exit;
            g.DrawImage(exitBm, 10, 3, exitBm.Width, exitBm.Height);
            fontBt = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
            if (mouseEnter)
            {
                fontBrushBt = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 153, 0));
            }
            else
            {
                fontBrushBt = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(102, 102, 102));
            }
            g.DrawString("退出", fontBt, fontBrushBt, new PointF(27, 3));

            // 释放资源
            if (exitBm != null)
                exitBm.Dispose();
            if (fontBt != null)
                fontBt.Dispose();
            if (fontBrushBt != null)
                fontBrushBt.Dispose();
            // Clearing the shared flag after drawing means any later repaint not started by a
            // hover handler draws the normal colour.
            mouseEnter = false;
        }

        /// <summary>
        /// The flag is set before Invalidate so the Paint that follows sees the hover state.
        /// </summary>
        private void btnExit_MouseEnter(object sender, EventArgs e)
        {
            mouseEnter = true;
            btnExit.Invalidate();
        }

        private void btnExit_MouseLeave(object sender, EventArgs e)
        {
            mouseEnter = false;
            btnExit.Invalidate();
        }

        /// <summary>
        /// Builds the tile column inside PagePanelEx. The home tile has a null Tag, and each plugin
        /// tile carries its IPluginInfo in Tag, which the click and paint handlers read.
        /// </summary>
        private void LoadApplicationData()
        {
            Panel p = new Panel();
            p.Tag = null;// first Panel:Homepage
            p.Cursor = Cursors.Hand;
            p.Size = new Size(70, 70);
            p.Location = new Point(4, 4);
            p.Click += aPanel_Click;
            p.Paint += aPanel_Paint;
            p.MouseEnter += aPanel_MouseEnter;
            p.MouseLeave += aPanel_MouseLeave;
            this.PagePanelEx.Controls.Add(p);

            //应用插件
            IPluginEnumerator pe = WorkItem.Services.Get<IPluginEnumerator>();
            //读取固定的5个插件
            List<IPluginInfo> plugins = new List<IPluginInfo>();
            //本地化应用
            List<string> apps = new List<string>
            {
                AppKeys.ICC, AppKeys.QA,
                AppKeys.App, AppKeys.PatchInfo,
                AppKeys.Spus
            };
            // Tiles follow the enumerator's order, not the order of the apps list, and a key
            // returned more than once gets more than one tile.
            foreach (var p1 in pe.EnumeratePlugins())
            {
                if (apps.Contains(p1.Key))
                {
                    plugins.Add(p1);
                }
            }
            for (int i = 0; i < plugins.Count; i++)
            {
                var plugin = plugins[i];
                var n = i + 1;
                p = new Panel();
                p.Tag = plugin;
                p.Cursor = Cursors.Hand;
                p.Size = new Size(70, 70);
                // Tiles are 75 pixels apart: n=1 gives y=79 and n=5 gives y=379, whose bottom edge
                // at 449 sits just above btnExit at 454.
                p.Location = new Point(4, 70 * n + 5 * (n + 1) - 1);
                p.Click += aPanel_Click;
                p.Paint += aPanel_Paint;
                p.MouseEnter += aPanel_MouseEnter;
                p.MouseLeave += aPanel_MouseLeave;
                this.PagePanelEx.Controls.Add(p);
            }
        }

        /// <summary>
        /// 单击事件
        /// </summary>
        private void aPanel_Click(Object sender, EventArgs e)
        {
            // Both services are fetched before Close. The home tile, whose Tag is null, only
            // brings back the main window.
            Panel cur_p = (Panel)sender;
            IShellService service = WorkItem.Services.Get<IShellService>();
            this.Close();
            service.ShowMainWindow();

            IPluginInfo info = cur_p.Tag as IPluginInfo;
            if (info != null)
            {
                IPluginInvokeService pInvoker = WorkItem.Services.Get<IPluginInvokeService>();
                pInvoker.Invoke(info, null);
            }
        }

        /// <summary>
        /// Paint and both hover handlers share PaintaPanel so all three draw a tile the same way.
        /// </summary>
        private void aPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel cur_p = (Panel)sender;
            Graphics _G = e.Graphics;
            PaintaPanel(cur_p, _G);
        }
        /// <summary>
        /// Composes the tile on an off-screen bitmap and copies it to the target in one DrawImage
        /// call, which also lets the hover handlers draw straight onto the panel.
        /// </summary>
        private void PaintaPanel(Panel curP, Graphics g)
        {
            using (var imgtmp = new Bitmap(curP.Width, curP.Height))
            {
                //创建画布
                var _gtmp = Graphics.FromImage(imgtmp);
                string titile = string.Empty;
                Bitmap img = null;
                Font font = null;
                var fontBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
                SolidBrush bgBrush = null;

                // The home tile is orange. Service tiles (ICC, QA, App) are blue and patch tiles
                // (PatchInfo, Spus) are green, with a lighter shade while hovered.
                if (curP.Tag == null)
                {
                    titile = "首页";
                    if (mouseEnter)
                        bgBrush = new SolidBrush(Color.FromArgb(247, 196, 89));
                    else
                        bgBrush = new SolidBrush(Color.FromArgb(246, 186, 60));
                    img = Resources.home_32;
                }
                else
                {
                    IPluginInfo info = curP.Tag as IPluginInfo;
                    if (info != null)
                    {
                        titile = info.Name;
                        string color;
                        switch (info.Key)
                        {
                            case AppKeys.ICC:
                                img = Resources.Online_customer_32;
                                color = mouseEnter ? "#78b6f5" : "#60a9f3";
                                break;
                            case AppKeys.QA:
                                img = Resources.submit_questions_32;
                                color = mouseEnter ? "#78b6f5" : "#60a9f3";
                                break;
                            case AppKeys.App:
                                img = Resources.common_problem_32;
                                color = mouseEnter ? "#78b6f5" : "#60a9f3";
                                break;
                            case AppKeys.PatchInfo:
                                img = Resources.Patch_published_32;
                                color = mouseEnter ? "#85cd40" : "#70c41e";
                                break;
                            case AppKeys.Spus:
                                img = Resources.Patch_update_32;
                                color = mouseEnter ? "#85cd40" : "#70c41e";
                                break;
                            default:
                                color = "#FFFFFF";
                                break;
                        }
                        bgBrush = new SolidBrush(ColorTranslator.FromHtml(color));
                    }
                }
                _gtmp.FillRectangle(bgBrush, 0, 0, curP.Width, curP.Height);
                // The icon's left edge is at x=19; for an icon 32 pixels wide that centres it in
                // the 70-pixel tile.
                _gtmp.DrawImage(img, 19, 10, img.Width, img.Height);
                font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                // The title is centred in a 15-pixel band starting at y=48, below the icon.
                _gtmp.DrawString(titile,
                    font,
                    fontBrush,
                    new Rectangle(0, 48, curP.Width, 15),
                    new StringFormat() { Alignment = StringAlignment.Center });
                g.DrawImage(imgtmp, 0, 0, imgtmp.Width, imgtmp.Height);

                // 释放资源
                if (_gtmp != null)
                    _gtmp.Dispose();
                // Safe to dispose because each Resources read made a fresh Bitmap for this paint.
                if (img != null)
                    img.Dispose();
                if (font != null)
                    font.Dispose();
                if (fontBrush != null)
                    fontBrush.Dispose();
                if (bgBrush != null)
                    bgBrush.Dispose();  
            }
            // Resets the shared hover flag, as btnExit_Paint does, so an ordinary repaint draws
            // the normal shade.
            mouseEnter = false;
        }

        /// <summary>
        /// 定义鼠标是否在panel上
        /// </summary>
        private bool mouseEnter = false;
        /// <summary>
        /// Redraws right away through CreateGraphics instead of invalidating the panel. The clip
        /// keeps the drawing inside the panel's own bounds.
        /// </summary>
        private void aPanel_MouseEnter(object sender, EventArgs e)
        {
            Panel cur_p = (Panel)sender;
            mouseEnter = true;
            using (Graphics _G = cur_p.CreateGraphics())
            {
                _G.Clip = new Region(new Rectangle(0, 0, cur_p.Width, cur_p.Height));

                PaintaPanel(cur_p, _G);
            }
        }

        /// <summary>
        /// Repaints the tile at once in its normal, non-hover colour.
        /// </summary>
        private void aPanel_MouseLeave(object sender, EventArgs e)
        {
            Panel cur_p = (Panel)sender;
            mouseEnter = false;
            using (Graphics _G = cur_p.CreateGraphics())
            {
                _G.Clip = new Region(new Rectangle(0, 0, cur_p.Width, cur_p.Height));

                PaintaPanel(cur_p, _G);
            }
        }

        private void picHead_Click(object sender, EventArgs e)
        {
        }

        private void picHead_MouseEnter(object sender, EventArgs e)
        { }

        /// <summary>
        /// Saves the position as "Left,Top" (for example "-1,60"), the format MiniForm_SizeChanged
        /// parses back.
        /// </summary>
        private void panelMove_MouseLeave(object sender, EventArgs e)
        {
            //击移动窗口按钮鼠标离开时记录mini窗口的位置
            string xy = this.Left + "," + this.Top;
            Console.WriteLine(xy);
            DataHelper.SetAppSetting("MiniLocation", xy);

        }

        /// <summary>
        /// Returns null for a null image; otherwise picHead gets its own copy, separate from the
        /// resource instance.
        /// </summary>
        Image CloneImage(Image image)
        {
            return image?.Clone() as Image;
        }

        /// <summary>
        /// Full plugin keys compared with IPluginInfo.Key, both to choose which plugins get tiles
        /// and to choose each tile's icon and colour.
        /// </summary>
        class AppKeys
        {
            /// <summary>
            /// 在线客服
            /// </summary>
            public const string ICC = "ServiceDesktop.Plugins.ICC.ICCPlugin";

            /// <summary>
            /// 常见问题
            /// </summary>
            public const string QA = "ServiceDesktop.Plugins.U8QA.U8QAPlugin";

            /// <summary>
            /// 应用插件
            /// </summary>
            public const string App = "ServiceDesktop.Plugins.KnowledgeCenter.Plugins.AppPlugin";

            /// <summary>
            /// 补丁信息
            /// </summary>
            public const string PatchInfo = "ServiceDesktop.Plugins.KnowledgeCenter.Plugins.PatchInfoPlugin";

            /// <summary>
            /// 优普服务
            /// </summary>
            public const string Spus = "UFIDA.SolroVan.SettingPlugin";
        }
    }
}
