/*
 * Holds the single signed-in user and their connection state in static fields shared by every
 * instance. It moves that state between Offline, Logining, Online and Disconnected and publishes
 * each move as the global UserStateChanged event. Login goes through the login form or a supplied
 * login function. A successful login starts a 20-second heartbeat that checks the session on a
 * pool thread, logs in again when the session is rejected, and refreshes the cached user after
 * reconnecting. UnSelectUser stops the timer and clears the user under the same lock the heartbeat
 * uses.
 */
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.ServiceProxies;
using ServiceDesktop.Controls;
using ServiceDesktop.U8Login;
using ServiceDesktop.Utils;
using System;
using System.Threading;
using System.Timers;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.AccountManagement.Interface;
using Timer = System.Timers.Timer;

namespace ServiceDesktop.AccountManagement.Services
{
    [Service(typeof(IUserSelectService))]
    public class UserSelectService : IUserSelectService
    {
        private Timer _heartbeatTimer;

        public UserSelectService()
        {
            // The timer starts disabled and is started only after a successful login, so no
            // heartbeat runs while nobody is signed in.
            _heartbeatTimer = new Timer
            {
                Interval = 20000,
                Enabled = false
            };

            _heartbeatTimer.Elapsed += (s, e) =>
                {
                    // Each tick hands Heartbeat to the thread pool rather than running it on the
                    // timer's thread.
                    ThreadPool.QueueUserWorkItem(_ => Heartbeat());
                };
        }

        /// <summary>
        /// This lock guards changes that must see user and state together, namely clearing on
        /// logout and state writes from the heartbeat.
        /// </summary>
        private static object _syncRoot = new object();
        private static UserData _currentUser;
        private static UserState _currentState = UserState.Offline;

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public UserState CurrentState
        {
            get
            {
                return _currentState;
            }
        }

        public UserData CurrentUser
        {
            get
            {
                return _currentUser;
            }
        }

        [EventPublication("UserStateChanged", PublicationScope.Global)]
        public event System.EventHandler<UserStateChangedEventArgs> UserStateChanged;

        [ServiceDependency]
        public ILoginService LoginService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IAccountCacheService AccountCacheService
        {
            get;
            set;
        }

        public UserData SelectUser()
        {
            // While a login is in progress, no dialog is shown and the current user, possibly
            // null, is returned.
            if (_currentState == UserState.Logining) {
                MessageBoxEx.Show("正在登录中，请稍候重试……", "用户登录");
                return _currentUser;
            }

            // An Online user is returned without a prompt. Any other state opens the form, and a
            // null result from the form clears the user without changing the state.
            if (_currentState != UserState.Online) {
                var previousUser = _currentUser;

                var loginForm = new LoginForm(this.WorkItem);
                _currentUser = loginForm.SelectUser();

                if (_currentUser != null) {
                    ChangeState(UserState.Offline, UserState.Online, previousUser, _currentUser);
                    _heartbeatTimer.Start();
                }
            }

            return _currentUser;
        }

        public UserData SelectUser(string userName, string password)
        {
            // Turns on the Logining state so other callers can see that a login is under way.
            return SelectUser(() => this.LoginService.Login(userName, password), true);
        }

        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState)
        {
            // A login happens only when nobody is selected. Otherwise the existing user is
            // returned and loginFunc is never called.
            if (_currentUser == null) {
                // With enableLoggingState false the Logining state is skipped, so a failed login
                // raises no state event at all.
                if (enableLoggingState)
                    ChangeState(UserState.Offline, UserState.Logining, null, null);

                UserInfo userInfo = null;

                try {
                    userInfo = loginFunc();
                    if (userInfo != null) {
                        _currentUser = UserDataConverter.Convert(userInfo);
                        ChangeState(UserState.Offline, UserState.Online, null, _currentUser);

                        _heartbeatTimer.Start();
                    }
                    else if (enableLoggingState) {
                        ChangeState(UserState.Logining, UserState.Offline, null, null);
                    }
                }
                catch (Exception ex) {
                    if (enableLoggingState)
                        ChangeState(UserState.Logining, UserState.Offline, null, null);

                    // Login exceptions are shown to the user rather than rethrown, so the caller
                    // sees only a null return.
                    MessageBoxEx.Show(ex.Message);
                }
            }

            return _currentUser;
        }

        public void UnSelectUser()
        {
            if (_currentUser == null)
                return;

            // Stopping the timer prevents new heartbeats. A heartbeat already running compares
            // _currentUser under the lock and drops its result once the user is gone.
            _heartbeatTimer.Stop();

            UserData previousUser;
            UserState previousState;

            lock (_syncRoot) {
                previousUser = _currentUser;
                previousState = _currentState;

                _currentUser = null;
                _currentState = UserState.Offline;
            }

            // The event is raised after the lock is released, so handlers never run while holding
            // it.
            OnUserStateChanged(previousState, UserState.Offline, previousUser, null);
        }

        private void ChangeState(UserState oldState, UserState newState, UserData oldUser, UserData newUser)
        {
            // The state is set before the event, so handlers that read CurrentState see the new
            // value.
            _currentState = newState;
            OnUserStateChanged(oldState, newState, oldUser, newUser);
        }

        private void OnUserStateChanged(UserState oldState, UserState newState, UserData oldUser, UserData newUser)
        {
            var handler = this.UserStateChanged;
            if (handler != null) {
                // Online notifications run on a new thread and the caller returns before the
                // handlers finish. All other notifications run on the calling thread.
                if (newState == UserState.Online)
                {
                    ThreadStart start = () =>
                    {
                        handler(this, new UserStateChangedEventArgs(oldState, newState, oldUser, newUser));
                    };
                    new Thread(start).Start();
                }
                else
                {
                    handler(this, new UserStateChangedEventArgs(oldState, newState, oldUser, newUser));
                }
            }
        }
        
        //当连网状态发生变化时，是否正在检查网络状态
        private bool _isCheckingWebState = false;

        private void Heartbeat()
        {
            if (_isCheckingWebState) return;

            _isCheckingWebState = true;

            try {
                var userData = _currentUser;
                // Users flagged IsHashedPwd are never checked, so the heartbeat never changes
                // their state.
                if (userData == null || userData.IsHashedPwd)
                    return;

                var state = _currentState;
                // Only Online and Disconnected users are checked, and Logining or Offline states
                // are left alone.
                if (state == UserState.Online || state == UserState.Disconnected) {

                    var url = UrlConfig.FeedBackURL;

                    //假设离线
                    var newState = UserState.Disconnected;

                    var userInfo = new UserInfo
                    {
                        AppToken = userData.AccessToken,
                    };

                    try {
                        var feedBackService = new FeedBackService();
                        int n = feedBackService.U8UserInvokeSerivce(
                                    U8USER_INVOKE_METHOD.U8USER_VERIFY_ENDUSER,
                                    url,
                                    ref userInfo);

                        string statusText = FeedBackService.CheckU8Status(n);

                        // Status 200 keeps the user Online, and 400106 is retried with a login
                        // using the stored name and password. Any other status, a null login or an
                        // exception means Disconnected.
                        if (n == 200) {
                            newState = UserState.Online;
                        }
                        else if (n == 400106) {
                            //会话错误，则尝试重新登录获取会话
                            var login = LoginService.Login(userData.UserName, userData.Password);
                            if (login == null) {
                                newState = UserState.Disconnected;
                            }
                            else {
                                userData.AccessToken = login.AppToken;
                                newState = UserState.Online;
                            }
                        }
                        else {
                            newState = UserState.Disconnected;
                        }
                    }
                    catch {
                        newState = UserState.Disconnected;
                    }

                    // This first comparison is made without the lock. It is repeated inside the
                    // lock because UnSelectUser may have cleared or replaced the user in the
                    // meantime, and in that case the result is dropped.
                    if (newState != _currentState) {
                        UserState oldState;
                        lock (_syncRoot) {
                            if (_currentUser != userData || newState == _currentState)
                                return;
                            oldState = _currentState;
                            _currentState = newState;
                        }

                        // Old and new user are the same object because only connectivity changed.
                        OnUserStateChanged(oldState, newState, userData, userData);

                        //状态发生变化时，更新企业信息
                        if (newState == UserState.Online) {
                            // A return to Online triggers a second login whose data replaces the
                            // cached user, but only if that user is still the one that was
                            // checked. Failures are ignored and the old data stays.
                            try {
                                var login = LoginService.Login(userData.UserName, userData.Password);
                                if (login != null) {
                                    var refreshed = UserDataConverter.Convert(login);
                                    lock (_syncRoot) {
                                        if (_currentUser == userData)
                                            _currentUser = refreshed;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception) { }
            finally {
                // The flag is cleared even after the early returns, so the next tick can run a
                // check.
                this._isCheckingWebState = false;
            }
        }
    }
}
