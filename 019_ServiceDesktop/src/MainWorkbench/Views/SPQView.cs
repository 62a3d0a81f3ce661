/*
 * Drives a side panel of service-record and question counts. It swaps login prompts for count
 * links as the user's online state changes, decides whether the questions-for-me panel is shown,
 * and fetches five counts from the presenter and SPQUtils. OnLoad calls the presenter's
 * OnViewReady and then Observe, which wires reactive pipelines that last as long as the control
 * does. OnUserChanged builds a second set of pipelines, and each later call ends that set through
 * _userChangedStop before building a new one. All refresh pipelines share the IsRequesting flag:
 * it is set when a request starts, blocks further triggers while true, and disables the refresh
 * button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Log;
using System.Reactive.Disposables;
using ServiceDesktop.MainWorkbench.ServiceProxies;

namespace ServiceDesktop.MainWorkbench.Views
{
    [SmartPart]
    public partial class SPQView : UserControl, ISPQView
    {
        /// <summary>
        /// Set through the Presenter property. OnLoad, the 400 count and Dispose in the designer
        /// part all use it, so it must be injected before the control loads.
        /// </summary>
        private SPQViewPresenter _presenter;
        /// <summary>
        /// Signature of the delegate that RefreshThread passes to Invoke to run
        /// RefreshQuestionCount on the UI thread.
        /// </summary>
        private delegate void AutoRefresh();

        /// <summary>
        /// The CreateNew attribute has the container build a new presenter. The setter links it
        /// back to this view so the presenter can reach ISPQView members.
        /// </summary>
        [CreateNew]
        public SPQViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        /// <summary>
        /// Gives the current user and state, which every pipeline step reads again at the time it
        /// runs, and the SelectUser call used by both login links.
        /// </summary>
        [ServiceDependency]
        public IUserSelectService UserSelectService
        {
            get;
            set;
        }

        /// <summary>
        /// Gives ProductData. A refresh runs only when its ServiceCode is non-empty, and that code
        /// also selects the layering parameter.
        /// </summary>
        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService
        {
            get;
            set;
        }

        /// <summary>
        /// 是否显示提交问题页
        /// </summary>
        [EventPublication("QuestionForMeStateChanged")]
        public event EventHandler<DataEventArgs<bool>> QuestionForMeStateChanged;
        public static bool refreshFlag = false;

        /// <summary>
        /// The order matters. The controls must exist before PlaceControls moves the panels, and
        /// ClearServiceRecordCount blanks the designer placeholder texts such as (99+) before any
        /// real count arrives.
        /// </summary>
        public SPQView()
        {
            InitializeComponent();
            PlaceControls();
            ClearServiceRecordCount();
            InitCommands();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Inside the designer the method stops here, so the designer host never calls the
            // presenter or the injected services.
            if (DesignMode) return;

            _presenter.OnViewReady();
            // Reading Handle creates the window handle if it does not exist yet. Later Invoke
            // calls, such as the one in the IsRequesting setter, need that handle.
            var handle = Handle;
            Observe();
        }			
	
		//刷新线程函数
		private void RefreshThread(object obj)
		{
			try
			{
				// Waits one second on the calling thread and then runs RefreshQuestionCount on the
				// UI thread. Invoke blocks until that call finishes. The object argument is not
				// used.
				Thread.Sleep(1000);

				var FormRefresh = new AutoRefresh(RefreshQuestionCount);
				// Invoke needs a window handle, so when none exists the counts are simply not
				// refreshed.
				if (this.IsHandleCreated)
				{
					this.Invoke(FormRefresh);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the wait or from Invoke is logged and swallowed, so none
				// escapes the worker thread.
				Logger.Error("[SPQView] - RefreshThread() - catch exception - ", ex);
			}
		}

        private void InitCommands()
        {
            // One timestamp is shared, so every date range ends at the same moment. The
            // three-month window is fixed when the control is built and does not move forward
            // while it stays open.
            var now = DateTime.Now;
            var qa = CommandSet.QA;

            // The heading link gets only a command and no parameter.
            btnMyServiceRecord.Command = CommandSet.SPQ;
            btn400Handled.Command = CommandSet._400Query;
            btn400Handled.CommandParameter = new ServiceRecordArgs(ServiceRecordArgs.ServiceType.Tel400, ServiceRecordArgs.ServiceStatus.Handled)
            {
                DateFrom = now.AddMonths(-3),
                DateTo = now
            };
            btnCustomServiceHandled.Command = CommandSet.ICCQuery;
			// The online-service link passes only a service type. Unlike the 400 link, it carries
			// no date range.
			btnCustomServiceHandled.CommandParameter = new ServiceRecordArgs(ServiceRecordArgs.ServiceType.ICC);
            // The extra Click handler hides the new-item dot and asks SPQUtils to clear it, in
            // addition to running the command.
            btnSubmitQuestionsHandled.Click += new System.EventHandler(this.btnSubmitQuestionsHandled_Click);
            btnSubmitQuestionsHandled.Command = qa;
            btnSubmitQuestionsHandled.CommandParameter = new QAData(new QAQueryArgs()
            {
                TabItem = QAQueryArgs.TabItemType.Submited,
                Status = QAQueryArgs.QuestionStatus.Handled,
                DateFrom = now.AddMonths(-3),
                DateTo = now
            });
            // The two submitted-question links share the qa command and differ only in Status.
            btnSubmitQuestionsUnhandled.Command = qa;
            btnSubmitQuestionsUnhandled.CommandParameter = new QAData(new QAQueryArgs()
            {
                TabItem = QAQueryArgs.TabItemType.Submited,
                Status = QAQueryArgs.QuestionStatus.UnHandled,
                DateFrom = now.AddMonths(-3),
                DateTo = now
            });
            // The heading of the questions-for-me panel asks for every status. The link below it
            // asks only for unhandled questions.
            btnQuestionsForMe.Command = qa;
            btnQuestionsForMe.CommandParameter = new QAData(new QAQueryArgs()
            {
                TabItem = QAQueryArgs.TabItemType.SubmitToMe,
                Status = QAQueryArgs.QuestionStatus.All,
                DateFrom = now.AddMonths(-3),
                DateTo = now
            });
            btnQuestionsForMeUnhandled.Click += new System.EventHandler(this.btnQuestionsForMeUnhandled_Click);
            btnQuestionsForMeUnhandled.Command = qa;
            btnQuestionsForMeUnhandled.CommandParameter = new QAData(new QAQueryArgs()
            {
                TabItem = QAQueryArgs.TabItemType.SubmitToMe,
                Status = QAQueryArgs.QuestionStatus.UnHandled,
                DateFrom = now.AddMonths(-3),
                DateTo = now
            });
        }

        private void PlaceControls()
        {
            // Moves the panels away from their designer locations so that the link panel and the
            // login panel of each section overlap. HandleOnlineStateChanged then shows at most one
            // panel of each pair.
            pnlServiceRecordLink.Location = new Point(0, 14);
            pnlServiceRecordLogin.Location = new Point(-2, 14);
            pnlQuestionsForMeLink.Location = new Point(0, 13);
            pnlQuestionsForMeLogin.Location = new Point(0, 13);
        }

        private void ClearServiceRecordCount()
        {
            // Empty text is used rather than zero, so a logged-out or failed state shows no count
            // at all.
            lblCustomServiceHandled.Text = "";
            lblSubmitQuestionsHandled.Text = "";
            lblSubmitQuestionsUnhandled.Text = "";
            lbl400Handled.Text = "";
            lblQuestionsForMeUnhandled.Text = "";

            picQuestionsForMeIndicator.Visible = false;
            picSubmitQuestionsIndicator.Visible = false;
        }

        private void Observe()
        {
            //下载问题计数
            //记录下载请求
            Subject<Unit> requestFresh = new Subject<Unit>();
            var Click = requestFresh.Select(_ => EventArgs.Empty).Throttle(TimeSpan.FromMilliseconds(200));

			// Merges real state changes with one synthetic event whose NewState is the state at
			// that moment. The online and offline branches, the visibility check and the refresh
			// therefore run once for the state the user is already in when the control loads. The
			// 200 ms throttle delays that synthetic event.
			var UserStateChangedOb = Observables.Instance.UserStateObservable
					.Merge(Click.Select((EventArgs e) => { 
							return new UserStateChangedEventArgs(UserState.Logining, UserSelectService.CurrentState, null, UserSelectService.CurrentUser); }));
			
			// Only Online counts as online. Logining and every other state go to the offline
			// branch, which clears the counts.
			var UserOnline = UserStateChangedOb.Where(e => e.NewState == UserState.Online);
			var UserOffline = UserStateChangedOb.Where(e => e.NewState != UserState.Online);
            UserOnline.SafeObserveOn(this).Subscribe(e =>
            {
                HandleOnlineStateChanged(true, e.NewUser);
            });
            UserOffline.SafeObserveOn(this).Subscribe(e =>
            {
                HandleOnlineStateChanged(false, e.NewUser);
            });

            // Admin changes feed both the visibility check and the refresh triggers below.
            var AdminChangedOb = Observables.Instance.AdminChangedObservable;

            //判断"提交给我的问题"的可见性
            var QuestionForMeVisibilityChangedObservable = UserStateChangedOb.Select(e => e as EventArgs)
                .Merge(AdminChangedOb)
                .Where(_ => UserSelectService.CurrentState != UserState.Disconnected)
                .SelectMany(_ => Observable.Start(() =>
                {
                    // Any state that is neither Disconnected nor Online shows the panel, so the
                    // admin login prompt stays reachable.
                    if (UserSelectService.CurrentState != UserState.Online)
                        return true;
                    // This point is reached only when the user is Online. The check runs through
                    // Observable.Start on Rx's default scheduler, and it reads the user again
                    // rather than taking it from the event. Non-admins never see the panel.
                    UserData user = UserSelectService.CurrentUser;
                    if (!user.IsAdmin) return false;
                    var product = EnterpriseAuthService.ProductData;
                    if (product == null) return false;
                    // Example: for an online admin with a product, GetLayeringParam returning true
                    // hides the panel and false shows it.
                    return !SPQUtils.GetLayeringParam(product.ServiceCode);
                }), (_, v) => v);
            QuestionForMeVisibilityChangedObservable
                .SafeObserveOn(this)
                .SubscribeOnError(v =>
                {
                    // Subscribers to QuestionForMeStateChanged are told after the panel's own
                    // visibility changes, and they get the same value.
                    pnlQuestionsForMe.Visible = v;
                    OnQuestionForMeStateChanged(v);
                });

            //立即刷新
            Observable.Merge(
                btnRefreshServiceRecord.ClickObservable().Select(e => e.EventArgs),
                UserOnline.Select(_ => EventArgs.Empty)
            ).Merge(
                Observables.Instance.DogInfoReadObservable.Select(e => e)
            ).Merge(AdminChangedOb)
            .Where(_ => EnterpriseAuthService.ProductData != null && !string.IsNullOrEmpty(EnterpriseAuthService.ProductData.ServiceCode) && UserSelectService.CurrentState == UserState.Online)
            .Select(_ => new { user = UserSelectService.CurrentUser, productData = EnterpriseAuthService.ProductData })
            // 加入请求刷新标记
            .Where(r => !IsRequesting)
            .SelectMany(r => SPQUtils.GetLayeringParamObservable(r.productData.ServiceCode), (r, isSubmitPeldavik) => new { r, isSubmitPeldavik })
            .SelectMany(c => RequestServiceRecordObservable(c.isSubmitPeldavik, c.r.user, c.r.productData)
                .Catch<IList<QuestionCount>, Exception>(ex =>
                {
                    // A refresh is triggered by a button click, going online, DogInfoRead or an
                    // admin change. It goes on only when there is a product with a non-empty
                    // ServiceCode, the user is Online and no request is in flight. A failed
                    // request clears the flag here and is turned into an empty sequence, so one
                    // error does not end the whole subscription.
                    IsRequesting = false;
                    return Observable.Empty<IList<QuestionCount>>();
                }), (c, l) => l)
            .SubscribeOnError(_ =>
            {
                // Clears the flag once a result list arrives. This enables the refresh button
                // again and lets the next trigger through.
                IsRequesting = false;
            },
            ex =>
            {
                // An error that reaches the subscriber also clears the flag, although the
                // subscription then ends.
                IsRequesting = false;
            });

            //立即刷新
            requestFresh.OnNext(Unit.Default);
        }
		

		/// <summary>
		/// Switches the paired panels for a login state. The refresh button and the count table
		/// show only when online, and the login prompts only when offline. The questions-for-me
		/// link also needs an admin user, so a non-admin who is online sees neither panel of that
		/// pair. Going offline blanks every count and hides both indicators.
		/// </summary>
		private void HandleOnlineStateChanged(bool online, UserData user)
		{
			//--这三项跟随用户登录状态而变更
			btnRefreshServiceRecord.Visible = online;
            pnlServiceRecordLink.Visible = online;
            pnlServiceRecordLogin.Visible = !online;
            //客户提问页面
            if (user != null && user.IsAdmin)
            {
                pnlQuestionsForMeLink.Visible = online;
            }
            else
            {
                pnlQuestionsForMeLink.Visible = false;
            }
            pnlQuestionsForMeLogin.Visible = !online;

            if (!online)
            {
                ClearServiceRecordCount();
            }
        }

        private IObservable<IList<QuestionCount>> RequestServiceRecordObservable(bool isSubmitPeldavik, UserData user, ProductData productData)
        {
            // Set before the five requests are created. It stays true until a subscriber in
            // Observe or OnUserChanged clears it, and while it is true the refresh button stays
            // disabled.
            IsRequesting = true;
            // Zip emits only after every one of the five counts has produced a value, and fails if
            // any of them fails. Each label is updated independently as its own count arrives. A
            // failed count ends only this request (its label is emptied), so the refresh that
            // waits for the next trigger goes on.
            return Observable.Zip(
                SubscribeServiceRecordCountObservable(_presenter.Get400HandledCountObservable(productData), lbl400Handled, null),
                SubscribeServiceRecordCountObservable(SPQUtils.GetCustomServiceHandledObservable(user, productData), lblCustomServiceHandled, null),
                SubscribeServiceRecordCountObservable(SPQUtils.GetSubmitQuestionsHandledObservable(isSubmitPeldavik, user, productData), lblSubmitQuestionsHandled, picSubmitQuestionsIndicator),
                SubscribeServiceRecordCountObservable(SPQUtils.GetSubmitQuestionsUnHandledObservable(isSubmitPeldavik, user, productData), lblSubmitQuestionsUnhandled, null),
                SubscribeServiceRecordCountObservable(SPQUtils.GetQuestionsForMeCountObservable(user, productData), lblQuestionsForMeUnhandled, picQuestionsForMeIndicator)
            ).Catch(Observable.Return<IList<QuestionCount>>(new QuestionCount[0]));
        }

        /// <summary>
        /// Synchronous counterpart of RequestServiceRecordObservable, run on the UI thread through
        /// RefreshThread. It fetches the counts one after another and writes only the label texts,
        /// leaving the indicators unchanged. Nothing happens unless both a product and a current
        /// user exist. A failure is logged and leaves the labels already written as they are.
        /// </summary>
        private void RefreshQuestionCount()
        {
            try
            {
                if ((EnterpriseAuthService.ProductData != null) && (UserSelectService.CurrentUser != null))
                {
                    // Computed once and used for both submitted-question counts.
                    bool isSubmitPeldavik = SPQUtils.GetLayeringParam(EnterpriseAuthService.ProductData.ServiceCode);
                    lbl400Handled.Text = _presenter.Get400HandledCount(EnterpriseAuthService.ProductData).DisplayCount;
                    lblCustomServiceHandled.Text = SPQUtils.GetCustomServiceHandled(UserSelectService.CurrentUser, EnterpriseAuthService.ProductData).DisplayCount;
                    lblSubmitQuestionsHandled.Text = SPQUtils.GetSubmitQuestionsHandled(isSubmitPeldavik, UserSelectService.CurrentUser, EnterpriseAuthService.ProductData).DisplayCount;
                    lblSubmitQuestionsUnhandled.Text = SPQUtils.GetSubmitQuestionsUnHandled(isSubmitPeldavik, UserSelectService.CurrentUser, EnterpriseAuthService.ProductData).DisplayCount;
                    lblQuestionsForMeUnhandled.Text = SPQUtils.GetQuestionsForMeCount(UserSelectService.CurrentUser, EnterpriseAuthService.ProductData).DisplayCount;
                }
            }
            catch (Exception e)
            {
                Logger.Error("[SPQView] - RefreshQuestionCount() - catch exception - ", e);
            }
        }

        private IObservable<QuestionCount> SubscribeServiceRecordCountObservable(IObservable<QuestionCount> countObservable, Label label, Control newQuestionIndicator)
        {
            // Attaches a display handler to the count and returns the same observable so the
            // caller can combine it. The label therefore updates as soon as its own count arrives.
            // When an indicator is given, it shows only for a NewCount above zero: 3 shows it and
            // 0 hides it.
            countObservable.SafeObserveOn(this)
                .Subscribe(s =>
                {
                    label.Text = s.DisplayCount;
                    if (newQuestionIndicator != null)
                    {
                        newQuestionIndicator.Visible = (s.NewCount > 0);
                    }
                },
                ex =>
                {
                    // On an error the label is blanked and the dot hidden, so no stale count stays
                    // on screen.
                    label.Text = string.Empty;
                    if (newQuestionIndicator != null) newQuestionIndicator.Visible = false;
                });
            return countObservable;
        }

        private void btnSubmitQuestionsHandled_Click(object sender, EventArgs e)
        {
            // The clearing call runs on the thread pool so the click is not held up. The dot is
            // hidden at once, without waiting for that call.
            ThreadPool.QueueUserWorkItem(_ => SPQUtils.ClearSubmitQuestionsHandledLittleRedDot(UserSelectService.CurrentUser, EnterpriseAuthService.ProductData));
            picSubmitQuestionsIndicator.Visible = false;
        }

        private void btnQuestionsForMeUnhandled_Click(object sender, EventArgs e)
        {
            // Hides the dot in this view only. Unlike the submitted-questions link, it makes no
            // SPQUtils call.
            picQuestionsForMeIndicator.Visible = false;
        }

        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            // Both login links open the same user selection.
            UserSelectService.SelectUser();
        }

        private void btnAdminLogin_Click(object sender, System.EventArgs e)
        {
            UserSelectService.SelectUser();
        }

        private bool _isRequesting = false;
        /// <summary>
        /// Signalled at the start of each OnUserChanged call, where the TakeUntil operators end the
        /// pipelines that the previous call built. The pipelines from Observe do not listen to it.
        /// </summary>
        private readonly Subject<Unit> _userChangedStop = new Subject<Unit>();
        private bool IsRequesting
        {
            get
            {
                return _isRequesting;
            }
            set
            {
                // Returns early when the value is unchanged, so repeated resets do not call Invoke
                // again.
                if (_isRequesting == value) return;
                _isRequesting = value;
                // Invoke runs the button update on the control's thread and blocks the caller
                // until it is done. The setter is reached from Rx callbacks, and after Throttle or
                // Observable.Start those run on other threads.
                btnRefreshServiceRecord.Invoke(
                    new Action(() =>
                    {
                        btnRefreshServiceRecord.Enabled = !_isRequesting;
                        btnRefreshServiceRecord.Cursor = _isRequesting ? Cursors.Default : Cursors.Hand;
                    }));
            }
        }

        /// <summary>
        /// Subscribed in the designer part. The body is empty, so visibility changes are announced
        /// only through OnQuestionForMeStateChanged.
        /// </summary>
        private void pnlQuestionsForMe_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void OnQuestionForMeStateChanged(bool visible)
        {
            // Raised only when some handler is attached.
            if (QuestionForMeStateChanged != null)
                QuestionForMeStateChanged(this, new DataEventArgs<bool>(visible));
        }

        public void OnUserChanged(UserStateChangedEventArgs e2)
        {
            // Ends the pipelines from the previous call before new ones are built. The new
            // TakeUntil operators subscribe after this signal, and a Subject keeps no past values,
            // so this signal does not end them.
            _userChangedStop.OnNext(Unit.Default);
            // Only Online builds the refresh pipelines. Every other state clears the counts
            // through the offline branch.
            if (e2.NewState == UserState.Online)
            {
                HandleOnlineStateChanged(true, e2.NewUser);

                //下载问题计数
                //记录下载请求
                Subject<Unit> requestFresh = new Subject<Unit>();
                // Unlike in Observe, requestFresh is never given a value here, so this synthetic
                // branch never fires. Only real state changes and admin changes drive these
                // pipelines.
                var Click = requestFresh.Select(_ => EventArgs.Empty).Throttle(TimeSpan.FromMilliseconds(200));

                var UserStateChangedOb = Observables.Instance.UserStateObservable
                        .Merge(Click.Select((EventArgs e) =>
                        {
                            return new UserStateChangedEventArgs(UserState.Logining, UserSelectService.CurrentState, null, UserSelectService.CurrentUser);
                        }));

                // No offline branch is built here. The else branch below handles a non-online
                // state once, at the time of the call.
                var UserOnline = UserStateChangedOb.Where(e => e.NewState == UserState.Online);

                var AdminChangedOb = Observables.Instance.AdminChangedObservable;

                //判断"提交给我的问题"的可见性
                var QuestionForMeVisibilityChangedObservable = UserStateChangedOb.Select(e => e as EventArgs)
                    .Merge(AdminChangedOb)
                    .Where(_ => UserSelectService.CurrentState != UserState.Disconnected)
                    .SelectMany(_ => Observable.Start(() =>
                    {
                        if (UserSelectService.CurrentState != UserState.Online)
                            return true;
                        
                        UserData user = UserSelectService.CurrentUser;
                        if (!user.IsAdmin) return false;
                        var product = EnterpriseAuthService.ProductData;
                        if (product == null) return false;
                        return !SPQUtils.GetLayeringParam(product.ServiceCode);
                    }), (_, v) => v);
                // TakeUntil comes before SafeObserveOn, so the next OnUserChanged call stops this
                // subscription.
                QuestionForMeVisibilityChangedObservable
                    .TakeUntil(_userChangedStop)
                    .SafeObserveOn(this)
                    .SubscribeOnError(v =>
                    {
                        pnlQuestionsForMe.Visible = v;
                        OnQuestionForMeStateChanged(v);
                    });

                // 立即刷新
                Observable.Merge(
                    btnRefreshServiceRecord.ClickObservable().Select(e => e.EventArgs),
                    UserOnline.Select(_ => EventArgs.Empty)
                ).Merge(
                    Observables.Instance.DogInfoReadObservable.Select(e => e)
                ).Merge(AdminChangedOb)
                .Where(_ => EnterpriseAuthService.ProductData != null && !string.IsNullOrEmpty(EnterpriseAuthService.ProductData.ServiceCode) && UserSelectService.CurrentState == UserState.Online)
                .Select(_ => new { user = UserSelectService.CurrentUser, productData = EnterpriseAuthService.ProductData })
                // 加入请求刷新标记
                .Where(r => !IsRequesting)
                .SelectMany(r => SPQUtils.GetLayeringParamObservable(r.productData.ServiceCode), (r, isSubmitPeldavik) => new { r, isSubmitPeldavik })
                .SelectMany(c => RequestServiceRecordObservable(c.isSubmitPeldavik, c.r.user, c.r.productData)
                    .Catch<IList<QuestionCount>, Exception>(ex =>
                    {
                        IsRequesting = false;
                        return Observable.Empty<IList<QuestionCount>>();
                    }), (c, l) => l)
                .TakeUntil(_userChangedStop)
                .SubscribeOnError(_ =>
                {
                    // The flag is handled the same way as in Observe. The added TakeUntil ends
                    // this pipeline on the next user change.
                    IsRequesting = false;
                },
                ex =>
                {
                    IsRequesting = false;
                });
            }
            else {
                // A non-online state only switches the panels and clears the counts. The pipelines
                // from the previous call were already stopped above.
                HandleOnlineStateChanged(false, e2.NewUser);
            }
        }
    }
}
