/*
 * Runs a borderless install wizard: it hosts one step form at a time inside panelMiddle, draws its
 * own back, next and cancel buttons in the Paint handler, and hit-tests clicks against the
 * rectangles that Paint last computed. The click handler moves between steps by calling
 * AddSubFormInMainForm and flipping a set of boolean step flags, which Paint reads to pick labels,
 * hover colours and greyed states. WndProc polls the environment and install step forms on every
 * message and, once installation reports finished, switches to the finish or error page a single
 * time. A one-second timer keeps repaints, and so this polling, going while the user is idle.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServiceDesktop.Log;
using System.Security.Principal;
using iSDInstallShell.Util;
using ServiceDesktop.Utils;
using System.Resources;

namespace iSDInstallShell
{
    public partial class iSDMainForm : Form
    {
        //全局数据成员
        AgreementForm FirstForm = null;
        /// <summary>
        /// A new step form is created each time its step is shown, so these hold only the latest
        /// instance; ThirdForm and FouthForm are also read later, for the disk check and the
        /// install result.
        /// </summary>
        PathBrowser ThirdForm = null;
        EnviromentForm SecondForm = null;
        InstallForm FouthForm = null;
        FinishForm FiveForm = null;
        ErrorForm SixForm = null;
        EnviromentCheck EnvCheck = null;

        /// <summary>
        /// Drag state for moving the borderless window, set on a left press over the banner panel,
        /// with the press point in panel coordinates.
        /// </summary>
        private bool down = false;
        private int starX;
        private int starY;
        private int btWidth = 70;
        private int btHeight = 25;
        private Point ptClient;
        private string btRight = "取消";
        private string btMiddle = "下一步";
        private string btLeft = "上一步";
        /// <summary>
        /// Hit rectangles are recomputed on every paint; until the first paint they are empty,
        /// contain no point, and so clicks and hovers do nothing.
        /// </summary>
        private Rectangle btRectRight;
        private Rectangle btRectMiddle;
        private Rectangle btRectLeft;
        
        /// <summary>
        /// Hover flags are written by iSDMainForm_MouseMove and read by Paint; isShowLeft hides the
        /// back button on the agreement step.
        /// </summary>
        private bool isShowLeft = false;
        private bool isInLeftButton = false;
        private bool isInMiddleButton = false;
        private bool isInRightButton = false;
        /// <summary>
        /// Kept as fields because each paint replaces only some of them: while the left button is
        /// hovered, the right button keeps the pen and brush from the previous paint.
        /// </summary>
        private SolidBrush btLeftBrush;
        private Pen penLeftButton;
        private SolidBrush btMiddleBrush;
        private Pen penMiddleButton;
        private SolidBrush btRightBrush;
        private Pen penRightButton;
        /// <summary>
        /// Each isXFormShow flag is set by AddSubFormInMainForm and cleared only by the click
        /// handler when it leaves that step; isFouthFormShow is never cleared, so once installing
        /// starts the back and next buttons stay inert.
        /// </summary>
        private bool isCancelAgreement = false;
        private bool isFirstFormShow = false;
        private bool isSecondFormShow = false;
        private bool isThirdFormShow = false;
        /// <summary>
        /// Keeps the next button drawn as highlighted on the path step even when the cursor is
        /// elsewhere.
        /// </summary>
        private bool isDefaultButton = false;
        /// <summary>
        /// Copied from EnviromentForm.EnvChecked() on every message in WndProc.
        /// </summary>
        private bool isEnvChecked = false;
        /// <summary>
        /// True only while on the agreement step, so an unfinished environment check does not block
        /// Next there.
        /// </summary>
        private bool isFirstIn = true;
        private bool isFouthFormShow = false;
        /// <summary>
        /// 100 means the result is not known yet, 1 success, 0 failure; either 0 or 1 relabels the
        /// right button.
        /// </summary>
        private int isFinished = 100;
        private bool isFiveFormShow = false;
        private bool isDiskExists = true;
        /// <summary>
        /// Once-guards for WndProc: count limits the environment repaint to one, finish limits the
        /// result page to one.
        /// </summary>
        private int count = 0;
        private int finish = 0;        

        public iSDMainForm()
        {
            InitializeComponent();
            // With the form's 542x400 client size this gives (282, 365), so the left, middle and
            // right buttons sit at x 282, 367 and 452, each 70 by 25 with 15 pixel gaps.
            ptClient = new Point(this.Width - 260, this.Height - 35);            
            AddSubFormInMainForm("FIRST");
            EnvCheck = new EnviromentCheck();
            // Start enables the timer after Interval is set, so it ticks every 1000 ms from
            // construction.
            timerInvalidate.Enabled = false;
            timerInvalidate.Interval = 1000;
            timerInvalidate.Start();
        }

        #region 主面板事件控制区域
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTop_MouseDown( object sender, MouseEventArgs e )
        {
            // Only the left button starts a drag.
            if(e.Button==MouseButtons.Left)
            {
                down = true;
                starX = e.X;
                starY = e.Y;
            }
        }

        /// <summary>
        /// 鼠标松开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTop_MosuseUp( object sender, MouseEventArgs e )
        {
            down = false;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTop_MosuseMove( object sender, MouseEventArgs e )
        {
           if(down)
           {
               // Moving the window by how far the cursor moved from the press point keeps the
               // grabbed spot under the cursor; pressed at (100, 40) and now at (110, 35), the
               // form moves 10 right and 5 up.
               this.Location = new Point(this.Location.X + e.X-starX, this.Location.Y + e.Y-starY);
           }
        }

        /// <summary>
        /// 主窗体重绘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iSDMainForm_Paint( object sender, PaintEventArgs e )
        {
            Rectangle rect = this.ClientRectangle;
            Graphics graphics = e.Graphics;
            // Pens and brushes are built on each paint from fixed grey and green colours.
            Pen pLine = new System.Drawing.Pen(Color.FromArgb(204, 204, 204), 2);
            Pen disabledPen = new System.Drawing.Pen(Color.FromArgb(204, 204, 204), 1);
            SolidBrush enabledBrush = new SolidBrush(Color.Black);
            SolidBrush disabledBrush = new SolidBrush(Color.FromArgb(204, 204, 204));
            StringFormat sFormat = new StringFormat();
            sFormat.LineAlignment = StringAlignment.Center;
            sFormat.Alignment = StringAlignment.Center;

            // Hover precedence: left wins over right, and only when neither is hovered are all
            // three reset to grey; the middle highlight is then applied on top.
            if (isInLeftButton)
            {
                penLeftButton = new Pen(Color.FromArgb(156, 210, 63), 1);
                btLeftBrush = new SolidBrush(Color.FromArgb(234, 251, 209));
            }
            else if (isInRightButton)
            {
                penRightButton = new Pen(Color.FromArgb(156, 210, 63), 1);
                btRightBrush = new SolidBrush(Color.FromArgb(234, 251, 209));
            }
            else
            {
                penLeftButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btLeftBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
                penMiddleButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btMiddleBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
                penRightButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btRightBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
            }

            if (isInMiddleButton)
            {
                penMiddleButton = new Pen(Color.FromArgb(156, 210, 63), 1);
                btMiddleBrush = new SolidBrush(Color.FromArgb(234, 251, 209));
            }

            // The disabled look overrides hover: agreement unchecked, environment check not yet
            // passed on the environment step, or the chosen disk missing.
            if (isCancelAgreement || !isEnvChecked && isSecondFormShow || !isDiskExists)
            {
                penMiddleButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btMiddleBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
            }

            // During installation back and next are always drawn grey.
            if (isFouthFormShow)
            {
                penLeftButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btLeftBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
                penMiddleButton = new Pen(Color.FromArgb(204, 204, 204), 1);
                btMiddleBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
            }

            // Once the install result is known, cancel becomes finish and never reverts.
            if (isFinished == 1 || isFinished == 0)
                btRight = "完成";
            graphics.DrawRectangle(pLine, rect);
            // Separator 50 pixels above the bottom edge, at y 350 for a 400 pixel tall form.
            graphics.DrawLine(disabledPen, 0, this.Height - 50, this.Width, this.Height - 50);
            if (isShowLeft)
            {
                // Labels are centred by drawing at half the button width, 35, and about half its
                // height, 12, from the button's corner.
                btRectLeft = new Rectangle(ptClient.X, ptClient.Y, btWidth, btHeight);
                graphics.FillRectangle(btLeftBrush, btRectLeft);
                graphics.DrawRectangle(penLeftButton, btRectLeft);
                if (isFouthFormShow)
                    graphics.DrawString(btLeft, this.checkBoxAgree.Font, disabledBrush, ptClient.X + 35, ptClient.Y + 12, sFormat);
                else
                    graphics.DrawString(btLeft, this.checkBoxAgree.Font, enabledBrush, ptClient.X + 35, ptClient.Y + 12, sFormat);
            }
            // Offset 85 is one button width plus the 15 pixel gap; the right button's 170 repeats
            // it.
            btRectMiddle = new Rectangle(ptClient.X + 85, ptClient.Y, btWidth, btHeight);
            graphics.FillRectangle(btMiddleBrush, btRectMiddle);
            graphics.DrawRectangle(penMiddleButton, btRectMiddle);
            // The label is greyed on the same conditions as the frame, plus the install step.
            if (isCancelAgreement || !isEnvChecked && isSecondFormShow || isFouthFormShow || !isDiskExists)
            {
                graphics.DrawString(btMiddle, this.checkBoxAgree.Font, disabledBrush, ptClient.X + 120, ptClient.Y + 12, sFormat);
            }
            else
            {
                graphics.DrawString(btMiddle, this.checkBoxAgree.Font, enabledBrush, ptClient.X + 120, ptClient.Y + 12, sFormat);
            }
            btRectRight = new Rectangle(ptClient.X + 170, ptClient.Y, btWidth, btHeight);
            graphics.FillRectangle(btRightBrush, btRectRight);
            graphics.DrawRectangle(penRightButton, btRectRight);

            // The right label is always black, so cancel and finish never look disabled.
            graphics.DrawString(btRight, this.checkBoxAgree.Font, enabledBrush, ptClient.X + 205, ptClient.Y + 12, sFormat);
        }

        /// <summary>
        /// 主窗体鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iSDMainForm_MouseClick( object sender, MouseEventArgs e )
        {
            // The handler is on the form, so e is already in form client coordinates, matching the
            // rectangles from Paint.
            Point point = new Point(e.X, e.Y);
            if (isShowLeft && btRectLeft.Contains(point))
            {
                if (isFouthFormShow) return;
                // Back from environment to agreement; the checkbox is shown again with its checked
                // state kept, so isCancelAgreement still applies.
                if (isSecondFormShow)
                {
                    isDefaultButton = false;
                    AddSubFormInMainForm("FIRST");
                    isShowLeft = false;
                    checkBoxAgree.Visible = true;
                    btMiddle = "下一步";
                    isSecondFormShow = false;
                    isFirstIn = true;
                    this.Invalidate();
                }

                // Back from path to environment; resetting ThirdForm.isDiskExists lifts the
                // missing-disk block on Next, while ThirdForm itself stays non-null.
                if (isThirdFormShow)
                {
                    AddSubFormInMainForm("SECOND");
                    btMiddle = "下一步";
                    isShowLeft = true;
                    checkBoxAgree.Visible = false;
                    isThirdFormShow = false;
                    this.Invalidate();
                    isSecondFormShow = true;
                    ThirdForm.isDiskExists = true;
                }
            }

            if (btRectMiddle.Contains(point))
            {
                // Next is ignored while the agreement is unticked or, after leaving the agreement
                // step, until the environment check passes.
                if (isCancelAgreement || (!isEnvChecked && !isFirstIn)) return;
                if ((ThirdForm != null && !ThirdForm.isDiskExists)) return;
                // The branches run in reverse step order so one click advances one step: on step
                // one, the branch at 423 sets isSecondFormShow only after the check at 411 has
                // already run.
                if (btMiddle.Equals("安装") && !isFouthFormShow)
                {
                    MessageBox.Show("为避免iSD安装失败,建议暂时关闭杀毒软件和U8", "iSD用友绿色服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    AddSubFormInMainForm("FOUTH");
                    this.Invalidate();
                }

                if (isSecondFormShow)
                {
                    // Marks Next as the default button so the hover logic keeps it highlighted on
                    // the path step.
                    isInMiddleButton = true;
                    isDefaultButton = true;
                    AddSubFormInMainForm("THIRD");
                    isShowLeft = true;
                    checkBoxAgree.Visible = false;
                    btMiddle = "安装";
                    isSecondFormShow = false;
                    this.Invalidate();
                }

                if (isFirstFormShow)
                {
                    AddSubFormInMainForm("SECOND");
                    isShowLeft = true;
                    checkBoxAgree.Visible = false;
                    this.Invalidate();
                    isFirstFormShow = false;
                    isFirstIn = false;
                    this.Invalidate();
                }
            }
            if (btRectRight.Contains(point))
            {
                // Cancelling during installation also calls EnvCheck.CheckProcessRunning with
                // "msiexec" before closing.
                if (isFouthFormShow && btRight.Equals("取消"))
                {
                    if (MessageBox.Show("是否要取消安装?", "iSD用友绿色服务桌面", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        EnvCheck.CheckProcessRunning("msiexec", false);
                        this.Close();
                    }
                }
                else if (btRight.Equals("取消") && MessageBox.Show("是否要取消安装?", "iSD用友绿色服务桌面", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    this.Close();
                // The finish page runs FiveForm.FinishInstall before closing; on the error page
                // only the plain finish check below applies.
                if (isFiveFormShow && btRight.Equals("完成"))
                {
                    FiveForm.FinishInstall();
                    this.Close();
                }
                if (btRight.Equals("完成"))
                    this.Close();
            }
        }

        /// <summary>
        /// 主窗体鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iSDMainForm_MouseMove( object sender, MouseEventArgs e )
        {
            // Reads the current cursor position rather than e, converted to client coordinates.
            Point point = this.PointToClient(Cursor.Position);
            // Each early return sets just one flag; since the buttons are 15 pixels apart, moving
            // between them crosses the gap where all flags reset.
            if (isShowLeft && btRectLeft.Contains(point))
            {
                isInLeftButton = true;
                this.Invalidate();
                return;
            }

            if (btRectMiddle.Contains(point))
            {
                isInMiddleButton = true;
                this.Invalidate();
                return;
            }
            if (btRectRight.Contains(point))
            {
                isInRightButton = true;
                this.Invalidate();
                return;
            }
            isInLeftButton = false;
            // On the path step the next button stays highlighted when nothing is hovered.
            if (isDefaultButton)
                isInMiddleButton = true;
            else
                isInMiddleButton = false;
            isInRightButton = false;
            this.Invalidate();
        }
        #endregion

        #region 最小化和关闭按钮区域
        /// <summary>
        /// 鼠标离开panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelClose_MouseLeave( object sender, EventArgs e )
        {
            // Restores the arrow cursor and repaints the banner panel.
            this.Cursor = Cursors.Arrow;
            panelTopImage.Invalidate();

        }

        private void panelMin_MouseLeave( object sender, EventArgs e )
        {
            this.Cursor = Cursors.Arrow;
            panelTopImage.Invalidate();
        }

        /// <summary>
        /// 鼠标最小化按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelMin_MouseClick( object sender, MouseEventArgs e )
        {
            // Minimizes the window.
            this.WindowState = FormWindowState.Minimized;
        }               

        /// <summary>
        /// 窗体退出处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelClose_MouseClick( object sender, MouseEventArgs e )
        {
            // Closes only after the user confirms.
            DialogResult result = MessageBox.Show("是否取消安装", "iSD用友绿色服务桌面", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
                this.Close();
        }
        #endregion

        #region 添加子窗体
        /// <summary>
        /// 添加子窗体
        /// </summary>
        /// <param name="formName"></param>
        public void AddSubFormInMainForm(string formName)
        {
            // Every case clears panelMiddle first so only one step form is hosted; TopLevel must
            // be false because Windows Forms refuses to add a top-level form as a child control.
            try
            {
                switch (formName)
                {
                    case "FIRST":
                        this.panelMiddle.Controls.Clear();
                        this.FirstForm = new AgreementForm();
                        this.FirstForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.FirstForm);
                        this.FirstForm.Show();
                        isFirstFormShow = true;
                        break;
                    case "SECOND":
                        this.panelMiddle.Controls.Clear();
                        this.SecondForm = new EnviromentForm();
                        this.SecondForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.SecondForm);
                        this.SecondForm.Show();
                        isSecondFormShow = true;
                        break;
                    case "THIRD":
                        this.panelMiddle.Controls.Clear();
                        this.ThirdForm = new PathBrowser(true);
                        this.ThirdForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.ThirdForm);
                        this.ThirdForm.Show();
                        isThirdFormShow = true;
                        break;
                    case "FOUTH":
                        this.panelMiddle.Controls.Clear();
                        this.FouthForm = new InstallForm(true);
                        this.FouthForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.FouthForm);
                        this.FouthForm.Show();
                        isFouthFormShow = true;
                        break;
                    case "FIVE":
                        this.panelMiddle.Controls.Clear();
                        this.FiveForm = new FinishForm();
                        this.FiveForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.FiveForm);
                        int num = this.panelMiddle.Controls.Count;
                        this.FiveForm.Show();
                        isFiveFormShow = true;
                        break;
                    // The error page sets no step flag, so only the generic finish handling
                    // applies to it.
                    case "SIX":
                        this.panelMiddle.Controls.Clear();
                        this.SixForm = new ErrorForm();
                        this.SixForm.TopLevel = false;
                        this.panelMiddle.Controls.Add(this.SixForm);
                        this.SixForm.Show();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, which can leave the middle panel empty.
                Logger.Error("[Form1] - AddSubFormInMainForm(String formName) - catch exception " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 是否勾选同意协议
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxAgree_CheckedChanged( object sender, EventArgs e )
        {
            // Sets isCancelAgreement to the opposite of Checked and repaints; the box starts
            // checked.
            if (!this.checkBoxAgree.Checked)
            {
                isCancelAgreement = true;
                this.Invalidate();
            }
            else
            {
                isCancelAgreement = false;
                this.Invalidate();
            }
        }

        /// <summary>
        /// WndProc方法是Windows消息处理的核心
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc( ref Message m )
        {
            // Runs on every window message, so wizard state is polled rather than pushed by the
            // step forms.
            try
            {
                //是否进入完成安装界面
                if (InstallForm.progressFinished)
                {
                    // Success needs both the product-code check and the registry check; otherwise
                    // the result is failure.
                    if (FouthForm.isSuccessInstalled("{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}") && FouthForm.isIsdRegeditExists())
                    {
                        isFinished = 1;
                    }
                    else
                    {
                        isFinished = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[Form1] - WndProc() - catch exception " + ex.Message);
            }
            isEnvChecked = EnviromentForm.EnvChecked();
            // The repaint for a passed environment check happens once.
            if (isEnvChecked && count == 0)
            {
                count++;
                this.Invalidate();
            }
            // Without the finish guard every later message would rebuild the result page.
            if (isFinished == 1 && finish == 0)
            {
                finish++;
                AddSubFormInMainForm("FIVE");
                this.Refresh();
                this.Invalidate();
            }
            if (isFinished == 0 && finish == 0)
            {
                finish++;
                AddSubFormInMainForm("SIX");
                this.Invalidate();
            }
            // Mirrors the path step's disk state so Paint can grey the next button.
            if (ThirdForm != null)
            {
                isDiskExists = ThirdForm.getDiskExists();
            }
            // The base handler always runs after polling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Each tick's Invalidate produces a paint message that passes through WndProc, keeping the
        /// polling alive about once a second.
        /// </summary>
        private void timerInvalidate_Tick( object sender, EventArgs e )
        {
            this.Invalidate();
        }

        private void pictureBoxClose_Click( object sender, EventArgs e )
        {
            PictureBox pir = (PictureBox)sender;
            // One handler serves both picture boxes and dispatches on the control's Name in upper
            // case.
            switch (pir.Name.Trim().ToUpper())
            {
                case "PICTUREBOXCLOSE":
                    if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("是否要退出取消安装?", "iSD用友绿色服务桌面", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        Close();
                    break;
                case "PICTUREBOXMIN":
                    WindowState = FormWindowState.Minimized;
                    break;
            }
        }

        private void pictureBoxClose_MouseLeave( object sender, EventArgs e )
        {
            PictureBox pir = (PictureBox)sender;
            // Hover images are loaded from files in the startup folder, not the embedded
            // resources; Image.FromFile throws FileNotFoundException when a file is absent.
            String strPath = System.Windows.Forms.Application.StartupPath;
            switch (pir.Name.Trim().ToUpper())
            {
                case "PICTUREBOXCLOSE":
                    pictureBoxClose.BackgroundImage = Image.FromFile(System.IO.Path.Combine(strPath, "close_green.png"));
                    break;
                case "PICTUREBOXMIN":
                    pictureBoxMin.BackgroundImage = Image.FromFile(System.IO.Path.Combine(strPath, "min_green.png"));
                    break;
            }
        }

        private void pictureBoxClose_MouseEnter( object sender, EventArgs e )
        {
            PictureBox pir = (PictureBox)sender;
            String strPath = System.Windows.Forms.Application.StartupPath;
            switch (pir.Name.Trim().ToUpper())
            {
                case "PICTUREBOXCLOSE":
                    pictureBoxClose.BackgroundImage = Image.FromFile(System.IO.Path.Combine(strPath, "close_red.png"));
                    break;
                case "PICTUREBOXMIN":
                    pictureBoxMin.BackgroundImage = Image.FromFile(System.IO.Path.Combine(strPath, "min_ungreen.png"));
                    break;
            }
        }
    }
}
