/*
 * Builds a bottom status bar with two lines: a customer and service-provider line, and a warning
 * line. Both are rebuilt from the enterprise authentication service. The three services are
 * injected through the setter properties and must be set before OnLoad, which hands Observe to the
 * thread pool. Observe merges the dog-read notifications with a one-time throttled start signal,
 * so both lines are built once at load and again after every read. Warning text is assembled off
 * the UI thread by GetWarningControl and then rendered on the UI thread as LabelInfoCollection
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.MainWorkbench.Interface.Services;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Log;

namespace ServiceDesktop.Controls
{
    [SmartPart]
    public partial class StatusBar : UserControl
    {
        /// <summary>
        /// Filled by the ServiceDependency setters below. Observe and the getters read these
        /// without null checks, so injection must happen before OnLoad.
        /// </summary>
        private IGetAdminInfoService _getAdminInfoService;
        private IEnterpriseAuthService _enterpriseAuthService;
        private IObservableService _observableService;

        public StatusBar()
        {
            InitializeComponent();
        }

        #region 对外方法

        /// <summary>
        /// 管理员信息服务。必须先把 Control 放到 MainForm 上；然后运行时才能被注入。
        /// </summary>
        [ServiceDependency]
        public IGetAdminInfoService GetAdminInfoService { set { _getAdminInfoService = value; } }

        /// <summary>
        /// 产品认证服务
        /// </summary>
        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService { set { _enterpriseAuthService = value; } }

        /// <summary>
        /// 服务有效期观察服务
        /// </summary>
        [ServiceDependency]
        public IObservableService ObservableService { set { _observableService = value; } }
        #endregion

        #region 对外事件
        /// <summary>
        /// Published to the event broker under the "ShowSetting" topic. It is raised only by the
        /// clickable action in the missing-app-server warning.
        /// </summary>
        [EventPublication("ShowSetting")]
        public event EventHandler ShowSetting;
        #endregion

        #region 方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, where the services are not injected and Observe would fail
            // on null fields.
            if (DesignMode) return;

            // 执行观察逻辑
            var my = Handle;
            // Reading Handle first forces the window handle to exist before work starts on a pool
            // thread. Observe then runs without blocking the load.
            ThreadPool.QueueUserWorkItem(_ => Observe());
        }

        /// <summary>
        /// 观察狗读取的变化
        /// </summary>
        private void Observe()
        {
            // The subject is a manual trigger that lets both pipelines run once at startup without
            // waiting for a dog read.
            var subject = new Subject<Unit>();
            // Each trigger is mapped to EventArgs.Empty so its type matches DogInfoReadObservable,
            // which Merge needs. Throttle delays the startup tick by 200 ms, and several quick
            // triggers collapse into one.
            var throttle = subject.Select(c => EventArgs.Empty).Throttle(TimeSpan.FromMilliseconds(200));
            // Both pipelines subscribe to this same stream, so every dog-read event refreshes the
            // info line and the warning line.
            var readDogWorkflowEnded = _observableService.DogInfoReadObservable;
            // First pipeline: each merged event is routed to ShowCustomerInfo on the control's
            // thread.
            Observable.Merge(readDogWorkflowEnded, throttle)
                .SafeObserveOn(this)
                .SubscribeOnError(e => ShowCustomerInfo());

            //设置服务提供商信息与客户信息的警告文字
            Observable.Merge(readDogWorkflowEnded, throttle)
                .SelectMany(_ => Observable.Start(GetWarningControl)) //异步获取警告文字
                .SafeObserveOn(this)
                .SubscribeOnError(warning =>
                {
                    // Runs on the UI thread after GetWarningControl has run through
                    // Observable.Start, which uses a background scheduler.
                    ShowWarning(warning);
                });

            // Fires the startup trigger; it reaches both pipelines 200 ms later through the
            // throttle.
            subject.OnNext(Unit.Default);
        }
        private void ShowWarning(LabelInfoCollection warning)
        {
            // The old warning is removed first, so a null or empty result leaves the warning line
            // blank.
            pnlWarning.Controls.Clear();
            if (warning == null || warning.Count == 0) return;
            var c = warning.CreateControl();
            // An x offset of 12 matches the info line in ShowCustomerInfo.
            c.Location = new Point(12, 0);
            pnlWarning.Controls.Add(c);
        }

        /// <summary>
        /// Chooses one main warning by priority: a read-dog error first, otherwise the expiry
        /// countdown. The administrator notice is merged into whichever is chosen. If neither
        /// exists, the administrator notice alone is returned, and it may be null.
        /// </summary>
        private LabelInfoCollection GetWarningControl()
        {
            var result = GetReadDogErrorMessage();
            var td6Admin = GetAdminWarning();
            // An empty error collection counts as no error, so the method falls through to the
            // expiry check.
            if (result != null && result.Count > 0)
            {
                result.Merge(td6Admin);
                return result;
            }

            var td6Ssd = GetServiceValidPeriodWarning();
            if (td6Ssd != null)
            {
                td6Ssd.Merge(td6Admin);
                return td6Ssd;
            }
            return td6Admin;
        }

        /// <summary>
        /// 获取告之管理员是否未设置的信息
        /// </summary>
        /// <returns></returns>
        private LabelInfoCollection GetAdminWarning()
        {
            try
            {
                //加密狗错误时，不做判断处理
                if (_enterpriseAuthService.ProductData == null)
                {
                    return null; //返回空
                }

                // The lookup is keyed by the product's service code, so it needs ProductData,
                // which is checked above.
                var admin = _getAdminInfoService.GetAdminInfo(_enterpriseAuthService.ProductData.ServiceCode); //缓存方式
                // With no administrator set, a three-part message is built: text, a clickable tag,
                // then the closing text.
                if (admin == null)
                {
                    var result = new LabelInfoCollection();
                    result.Add(new LabelInfo("您还未指定U8服务桌面的管理员，请在"));
                    result.Add(new ActionLabelInfo("[管理员设置]", () =>
                    {
                    }));
                    result.Add(new LabelInfo("中指定。"));
                    return result;
                }
                return new LabelInfoCollection("管理员信息：" + admin.Name);
            }
            catch
            {
                // Any failure while reading product data or the administrator suppresses the
                // notice instead of breaking the warning pipeline.
                return null;
            }
        }
        private LabelInfoCollection GetReadDogErrorMessage()
        {
            // Each known ReadDogError maps to a customer message. Unlisted values, including the
            // no-error case, return null, which lets GetWarningControl move on to the expiry
            // check.
            switch (_enterpriseAuthService.ReadDogError)
            {
                case ReadDogError.AppServerNoConfig:
                    var result = new LabelInfoCollection();
                    result.Add(new LabelInfo("尊敬的客户：您尚未指定U8应用服务器，请"));
                    // Clicking this part raises ShowSetting, but only if a handler is attached.
                    result.Add(new ActionLabelInfo("配置。", () =>
                    {
                        if (ShowSetting != null)
                            ShowSetting(this, EventArgs.Empty);
                    }));
                    return result;
                case ReadDogError.AppServerConnectFailed:
                    return new LabelInfoCollection("尊敬的客户：不能连接到U8应用服务器，请联系企业的IT管理人员检查原因。");
                case ReadDogError.ReadEmptyLicence:
                    return new LabelInfoCollection("尊敬的客户：未能获取U8服务授权信息，请检查加密服务器是否正常、加密狗是否正确。");
                case ReadDogError.AppServerNoPatch:
                    var result2 = new LabelInfoCollection();
                    result2.Add(new LabelInfo("尊敬的客户：请在U8应用服务器上安装适配补丁，以获取加密信息。"));
                    result2.Add(new ActionLabelInfo("查看详情", () =>
                    {
                        // This is the only case whose action opens a dialog from the
                        // authentication service instead of raising an event.
                        _enterpriseAuthService.ShowReadDogErrorMessageBox5300();
                    }));
                    return result2;

                case ReadDogError.PeldavikServerConnectFailed:
                    return new LabelInfoCollection("尊敬的客户：当前网络不通，未能获取服务有效期和服务商信息，请联系企业的IT管理人员检查原因。");
                case ReadDogError.PeldavikServerReturnError:
                    return new LabelInfoCollection("尊敬的客户：未能获取您的服务有效期，请确认服务识别码是否有效。");
                case ReadDogError.ServiceOutOfDate:
                    return new LabelInfoCollection("尊敬的客户：您的标准产品支持服务(SPS)已过有效期，请与您的服务提供商联系。");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Warns only when ServiceValidPeriod parses as a date and the date falls within the next
        /// three months. The text parts mark the remaining time for emphasis with WarningLabelInfo.
        /// </summary>
        private LabelInfoCollection GetServiceValidPeriodWarning()
        {
            var info = _enterpriseAuthService.ServiceProviderInfo;
            if (info == null) return null;
            DateTime validPeriod;
            if (DateTime.TryParse(info.ServiceValidPeriod, out validPeriod))
            {
                var timeSpan = CalcWarningTimeSpan(DateTime.Now, validPeriod);
                if (string.IsNullOrEmpty(timeSpan)) return null;
                var result = new LabelInfoCollection();
                result.Add(new LabelInfo("尊敬的客户：您的标准产品支持服务(SPS)还有"));
                result.Add(new WarningLabelInfo(timeSpan + "到期"));
                result.Add(new LabelInfo("。请与您的服务提供商联系续签。"));
                return result;
            }
            return null;
        }
        /// <summary>
        /// 三个月内预警
        /// </summary>
        /// <param name="now"></param>
        /// <param name="future"></param>
        /// <returns></returns>
        private static string CalcWarningTimeSpan(DateTime now, DateTime future)
        {
            // A date more than three months away, or already past, gives no warning.
            if (now < future.AddMonths(-3) || now >= future) return null;
            //算假的
            for (int i = 3; i >= 2; i--)
            {
                // Rounds up to whole months. For example, with now at Jan 1 and the end at Mar 15,
                // the check for i=3 sees Apr 1 ≥ Mar 15 and Mar 1 < Mar 15, so it returns "3个月".
                // If the end is no more than one month away, neither i=3 nor i=2 matches.
                if (now.AddMonths(i) >= future && now.AddMonths(i - 1) < future)
                {
                    return i + "个月";
                }
            }

            for (int i = 31; i >= 1; i--)
            {
                // Rounds up to whole days. For example, with now at Jan 1 00:00 and the end at Jan
                // 10 12:00, i=10 matches because Jan 11 ≥ the end and Jan 10 00:00 < the end.
                if (now.AddDays(i) >= future && now.AddDays(i - 1) < future)
                {
                    return i + "天";
                }
            }

            return null;
        }


        private void ShowCustomerInfo()
        {
            // Union concatenates the two lazy sequences and drops any item that compares equal to
            // an earlier one. The service properties are read only while this loop enumerates.
            var item = GetEnterpriseInfo().Union(GetServiceProviderInfo());
            var result = new LabelInfoCollection();
            foreach (var labelInfo in item)
            {
                result.Add(labelInfo);
            }
            if (result.Count == 0)
            {
                // With nothing to show, the row is hidden instead of cleared.
                pnlInfo.Visible = false;
            }
            else
            {
                pnlInfo.Visible = true;
                pnlInfo.Controls.Clear();
                var control = result.CreateControl();
                control.Location = new Point(12, 0);
                pnlInfo.Controls.Add(control);
            }
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        private IEnumerable<LabelInfo> GetEnterpriseInfo()
        {
            var product = _enterpriseAuthService.ProductData;
            // The customer name and its edit link appear only when a service code exists.
            if (product != null && !string.IsNullOrEmpty(product.ServiceCode))
            {
                yield return new LabelInfo("客户名称：" + product.EnterpriseName)
                {
                    AutoEllipsis = true
                };
                yield return new ActionLabelInfo("[修改]", OpenServiceSite);
            }
        }
        /// <summary>
        /// 获取服务提供商信息
        /// </summary>
        private IEnumerable<LabelInfo> GetServiceProviderInfo()
        {
            var info = _enterpriseAuthService.ServiceProviderInfo;
            if (info != null)
            {
                // All four items appear together whenever provider info exists, even if its fields
                // are empty.
                yield return new LabelInfo("服务有效期：" + info.ServiceValidPeriod, 20);
                yield return new LabelInfo("服务提供商：" + info.ServiceProviderName, 20)
                {
                    AutoEllipsis = true,
                };
                yield return new ActionLabelInfo("[修改]", OpenServiceSite);
                yield return new LabelInfo("服务商电话：" + info.ServiceProviderTel, 20);
            }
        }
        private void OpenServiceSite()
        {
            var info = _enterpriseAuthService.ProductData;
            // Picks the registration page from the USB key. A missing key opens the site root, a
            // key shorter than 20 characters opens one page, and any longer key opens the login
            // page.
            if (info == null || string.IsNullOrEmpty(info.USBKey))
            {
                Process.Start("http://register.example/");
            }
            else if (info.USBKey.Length < 20)
            {
                Process.Start("http://register.example/ProduceRegisterM2.htm");
            }
            else
            {
                Process.Start("http://register.example/LoginR.aspx");
            }
        }
        #endregion
    }
}
