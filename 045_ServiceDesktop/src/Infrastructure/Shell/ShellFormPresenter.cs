/*
 * Presents the shell window's tray icon and its two context menus. The tray icon is set once when
 * the view is attached, then changed whenever the event broker reports a new user state. Both
 * writes run off the UI thread and are serialized by one shared lock. Each menu item is wired to a
 * WorkItem command by name. The settings menu and the tray menu are each built on first use and
 * then reused, so View and WorkItem must be available before either menu is read.
 */
using System.Collections.Generic;
using ServiceDesktop.Infrastructure.Interface;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth;
using ServiceDesktop.Log;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Library;

namespace ServiceDesktop.Infrastructure.Shell
{
    public class ShellFormPresenter : Presenter<IShellForm>
    {
        /// <summary>
        /// Lock shared by the startup icon work item and the state-change handler, so their writes
        /// to NotifyIcon.Icon never run at the same time.
        /// </summary>
        private object o = new object();
        protected override void OnViewSet()
        {
            // Queued to the thread pool so OnViewSet returns without waiting. It shows appLogo3,
            // the same icon used for the Disconnected state.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate(object _)
            {
                lock (o)
                {
                    base.View.NotifyIcon.Icon = Icon.FromHandle(Properties.Resources.appLogo3.GetHicon());
                }
            });
        }
        /// <summary>
        /// Subscribed by topic name with ThreadOption.Background, so this handler runs on a worker
        /// thread, not the UI thread.
        /// </summary>
        [EventSubscription("UserStateChanged", ThreadOption.Background)]
        public void OnUserStateChanged(object sender, UserStateChangedEventArgs e)
        {
            lock (o)
            {
                UserState newState = e.NewState;
                UpdateNotifyIcon(newState);
            }
        }
        /// <summary>
        /// Online shows appLogo1 and Offline shows appLogo2, each with a balloon naming the user.
        /// Disconnected (signed in, session state unknown) shows appLogo3 with no balloon. Any
        /// other value leaves the icon unchanged.
        /// </summary>
        private void UpdateNotifyIcon(UserState state)
        {
            switch (state)
            {
                case UserState.Online:
                    base.View.NotifyIcon.Icon = Icon.FromHandle(Properties.Resources.appLogo1.GetHicon());
                    // The service is looked up on every event. If it or its CurrentUser is null,
                    // no balloon is shown, but the icon set on the line above is kept.
                    IUserSelectService userSelectService01 = base.WorkItem.Services.Get<IUserSelectService>();
                    if (userSelectService01 != null && userSelectService01.CurrentUser != null)
                    {
                        string xt01 = "用户[" + userSelectService01.CurrentUser.UserName + "]上线！";
                        base.View.NotifyIcon.BalloonTipText = xt01;
                        // The argument is the balloon timeout in milliseconds.
                        base.View.NotifyIcon.ShowBalloonTip(100);
                    }
                    break;
                case UserState.Offline:
                    base.View.NotifyIcon.Icon = Icon.FromHandle(Properties.Resources.appLogo2.GetHicon());
                    IUserSelectService userSelectService02 = base.WorkItem.Services.Get<IUserSelectService>();
                    if (userSelectService02 != null && userSelectService02.CurrentUser != null)
                    {
                        string xt02 = "用户[" + userSelectService02.CurrentUser.UserName + "]已离线！";
                        base.View.NotifyIcon.BalloonTipText = xt02;
                        base.View.NotifyIcon.ShowBalloonTip(100);
                    }
                    break;
                case UserState.Disconnected:
                    base.View.NotifyIcon.Icon = Icon.FromHandle(Properties.Resources.appLogo3.GetHicon());
                    break;
            }
        }
        private ContextMenuStrip _settingMenu;
        public ContextMenuStrip SettingMenu
        {
            get
            {
                // Built on the first read and returned as the same instance on every later read.
                if (_settingMenu == null)
                {
                    _settingMenu = BuildSettingMenu();
                }
                return _settingMenu;
            }
        }
        public ContextMenuStrip NotifyMenu
        {
            get
            {
                // BuildNotifyMenu returns early once the menu exists, so each read returns the
                // same instance.
                BuildNotifyMenu();
                return _notifyMenu;
            }
        }
        /// <summary>
        /// Text-only menu, so both margins are turned off to leave no empty column.
        /// </summary>
        private ContextMenuStrip BuildSettingMenu()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.ShowCheckMargin = false;
            cms.ShowImageMargin = false;
            cms.Items.AddRange(new ToolStripItem[]{
                GetMenuItem("Setting", "设置"),
                GetMenuItem("AdminSetting", "管理员设置")});
            return cms;
        }
        ContextMenuStrip _notifyMenu;
        /// <summary>
        /// These four items are kept in fields so UpdateNotifyMenu can toggle them later. The other
        /// items are not referenced after they are built.
        /// </summary>
        ToolStripItem _notifyMenu_ShowDesktop;
        ToolStripItem _notifyMenu_Setting;
        ToolStripItem _notifyMenu_Splitter0;
        ToolStripItem _notifyMenu_Splitter1;
        private void BuildNotifyMenu()
        {
            // Guard that makes building happen once, however often NotifyMenu or UpdateNotifyMenu
            // is called.
            if (_notifyMenu != null)
            {
                return;
            }
            _notifyMenu = new ContextMenuStrip();
            _notifyMenu.ShowImageMargin = false;

            _notifyMenu_ShowDesktop = GetMenuItem("ShowDesktop", "显示桌面");
            _notifyMenu_Setting = GetMenuItem("Setting", "设置");
            _notifyMenu_Splitter0 = new ToolStripSeparator();
            _notifyMenu_Splitter1 = new ToolStripSeparator();

            _notifyMenu.Items.AddRange(new ToolStripItem[]{
                _notifyMenu_ShowDesktop,
                _notifyMenu_Splitter0,
                _notifyMenu_Setting,
                _notifyMenu_Splitter1,
                GetMenuItem("CheckUpdate", "检查更新"),
                GetMenuItem("OpenWebsite", "访问官网"),
                new ToolStripSeparator(),
                GetMenuItem("Help", "帮助          "),
                GetMenuItem("About", "关于"),
                GetMenuItem("Exit", "退出")});
        }

        private ToolStripMenuItem GetMenuItem(string cmdName, string text)
        {
            // The item is a ToolStripMenuItem, but GetMenuItem returns it so callers can store it
            // as a ToolStripItem.
            ToolStripMenuItem m = new ToolStripMenuItem(text);
            m.DisplayStyle = ToolStripItemDisplayStyle.Text;
            // Registers the item's Click event as an invoker of the named command, so a click runs
            // that command's handlers.
            base.WorkItem.Commands[cmdName].AddInvoker(m, "Click");
            return m;
        }

        /// <summary>
        /// Passing false hides Show Desktop, Setting and both separators around Setting, so the
        /// menu then starts at Check Update with no stray divider. It builds the menu first, so it
        /// can be called before NotifyMenu is read.
        /// </summary>
        public void UpdateNotifyMenu(bool showExtraItems)
        {
            BuildNotifyMenu();
            _notifyMenu_ShowDesktop.Visible = showExtraItems;
            _notifyMenu_Setting.Visible = showExtraItems;
            _notifyMenu_Splitter0.Visible = showExtraItems;
            _notifyMenu_Splitter1.Visible = showExtraItems;
        }

    }
}
