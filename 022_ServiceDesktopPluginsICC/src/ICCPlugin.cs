/*
 * Hosts a question-asking tab plugin that takes injected services, reacts to the "Guide" event and
 * sends each question either to its own view or to the QA plugin. A guided question first passes
 * the user and service-code checks, then asks CreateICCView for a view. When no view comes back,
 * the question goes through OpenQA with a fixed QAFrom value. When a view does come back, its
 * first HandleQuestion answer within ten seconds decides between showing it as a tab and falling
 * back to QA. CreateView serves the framework's path with the same view factory.
 */
using System;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Utils;
using ServiceDesktop.Infrastructure.Interface;
using FormCollection = System.Windows.Forms.Control;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Plugins.Interface;
using System.Linq;
using UserInfo = ServiceDesktop.AccountManagement.UserData;
using ProductData = ServiceDesktop.EnterpriseAuth.Interface.ProductData;

namespace ServiceDesktop.Plugins.ICC
{
    public class ICCPlugin : TabPluginWorkItem
    {
        private IPluginEnumerator _pluginEnumerator;
        /// <summary>
        /// Static so that the static OpenQA can reach it, but only an instance receiving the
        /// injection fills it, so calling OpenQA before that dereferences null.
        /// </summary>
        private static IPluginInvokeService _pluginInvokeService;
        private ServiceDesktop.AccountManagement.Interface.Services.IValidateContactInformationService _validateContactInformationService;

        [ServiceDependency]
        public IPluginEnumerator PluginEnumerator
        {
            set { _pluginEnumerator = value; }
        }

        [ServiceDependency]
        public IPluginInvokeService PluginInvokeService
        {
            set { _pluginInvokeService = value; }
        }

        [ServiceDependency]
        public ServiceDesktop.AccountManagement.Interface.Services.IValidateContactInformationService ValidateContactInformationService
        {
            set { _validateContactInformationService = value; }
        }

        /// <summary>
        /// 引导提问（从其他插件跳到ICC提问页面）
        /// </summary>
        [EventSubscription("Guide", Thread = ThreadOption.UserInterface)]
        public void OnGuide(object sender, DataEventArgs<string> e)
        {
            // Stops only when ValidateUser succeeds yet ValidateServiceCode fails; a failing
            // ValidateUser lets the flow continue.
            if (ValidateUser() && !ValidateServiceCode())
                return;

            // No product group key is passed here, only the question text.
            var view = CreateICCView(null, e.Data);

            if (view == null)
            {
                GuideToQA(e.Data);
            }
            else
            {
                var iccViewHandler = view.Handle;

                // Take(1) keeps only the first answer, Timeout turns ten seconds of silence into
                // an error whose handler disposes the view, and ObserveOn moves the callbacks onto
                // the workspace control's thread.
                Observable.FromEventPattern<HandleQuestionEventArgs>(view.InvokeCom, "HandleQuestion")
                    .Take(1)
                    .Timeout(TimeSpan.FromSeconds(10))
                    .ObserveOn(GetWorkspace() as FormCollection)
                    .Subscribe(
                        i =>
                        {
                            if (i.EventArgs.CanHandle)
                                GuideToICC(view);
                            else
                            {
                                view.Dispose();
                                GuideToQA(e.Data);
                            }
                        },
                        ex => { view.Dispose(); }
                    );

                // Loading comes after subscribing so that an answer raised during loading is not
                // missed.
                view.LoadPage();
            }
        }

        private void GuideToICC(ICCView view)
        {
            var workspace = GetWorkspace();

            // A question tab is already open, so the user chooses between keeping it and replacing
            // it.
            if (View != null)
            {
                workspace.Activate(View);
                var dr = MessageBoxEx.Show("上次提问还未结束，是否关闭上次提问页签并开始新的问题？选择否则继续原问题。", "U8服务桌面", System.Windows.Forms.MessageBoxButtons.YesNo);

                // Any answer other than Yes discards the new view and leaves the old tab active.
                if (dr != System.Windows.Forms.DialogResult.Yes)
                {
                    view.Dispose();
                    return;
                }

                ForceClose();
            }

            View = view;
            Items.Add(view);

            // First throws if no enumerated plugin has this plugin's Key; the match's Name becomes
            // the tab caption.
            var pluginInfo = this._pluginEnumerator.EnumeratePlugins().First(r => r.Key == this.Key);
            var moduleName = pluginInfo.Name;

            var info = new STabSmartPartInfo(moduleName);
            workspace.Show(view, info);
        }
        private void GuideToQA(string question)
        {
            OpenQA(question, QAFrom.iCC进入_客服不在线_并没有找到相应问题的答案);
        }

        public static void OpenQA(string question, QAFrom qaFrom)
        {
            var pluginKey = "ServiceDesktop.Plugins.U8QA.U8QAPlugin";
            var data = new QAData() { Question = question, QAFrom = qaFrom };
            // Reaches the QA plugin by its key string, carrying the question and its source in
            // QAData.
            _pluginInvokeService.Invoke(pluginKey, data);
        }


        protected override PluginView CreateView(PluginInitArgs args)
        {
            string productGroupPK = null, question = null;
            // Expects a string array with the product group key first and the question second; for
            // example {"pk"} gives key "pk" and a null question, and data that is not a string
            // array leaves both null.
            string[] rArrData = args.Data as string[];
            if (rArrData != null && rArrData.Length > 0)
            {
                productGroupPK = rArrData[0];
                if (rArrData.Length > 1) question = rArrData[1];
            }

            ICCView view = CreateICCView(productGroupPK, question);
            // A null view is returned as is, without loading.
            if (view != null)
            {
                view.LoadPage();
            }
            return view;
        }


        private ICCView CreateICCView(string productGroupPK, string question)
        {
            // True when no question text is given, as with null or "".
            bool createQuestion = String.IsNullOrEmpty(question);

            UserInfo user = this.UserSelectService.CurrentUser;
            ProductData product = this.EnterpriseAuthService.ProductData;
            ServiceDesktop.EnterpriseAuth.Interface.ServiceProviderInfo serviceProvider = this.EnterpriseAuthService.ServiceProviderInfo;
            StringBuilder sbJson = new StringBuilder();
            string strHasFeedBack = "0", strQuestionID = String.Empty, strQuestionName = String.Empty;
            int iPendingQAAmount = 0, iCloseQuestionAmount = 0;
            // Opens a fixed web address through the system's default handler and then returns
            // null, so OnGuide always falls through to the QA plugin and CreateView always returns
            // null.
            System.Diagnostics.Process.Start("http://service.example/up_service/wefuwu/");
            return null;
        }

        private void ResolveArgs(ServiceDesktop.Infrastructure.Interface.PluginInitArgs args, out string productGroupPK, out string question)
        {
            // C# requires every out parameter to be assigned before returning, so both are set to
            // null.
            productGroupPK = null;
            question = null;
        }

        private Dictionary<string, string> GetParasData(string serviceCode, string usbKey)
        {
            Dictionary<string, string> paramsInfo = new Dictionary<string, string>();
            paramsInfo.Add("serviceIdentifier", serviceCode);
            // The key value passes through RSAHelper.RSAEncrypt before it is stored; serviceCode
            // fills two entries, and the remaining values are fixed.
            paramsInfo.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(usbKey));
            paramsInfo.Add("externalSystemsCode", "916");
            paramsInfo.Add("externalSystemsName", "ISD");
            paramsInfo.Add("serviceProductSort", "056003");
            paramsInfo.Add("serviceIdentifierCode", serviceCode);
            return paramsInfo;
        }

    }
}
