/*
 * This is the main borderless window of a Composite UI Application Block desktop, plus a feedback
 * plugin and an application context. The builder injects the WorkItem and creates a presenter, and
 * the presenter's View is set back to this form. The constructor renames the workspaces and forces
 * the native window into existence, and OnLoad then hands control to the presenter. Title-bar
 * labels, buttons and the tray icon route to presenter menus, the plugin service, WorkItem
 * commands or a MiniForm kept in WorkItem.Items. Closing the form ends the whole process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.Infrastructure.Plugins;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.Commands;
using ServiceDesktop.Infrastructure.Shell.WorkItems;
using ServiceDesktop.Utils;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Infrastructure.Shell
{
    public class ShellForm : Form, IShellForm
    {

        private  WorkItem _workItem;
        ShellFormPresenter _presenter;
        ServiceDesktop.Controls.FormShadowHelper _shadowHelper;

        /// <summary>
        /// Injected by the builder; the minimize, feedback and tray double-click handlers all reach
        /// services, items and commands through it.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        /// <summary>
        /// The builder creates a fresh presenter and passes it in here, and the setter points its
        /// View back at this form. It must have run before OnLoad, which calls OnViewReady on it.
        /// </summary>
        [CreateNew]
        public ShellFormPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        public ShellForm()
        {
            try
            {
                InitializeComponent();
                // These lines overwrite the names the designer gave, so "_userInfoWorkspace"
                // becomes "UserInfoWorkspace". Anything that finds these workspaces by name
                // depends on the exact strings set here.
                _userInfoWorkspace.Name = "UserInfoWorkspace";
                _userStatusWorkspace.Name = "UserStatusWorkspace";
                _tabWorkspaceView.Name = "MainTabWorkspace";
                _msgBoxButtonWorkspace.Name = "MsgBoxButtonWorkspace";
                this._searchWorkspace.Name = "SearchWorkspace";

                // The form has no border (FormBorderStyle.None) and paints itself, and double
                // buffering cuts flicker while it does.
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,true);
               
                _shadowHelper = new FormShadowHelper(this);
                _shadowHelper.Enabled = true;                
                string text = System.Environment.CommandLine;

                // In test mode the URL loader is swapped for the test loader and a suffix is
                // appended to the title label.
                if(CommandLine.IsTest)
                {
                    UrlConfig.XmlLoader = new TestUrlXmlLoader();
                    this.lblTitle.Text += "（测试）";
                }

                // Reading Handle creates the native window now, so it exists and can receive
                // window messages even before the form is first shown.
                IntPtr tmp = this.Handle;

                // If "Maxsize" is "Y", the width is fixed at 900 and "AddHeight" is added to the
                // current height. For example, with the 600-pixel client height and no border, an
                // AddHeight of "100" gives 900x700. A missing key throws, and the catch below logs
                // it.
                if(System.Configuration.ConfigurationManager.AppSettings["Maxsize"].ToString().Equals("Y"))
                {
                    int AddHeight = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["AddHeight"].ToString());
                    this.Size = new Size(900, this.Height + AddHeight);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so any step after a failing one is skipped and the
                // form still gets built.
                ISDLogger.Error("[ShellForm] - ShellForm() - catch exception " + ex);
            }

        }

        /// <summary>
        /// Because the form has no border, the top panel, the title and the button strip are
        /// registered as drag areas before the presenter is told the view is ready.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                MoveForm.Register(this.pnlTop);
                MoveForm.Register(this.lblTitle);
                MoveForm.Register(this.pnlSysBtns);

                _presenter.OnViewReady();
            }
            catch (Exception ex)
            {
                ISDLogger.Error("[ShellForm] - OnLoad() - catch exception " + ex.Message);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The shell is always hidden. A MiniForm is shown only when MiniUUAutoRun is set;
        /// otherwise the tray icon is the way back. Each MiniForm is removed from WorkItem.Items
        /// when it closes, so the tray double-click only finds forms that are still open.
        /// </summary>
        private void btnMin_Click(object sender, EventArgs e)
        {
            this.Hide();
            if (UserConfig.MiniUUAutoRun)
            {
                this.Visible = false;
                MiniForm mini = this.WorkItem.Items.AddNew<MiniForm>();
                mini.FormClosed += (s, args) => this.WorkItem.Items.Remove((MiniForm)s);
                mini.TopMost = true;
                mini.Show();
            }
        }

        private void btnSetting_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the settings menu just below the label, at y = btnSetting.Height. picSetting
            // shares this handler, so the menu anchors to the label either way.
            _presenter.SettingMenu.Show(btnSetting, 0, btnSetting.Height);
        }

        /// <summary>
        /// Underlines a label button on hover; MouseLeave restores the regular style at the same
        /// 12-pixel size.
        /// </summary>
        private void labelBtn_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Font = new Font("Microsoft YaHei", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
        }

        private void labelBtn_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        private void btnFeedBackCenter_Click(object sender, EventArgs e)
        {
            // Opens the feedback tab by invoking the plugin registered under SuggestionWorkItem's
            // ID, with no arguments.
            IPluginInvokeService pluginInvoker = WorkItem.Services.Get<IPluginInvokeService>();
            pluginInvoker.Invoke(PluginWorkItem.GetID(typeof(SuggestionWorkItem)), null);
        }

        private void btnMenu_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button opens the menu. It passes false to UpdateNotifyMenu, while the
            // tray icon passes true, so the presenter can tell which source opened the menu.
            if (e.Button == MouseButtons.Left)
            {
                _presenter.UpdateNotifyMenu(false);
                _presenter.NotifyMenu.Show(btnMenu, 0, btnMenu.Height);
            }
        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The presenter's menu is attached to the tray icon on the first right press
                    // only; UpdateNotifyMenu still runs on every right press.
                    if (this.notifyIcon.ContextMenuStrip == null)
                    {
                        this.notifyIcon.ContextMenuStrip = _presenter.NotifyMenu;
                    }

                    _presenter.UpdateNotifyMenu(true);
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Error("[ShellForm] - notifyIcon_MouseDown() - catch exception " + ex.Message);
            }

        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Runs the "ShowDesktop" command, then closes every open MiniForm; each close
                // triggers the removal handler set in btnMin_Click.
                WorkItem.Commands["ShowDesktop"].Execute();

                var miniForms = WorkItem.Items.FindByType<MiniForm>();

                foreach (MiniForm form in miniForms)
                {
                    form.Close();
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Error("[ShellForm] - notifyIcon_DoubleClick() - catch exception " + ex.Message);
            }

        }

        /// <summary>
        /// The window message that the desktop updater (BrariDor.Tools.DesktopUpdater's MessageHelper)
        /// sends to this window, found by its title, when an update ends and the desktop keeps running:
        /// Windows registers it under the name "EndUpdate". 0 where user32 is missing (Mono).
        /// </summary>
        private static readonly int _endUpdateMessage = RegisterEndUpdateMessage();

        /// <summary>
        /// Returns 0 when registration throws, and WndProc treats 0 as "no message to watch for".
        /// </summary>
        private static int RegisterEndUpdateMessage()
        {
            try
            {
                return NativeMethods.RegisterWindowMessage("EndUpdate");
            }
            catch (Exception ex)
            {
                ISDLogger.Error("[ShellForm] - RegisterEndUpdateMessage() - catch exception " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// The registered message is logged and swallowed without reaching base.WndProc. Every
        /// other message goes to the default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (_endUpdateMessage != 0 && m.Msg == _endUpdateMessage)
            {
                ISDLogger.Info("[ShellForm] - WndProc() - EndUpdate: 更新结束");
                return;
            }
            base.WndProc(ref m);
        }

        public NotifyIcon NotifyIcon
        {
            get { return this.notifyIcon; }
        }

        /// <summary>
        /// The tray icon is disposed first so it does not linger after the process is killed. Kill
        /// then ends everything at once, so Dispose and later Closed handlers do not get to run.
        /// </summary>
        private void ShellForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (notifyIcon != null)
                this.notifyIcon.Dispose();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Disposes the designer components and also the presenter this form received through the
        /// Presenter setter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShellForm));
            this._userInfoWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._userStatusWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.pnlSysBtns = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnSetting = new System.Windows.Forms.Label();
            this.picSetting = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnFeedBackCenter = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this._msgBoxButtonWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnMenu = new ServiceDesktop.Controls.MetroButton();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.btnMin = new ServiceDesktop.Controls.MetroButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnClose = new ServiceDesktop.Controls.MetroButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this._searchWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this._tabWorkspaceView = new ServiceDesktop.STabWorkspaceView();
            this.pnlSysBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // _userInfoWorkspace
            // 
            this._userInfoWorkspace.Location = new System.Drawing.Point(10, 10);
            this._userInfoWorkspace.Name = "_userInfoWorkspace";
            this._userInfoWorkspace.Size = new System.Drawing.Size(48, 48);
            this._userInfoWorkspace.TabIndex = 0;
            this._userInfoWorkspace.Text = "deckWorkspace1";
            // 
            // _userStatusWorkspace
            // 
            this._userStatusWorkspace.Dock = System.Windows.Forms.DockStyle.Right;
            this._userStatusWorkspace.Location = new System.Drawing.Point(11, 0);
            this._userStatusWorkspace.Name = "_userStatusWorkspace";
            this._userStatusWorkspace.Size = new System.Drawing.Size(79, 22);
            this._userStatusWorkspace.TabIndex = 4;
            this._userStatusWorkspace.Text = "deckWorkspace1";
            // 
            // pnlSysBtns
            // 
            this.pnlSysBtns.Controls.Add(this._userStatusWorkspace);
            this.pnlSysBtns.Controls.Add(this.pictureBox2);
            this.pnlSysBtns.Controls.Add(this.btnSetting);
            this.pnlSysBtns.Controls.Add(this.picSetting);
            this.pnlSysBtns.Controls.Add(this.panel2);
            this.pnlSysBtns.Controls.Add(this.pictureBox3);
            this.pnlSysBtns.Controls.Add(this.btnFeedBackCenter);
            this.pnlSysBtns.Controls.Add(this.pictureBox7);
            this.pnlSysBtns.Controls.Add(this._msgBoxButtonWorkspace);
            this.pnlSysBtns.Controls.Add(this.pictureBox1);
            this.pnlSysBtns.Controls.Add(this.btnMenu);
            this.pnlSysBtns.Controls.Add(this.pictureBox6);
            this.pnlSysBtns.Controls.Add(this.btnMin);
            this.pnlSysBtns.Controls.Add(this.pictureBox4);
            this.pnlSysBtns.Controls.Add(this.btnClose);
            this.pnlSysBtns.Location = new System.Drawing.Point(573, 0);
            this.pnlSysBtns.Name = "pnlSysBtns";
            this.pnlSysBtns.Size = new System.Drawing.Size(322, 22);
            this.pnlSysBtns.TabIndex = 15;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox2.Location = new System.Drawing.Point(90, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(2, 22);
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            // 
            // btnSetting
            // 
            this.btnSetting.AutoSize = true;
            this.btnSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetting.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSetting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSetting.ForeColor = System.Drawing.Color.White;
            this.btnSetting.Location = new System.Drawing.Point(92, 0);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnSetting.Size = new System.Drawing.Size(35, 20);
            this.btnSetting.TabIndex = 23;
            this.btnSetting.Text = "设置";
            this.btnSetting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetting_MouseDown);
            this.btnSetting.MouseEnter += new System.EventHandler(this.labelBtn_MouseEnter);
            this.btnSetting.MouseLeave += new System.EventHandler(this.labelBtn_MouseLeave);
            // 
            // picSetting
            // 
            this.picSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSetting.Dock = System.Windows.Forms.DockStyle.Right;
            this.picSetting.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.arrow_small;
            this.picSetting.Location = new System.Drawing.Point(127, 0);
            this.picSetting.Margin = new System.Windows.Forms.Padding(0);
            this.picSetting.Name = "picSetting";
            this.picSetting.Size = new System.Drawing.Size(10, 22);
            this.picSetting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSetting.TabIndex = 25;
            this.picSetting.TabStop = false;
            this.picSetting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetting_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(137, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 22);
            this.panel2.TabIndex = 26;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox3.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox3.Location = new System.Drawing.Point(142, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(2, 22);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            // 
            // btnFeedBackCenter
            // 
            this.btnFeedBackCenter.AutoSize = true;
            this.btnFeedBackCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFeedBackCenter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFeedBackCenter.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFeedBackCenter.ForeColor = System.Drawing.Color.White;
            this.btnFeedBackCenter.Location = new System.Drawing.Point(144, 0);
            this.btnFeedBackCenter.Name = "btnFeedBackCenter";
            this.btnFeedBackCenter.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnFeedBackCenter.Size = new System.Drawing.Size(62, 20);
            this.btnFeedBackCenter.TabIndex = 24;
            this.btnFeedBackCenter.Text = "投诉建议";
            this.btnFeedBackCenter.Click += new System.EventHandler(this.btnFeedBackCenter_Click);
            this.btnFeedBackCenter.MouseEnter += new System.EventHandler(this.labelBtn_MouseEnter);
            this.btnFeedBackCenter.MouseLeave += new System.EventHandler(this.labelBtn_MouseLeave);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox7.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox7.Location = new System.Drawing.Point(206, 0);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(2, 22);
            this.pictureBox7.TabIndex = 21;
            this.pictureBox7.TabStop = false;
            // 
            // _msgBoxButtonWorkspace
            // 
            this._msgBoxButtonWorkspace.Dock = System.Windows.Forms.DockStyle.Right;
            this._msgBoxButtonWorkspace.Location = new System.Drawing.Point(208, 0);
            this._msgBoxButtonWorkspace.Name = "_msgBoxButtonWorkspace";
            this._msgBoxButtonWorkspace.Size = new System.Drawing.Size(27, 22);
            this._msgBoxButtonWorkspace.TabIndex = 18;
            this._msgBoxButtonWorkspace.Text = "deckWorkspace1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox1.Location = new System.Drawing.Point(235, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(2, 22);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.Transparent;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMenu.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnMenu.Icon = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.sys_dropdown;
            this.btnMenu.Location = new System.Drawing.Point(237, 0);
            this.btnMenu.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(143)))), ((int)(((byte)(44)))));
            this.btnMenu.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(194)))), ((int)(((byte)(108)))));
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.NormalColor = System.Drawing.Color.Transparent;
            this.btnMenu.Size = new System.Drawing.Size(27, 22);
            this.btnMenu.TabIndex = 3;
            this.btnMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMenu_MouseDown);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox6.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox6.Location = new System.Drawing.Point(264, 0);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(2, 22);
            this.pictureBox6.TabIndex = 20;
            this.pictureBox6.TabStop = false;
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMin.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnMin.Icon = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.sys_minimize;
            this.btnMin.Location = new System.Drawing.Point(266, 0);
            this.btnMin.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(143)))), ((int)(((byte)(44)))));
            this.btnMin.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(194)))), ((int)(((byte)(108)))));
            this.btnMin.Name = "btnMin";
            this.btnMin.NormalColor = System.Drawing.Color.Transparent;
            this.btnMin.Size = new System.Drawing.Size(27, 22);
            this.btnMin.TabIndex = 4;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox4.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.line_btn;
            this.pictureBox4.Location = new System.Drawing.Point(293, 0);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(2, 22);
            this.pictureBox4.TabIndex = 18;
            this.pictureBox4.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Icon = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.sys_close;
            this.btnClose.Location = new System.Drawing.Point(295, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.btnClose.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(27)))), ((int)(((byte)(0)))));
            this.btnClose.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(54)))), ((int)(((byte)(16)))));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalColor = System.Drawing.Color.Empty;
            this.btnClose.Size = new System.Drawing.Size(27, 22);
            this.btnClose.TabIndex = 5;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.pnlSysBtns);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(900, 28);
            this.pnlTop.TabIndex = 16;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(65, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(123, 17);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "iSD用友绿色服务桌面";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _searchWorkspace
            // 
            this._searchWorkspace.Location = new System.Drawing.Point(735, 39);
            this._searchWorkspace.Name = "_searchWorkspace";
            this._searchWorkspace.Size = new System.Drawing.Size(160, 24);
            this._searchWorkspace.TabIndex = 17;
            this._searchWorkspace.Text = "deckWorkspace1";
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipTitle = "iSD用友绿色服务桌面";
            this.notifyIcon.Text = "iSD用友绿色服务桌面";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            // 
            // _tabWorkspaceView
            // 
            this._tabWorkspaceView.BackColor = System.Drawing.Color.Transparent;
            this._tabWorkspaceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabWorkspaceView.Location = new System.Drawing.Point(0, 28);
            this._tabWorkspaceView.Name = "_tabWorkspaceView";
            this._tabWorkspaceView.Size = new System.Drawing.Size(900, 572);
            this._tabWorkspaceView.TabIndex = 1;
            // 
            // ShellForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(163)))), ((int)(((byte)(59)))));
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this._searchWorkspace);
            this.Controls.Add(this._userInfoWorkspace);
            this.Controls.Add(this._tabWorkspaceView);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShellForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iSD用友绿色服务桌面";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShellForm_FormClosing);
            this.pnlSysBtns.ResumeLayout(false);
            this.pnlSysBtns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private DeckWorkspace _userInfoWorkspace;
        private STabWorkspaceView _tabWorkspaceView;
        private DeckWorkspace _userStatusWorkspace;
        private System.Windows.Forms.Panel pnlSysBtns;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label btnSetting;
        private System.Windows.Forms.PictureBox picSetting;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label btnFeedBackCenter;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox4;
        private MetroButton btnMenu;
        private System.Windows.Forms.PictureBox pictureBox6;
        private MetroButton btnMin;
        private System.Windows.Forms.PictureBox pictureBox1;
        private MetroButton btnClose;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTitle;
        private DeckWorkspace _msgBoxButtonWorkspace;
        private DeckWorkspace _searchWorkspace;
        private System.Windows.Forms.NotifyIcon notifyIcon;
    }

    /// <summary>
    /// A tab plugin whose view is a SuggestionView opened at a feedback URL built from the current
    /// user.
    /// </summary>
    public class SuggestionWorkItem:TabPluginWorkItem
    {
        protected override PluginView CreateView(PluginInitArgs args)
        {
            // FeedBackCenterURL is concatenated directly with a page name, so it must already end
            // with a path separator.
            string msg = UrlConfig.FeedBackCenterURL;
            ServiceDesktop.AccountManagement.UserData user = this.UserSelectService.CurrentUser;

            // Without a real name the generic page is used. Otherwise both names are UTF-8
            // URL-encoded, so RealName "A B" and UserName "ab" give base +
            // "index.aspx?UserName=A+B&UserId=ab".
            if (string.IsNullOrEmpty(user.RealName.ToString()))
                msg += "Message1.aspx";
            else
            {
                string name = System.Web.HttpUtility.UrlEncode(user.RealName.ToString(), Encoding.UTF8);
                msg += string.Format("index.aspx?UserName={0}&UserId={1}", name, System.Web.HttpUtility.UrlEncode(user.UserName.ToString(), Encoding.UTF8));
            }

            ServiceDesktop.Infrastructure.Shell.WorkItems.SuggestionView suggestionView =
                new ServiceDesktop.Infrastructure.Shell.WorkItems.SuggestionView(msg);
                    
            return suggestionView;
        }
    }

    /// <summary>
    /// Holds the form without setting MainForm, so running the message loop with this context does
    /// not show the form. The loop's exit is tied to the form's Closed event instead.
    /// </summary>
    public class HideOnStartupApplicationContext : ApplicationContext
    {
        Form mainFormInternal;

        public HideOnStartupApplicationContext(Form mainForm)
        {
            this.mainFormInternal = mainForm;

            //wire up an event handler for when the form is closed
            mainFormInternal.Closed += new EventHandler(mainFormInternal_Closed);
        }

        void mainFormInternal_Closed(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
    }
}
