/*
 * Forwards authorization results from the enterprise auth service to the rest of the application,
 * and starts the dog-reading work item unless the client runs outside ISD. Run attaches handlers
 * to the service's GotProductData and GotServiceProviderInfo events, and each handler re-fires the
 * event as a global event topic on the module's WorkItem. The TestU8AppServerAddress subscription
 * checks a user-supplied server address separately from that flow and reports the result in
 * message boxes. Run relies on the ServiceDependency setters having injected the services before
 * it is called.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Utility;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.WorkItems;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.EnterpriseAuth
{
    /// <summary>
    /// Controller for the module's WorkItem; its services arrive through write-only injected
    /// properties rather than a constructor.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        IEnterpriseAuthService _enterpriseAuthService;
        IDogInfoService _dogInfoService;
        IServerDateService _serverDateService;

        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService
        {
            set { _enterpriseAuthService = value; }
        }

        [ServiceDependency]
        public IDogInfoService DogInfoService
        {
            set { _dogInfoService = value; }
        }

        IServiceValidPeriodService _serviceValidPeriodService;
        [ServiceDependency]
        public IServiceValidPeriodService ServiceValidPeriodService
        {
            get { return _serviceValidPeriodService; }
            set { _serviceValidPeriodService = value; }
        }

        [ServiceDependency]
        public IServerDateService ServerDateService
        {
            set { _serverDateService = value; }
        }

        /// <summary>
        /// The handlers are attached before ReadDogWorkItem is started, so any product or provider
        /// data the auth service raises after this point is forwarded.
        /// </summary>
        public override void Run()
        {
            _enterpriseAuthService.GotProductData += new EventHandler<ProductDataEventArgs>(_enterpriseAuthService_GotProductData);
            _enterpriseAuthService.GotServiceProviderInfo += new EventHandler<ServiceProviderInfoEventArgs>(_enterpriseAuthService_GotServiceProviderInfo);

            // The dog read only starts inside ISD; with RunOutofISD true, only the event
            // forwarding is set up.
            if (!ClientConfig.RunOutofISD)
            {
                WorkItem.WorkItems.AddNew<ReadDogWorkItem>().Run();
            }
        }

        /// <summary>
        /// When the service is EnterpriseAuthService, this runs on its worker thread, so the global
        /// topic is fired from that thread and the event args may carry null data after a failed
        /// read.
        /// </summary>
        void _enterpriseAuthService_GotProductData(object sender, ProductDataEventArgs e)
        {
            WorkItem.EventTopics["GotProductData"].Fire(this, e, WorkItem, PublicationScope.Global);
        }

        void _enterpriseAuthService_GotServiceProviderInfo(object sender, ServiceProviderInfoEventArgs e)
        {
            WorkItem.EventTopics["GotServiceProviderInfo"].Fire(this, e, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Tests a server address passed as e.Data by reading dog info from it once, and tells the
        /// user whether it worked. It does not change the auth service's stored ProductData or
        /// error.
        /// </summary>
        [EventSubscription("TestU8AppServerAddress")]
        public void OnTestU8AppServerAddress(object sender, DataEventArgs<string> e)
        {
            var u8Server = e.Data;

            string serviceCode = string.Empty;
            string barcodeKey = string.Empty;
            string usbKey = string.Empty;
            string dogNumber = string.Empty;

            // A null or empty address only shows a warning and returns, so TryGetDogInfo is never
            // called with it.
            if (string.IsNullOrEmpty(u8Server))
            {
                MessageBoxEx.Show("U8应用服务器地址不能为空！", "提示信息");
                return;
            }

            ProductData productData = null;
            ReadDogError rde;
            // Unlike EnterpriseAuthService.GetDogInfo, this probes the given address directly,
            // with no GetDogType switch to the loopback address.
            productData = _dogInfoService.TryGetDogInfo(u8Server, out rde);
            if (productData != null)
            {
                barcodeKey = productData.BarCodeKey;
                serviceCode = productData.ServiceCode;
                usbKey = productData.USBKey;
            }

            // Only these three errors stop with their own feedback. Any other value, including
            // Success, falls through to the connection-succeeded message.
            switch (rde)
            {
                case ReadDogError.AppServerConnectFailed:
                    MessageBoxEx.Show("不能连接到U8应用服务器，请联系企业的IT管理人员检查原因。",
                        "提示信息");
                    return;
                case ReadDogError.ReadEmptyLicence:
                    MessageBoxEx.Show("U8应用服务器连接成功，但未能获取U8服务授权信息，请检查加密服务器是否正常、加密狗是否正确。",
                        "提示信息");
                    return;
				// A missing patch opens the patch install dialog modally over the main form, the
				// same dialog ShowReadDogErrorMessageBox5300 shows.
				case ReadDogError.AppServerNoPatch:
					new InstallRDSPForm().ShowDialog(FormBaseEx.MainForm);
					return;
			}

            MessageBoxEx.Show("U8应用服务器连接成功！", "提示信息");
        }
    }
}
