/*
 * Compact status strip that shows Login and Register links while no one is online, and the
 * signed-in user's name once someone is. An injected UserStatusViewPresenter drives it: the view
 * forwards clicks to Login, Register and Logout and calls OnViewReady on load. The presenter
 * reports state changes back through OnUserChanged. Rx subscriptions underline each link on hover,
 * and the name label is kept right-aligned as its width changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Practices.ObjectBuilder;
using System.Reactive.Linq;
using ServiceDesktop.AccountManagement.Interface;
using System.Windows.Forms;
using System.Reactive.Concurrency;
using System.Linq;



namespace ServiceDesktop.AccountManagement.Views
{
    public class UserStatusView : UserControl, IUserStatusView
    {
        /// <summary>
        /// Set once by the container through Presenter. Every click handler and OnLoad use it, so
        /// it must be injected before the control loads.
        /// </summary>
        private UserStatusViewPresenter _presenter;
        #region 窗体控件

        private System.Windows.Forms.Label btnRegister;
        private System.Windows.Forms.Label btnLogin;
        private System.Windows.Forms.Label btnUserName;
        private ToolTip toolTip1;
        #endregion

        #region 属性

        /// <summary>
        /// CreateNew makes the builder create a new presenter for this view. The setter links the
        /// presenter back to the view so calls can go both ways.
        /// </summary>
        [CreateNew]
        public UserStatusViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }
        #endregion
        #region 初始化及加载

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tells the presenter the control is ready, after the base load has run.
            _presenter.OnViewReady();
        }
        #endregion

        private IContainer components = null;
        public UserStatusView()
        {
            InitializeComponent();

            this.btnUserName.SizeChanged += new EventHandler(btnUserName_SizeChanged);

            //初始化链接样式
            Label[] links = new Label[] { btnLogin, btnRegister, btnUserName};
            // Each stream merges the events of all three labels so one handler serves them all.
            // The font switches to underlined on enter and back to regular on leave.
            Observable.Merge(links.Select(l => Observable.FromEventPattern(l, "MouseEnter"))).Subscribe(e => SetFontStyle(e, FontStyle.Underline));
            Observable.Merge(links.Select(l => Observable.FromEventPattern(l, "MouseLeave"))).Subscribe(e => SetFontStyle(e, FontStyle.Regular));


            // These override the designer's hidden state, so the control starts in the signed-out
            // look until OnUserChanged reports an online user.
            this.btnLogin.Visible = true;
            this.btnRegister.Visible = true;
            this.btnUserName.Visible = false;
        }
        /// <summary>
        /// Builds a new 12-point font with the given style for the label that raised the event.
        /// Every sender here is one of the three labels.
        /// </summary>
        private static void SetFontStyle(System.Reactive.EventPattern<object> e, FontStyle style)
        {
            var label = e.Sender as Label;
            label.Font = new Font("Microsoft YaHei", 12F, style, GraphicsUnit.Point);
        }
        /// <summary>
        /// Right-aligns the name: with a control width of 70 and a label width of 56, the label
        /// sits at x 14. A label wider than the control is pinned to x 0 instead.
        /// </summary>
        private void btnUserName_SizeChanged(object sender, EventArgs e)
        {
            int x = this.Width - this.btnUserName.Width;
            if (x >= 0)
                this.btnUserName.Location = new Point(this.Width - this.btnUserName.Width, 3);
            else
                this.btnUserName.Location = new Point(0, 3);
        }

        #region 控件事件
        private void btnLogin_Click(object sender, EventArgs e)
        {
            _presenter.Login();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            _presenter.Register();
        }

        private void btnUserName_Click(object sender, EventArgs e)
        {
            // A new menu is built on each click and opens just below the name label. Only the exit
            // item has a handler, which calls the presenter's Logout.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.ShowCheckMargin = false;
            menu.ShowImageMargin = false;
            menu.Items.Add(@"我在线");
            menu.Items.Add(@"退出", null, (_, args) => _presenter.Logout());
            menu.Show(this.btnUserName.PointToScreen(new Point(0, btnUserName.Height)));
        }
        private void btnUserName_MouseHover(object sender, EventArgs e)
        {
            // Shows the whole display name as a tooltip.
            this.toolTip1.SetToolTip(btnUserName, btnUserName.Text);
        }
        #endregion
        #region IIDDUserStatusView Members
        public void OnUserChanged(UserStateChangedEventArgs e)
        {
            // Online with a user shows the name label. Any other state, or a null user, brings
            // back the Login and Register links.
            var theUser = e.NewUser;
            if (e.NewState == Interface.UserState.Online && theUser != null)
            {
                string showName;
                // The display name prefers RealName, then NickName, then UserName, skipping null
                // or empty values.
                if (!string.IsNullOrEmpty(theUser.RealName))
                    showName = theUser.RealName;
                else if (!string.IsNullOrEmpty(theUser.NickName))
                    showName = theUser.NickName;
                else
                    showName = theUser.UserName;
                this.btnUserName.Text = showName;
                this.btnLogin.Visible = false;
                this.btnRegister.Visible = false;
                this.btnUserName.Visible = true;
            }
            else
            {
                this.btnLogin.Visible = true;
                this.btnRegister.Visible = true;
                this.btnUserName.Visible = false;
            }
        }
        #endregion 
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The presenter is disposed along with the view.
                if (_presenter != null)
                    _presenter.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnRegister = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Label();
            this.btnUserName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnRegister
            // 
            this.btnRegister.AutoSize = true;
            this.btnRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(38, 3);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(32, 17);
            this.btnRegister.TabIndex = 12;
            this.btnRegister.TabStop = true;
            this.btnRegister.Text = "注册";
            this.btnRegister.Visible = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = true;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(8, 3);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(32, 17);
            this.btnLogin.TabIndex = 11;
            this.btnLogin.TabStop = true;
            this.btnLogin.Text = "登录";
            this.btnLogin.Visible = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnUserName
            // 
            this.btnUserName.AutoSize = true;
            this.btnUserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserName.ForeColor = System.Drawing.Color.White;
            this.btnUserName.Location = new System.Drawing.Point(3, 3);
            this.btnUserName.Name = "btnUserName";
            this.btnUserName.Size = new System.Drawing.Size(56, 17);
            this.btnUserName.TabIndex = 13;
            this.btnUserName.TabStop = true;
            this.btnUserName.Text = "退出登录";
            this.btnUserName.Visible = false;
            this.btnUserName.Click += new System.EventHandler(this.btnUserName_Click);
            this.btnUserName.MouseHover += new System.EventHandler(this.btnUserName_MouseHover);
            // 
            // UserStatusView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnUserName);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserStatusView";
            this.Size = new System.Drawing.Size(70, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
