/*
 * Base work item for plugins that run when their event topic fires. InitializeServices subscribes
 * an inner EventSubscriber to the parent's topic "PluginInvoke/" plus Key, scoped to the parent
 * and dispatched on the UI thread. On each event OnRun calls Allow, which may refresh the current
 * user's admin flag and then checks the service code and the login as the plugin's info requires.
 * Only if both pass does the subclass's Run execute. Any exception is logged and shown in a
 * message box rather than propagated.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Controls;
using System.Windows.Forms;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.Plugins
{
    public abstract class PluginWorkItem : WorkItem
    {
        private EventSubscriber _eventSubscriber;
        /// <summary>
        /// Cached on the first read of Key; null means it has not been computed yet.
        /// </summary>
        private string _key = null;

        private IUserSelectService _userSelectService;
        private IAccountService _accountService;
        private IEnterpriseAuthService _enterpriseAuthService;
        private IActionRecordService _actionRecordService;

        public string Key
        {
            get
            {
                // Computed from the runtime type, so each subclass gets its own name; a class Foo
                // in namespace A.B yields "A.B.Foo".
                if (_key == null)
                    _key = GetID(this.GetType());
                return _key;
            }
        }

        public abstract void Run(PluginInitArgs args);

        [ServiceDependency]
        public IUserSelectService UserSelectService
        {
            get { return _userSelectService; }
            set { _userSelectService = value; }
        }
        [ServiceDependency]
        public IAccountService AccountService
        {
            get { return _accountService; }
            set { _accountService = value; }
        }
        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService
        {
            get { return _enterpriseAuthService; }
            set { _enterpriseAuthService = value; }
        }
        [ServiceDependency]
        public IActionRecordService ActionRecordService
        {
            get { return _actionRecordService; }
            set { _actionRecordService = value; }
        }

        public PluginWorkItem()
        {
            // Created in the constructor so the subscriber exists before InitializeServices
            // registers it.
            _eventSubscriber = new EventSubscriber(this);
        }

        protected override void InitializeServices()
        {
            base.InitializeServices();
            // Parent must already be set here; the topic name is built from Key, the same key the
            // module uses when adding the item.
            base.Parent.EventTopics["PluginInvoke/" + Key].AddSubscription(_eventSubscriber, "OnRun", this.Parent, ThreadOption.UserInterface);
        }

        internal class EventSubscriber
        {
            private PluginWorkItem _item;
            public EventSubscriber(PluginWorkItem item)
            {
                _item = item;
            }

            public void OnRun(object sender, PluginInitArgs args)
            {
                try
                {
                    // Allow may show message boxes or prompt for a user; when it returns false,
                    // Run is skipped with no further message.
                    if (_item.Allow(args))
                        _item.Run(args);
                }
                catch (Exception ex)
                {
                    // Args or its PluginInfo can be null here, so the name falls back to null and
                    // the message shows an empty name.
                    string pluginName = null;
                    if (args != null && args.PluginInfo != null)
                        pluginName = args.PluginInfo.Name;

                    string msg = string.Format("调用插件[{0}]时出错！", pluginName);
                    Logger.Error(msg, ex);
                    MessageBox.Show(msg, "服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected virtual bool Allow(PluginInitArgs args)
        {
            // Runs before the checks so the admin flag is already current when Run executes.
            this.RefreshIsAdmin(args);
            // Short-circuits: when the service code check fails, the user is not asked to log in.
            return ValidateServiceCode(args) && ValidateUser(args);
        }

        private void RefreshIsAdmin(PluginInitArgs args)
        {
            if (!args.PluginInfo.IsRefreshAdmin)
                return;

            // Only an online user is checked; otherwise the admin flag is left as it was.
            if (UserSelectService.CurrentState == UserState.Online)
            {
                UserData user = UserSelectService.CurrentUser;
                user.IsAdmin = AccountService.CheckIsAdmin(user.UserName); 
            }
        }

        private bool ValidateServiceCode(PluginInitArgs args)
        {
            // Plugins not marked IsNeedDog pass without touching EnterpriseAuthService.
            if (!args.PluginInfo.IsNeedDog)
                return true;

            return ValidateServiceCode();
        }

        /// <summary>
        /// This passes once a service code has been read. ReadDogError.Success with no code means the
        /// read is still pending, so the user is asked to retry.
        /// </summary>
        protected bool ValidateServiceCode()
        {
            ProductData data = EnterpriseAuthService.ProductData;
            if (data != null && !string.IsNullOrEmpty(data.ServiceCode))
                return true;

            if (EnterpriseAuthService.ReadDogError == ReadDogError.Success)
            {
                MessageBoxEx.Show("尚未获取加密狗信息，请稍候重试……", "提示信息");
                return false;
            }

            // Every error still returns false; only the listed ones show a message, and
            // AppServerNoPatch hands off to the service's own dialog.
            switch (EnterpriseAuthService.ReadDogError)
            {
                // With no U8 application server configured, no message is shown, but the check still fails.
                case ReadDogError.AppServerNoConfig:
                    break;
                case ReadDogError.AppServerConnectFailed:
                    MessageBoxEx.Show("不能连接到U8应用服务器，请联系企业的IT管理人员检查原因。", "提示信息");
                    break;
                case ReadDogError.ReadEmptyLicence:
                    MessageBoxEx.Show("未能获取U8服务授权信息，请检查加密服务器是否正常、加密狗是否正确。", "提示信息");
                    break;
                case ReadDogError.AppServerNoPatch:
                    EnterpriseAuthService.ShowReadDogErrorMessageBox5300();
                    break;
                default:
                    break;
            }
            return false;
        }

        private bool ValidateUser(PluginInitArgs args)
        {
            // Plugins not marked IsNeedLogin pass without a user selection.
            if (!args.PluginInfo.IsNeedLogin)
                return true;

            return ValidateUser();
        }

        protected bool ValidateUser()
        {
            try
            {
                // A null selection or any exception from SelectUser counts as failure.
                return UserSelectService.SelectUser() != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Static, so a plugin's key, and thus its PluginInvoke topic, can be derived from its type
        /// without an instance.
        /// </summary>
        public static string GetID(Type type)
        {
            return type.FullName;
        }
    }
}
