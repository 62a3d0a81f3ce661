/*
 * Runs enterprise authorization on a background thread. It reads product data through
 * IDogInfoService, then raises GotProductData. It then builds ServiceProviderInfo from the
 * provider and valid-period services, raises GotServiceProviderInfo, and finally queues a licence
 * sync on the thread pool. Results live in fields exposed through read-only properties, and
 * _readDogError collects the last error seen. The thread field is static, so a new Authorize call
 * on any instance aborts the previous run.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using System.Threading;
using ServiceDesktop.Controls;
using ServiceDesktop.Utils;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.EnterpriseAuth.Services
{
    /// <summary>
    /// Registered as IEnterpriseAuthService and created only when first requested.
    /// </summary>
    [Service(typeof(IEnterpriseAuthService), AddOnDemand = true)]
    public class EnterpriseAuthService : IEnterpriseAuthService
    {
        IDogInfoService _dogInfoService;
        IServiceProviderInfoService _serviceProviderInfoService;
        IServiceValidPeriodService _serviceValidPeriodService;

        /// <summary>
        /// Set to Success at the start of each Authorize call, then overwritten by GetDogInfo and
        /// possibly by the valid-period check.
        /// </summary>
        ReadDogError _readDogError;
        ProductData _productData;
        ServiceProviderInfo _serviceProviderInfo;

	    /// <summary>
	    /// GetDogType这个dll函数解释一下，加密服务器为1，加密狗为0
	    /// </summary>
	    [DllImport("SGV80.dll")]
		static extern int GetDogType();


        /// <summary>
        /// ObjectBuilder uses this constructor and supplies the three services from the WorkItem.
        /// </summary>
        [InjectionConstructor]
        public EnterpriseAuthService(
            [ServiceDependency] IDogInfoService dogInfoService,
            [ServiceDependency] IServiceProviderInfoService serviceProviderInfoService,
            [ServiceDependency] IServiceValidPeriodService serviceValidPeriodService)
        {
            _dogInfoService = dogInfoService;
            _serviceProviderInfoService = serviceProviderInfoService;
            _serviceValidPeriodService = serviceValidPeriodService;
        }

        #region IEnterpriseAuthService 成员

        public ReadDogError ReadDogError
        {
            get { return _readDogError; }
        }

        public ProductData ProductData
        {
            get { return _productData; }
        }

        public ServiceProviderInfo ServiceProviderInfo
        {
            get { return _serviceProviderInfo; }
        }

        public event EventHandler<ProductDataEventArgs> GotProductData;

        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo;

        /// <summary>
        /// Static, so it is shared by every instance rather than tracked per service object.
        /// </summary>
        static Thread authorizeThread = null;
        public void Authorize(string u8AppServer)
        {
            // State is reset before the old thread is aborted, so readers may briefly see null
            // data with Success.
            this._readDogError = ReadDogError.Success;
            _productData = null;
            _serviceProviderInfo = null;

            try
            {
                // Any exception from aborting the earlier thread is swallowed, so a new
                // authorization always starts.
                if (authorizeThread != null) authorizeThread.Abort();
            }
            catch { }
            authorizeThread = new Thread(() => StartAuthorize(u8AppServer));
            authorizeThread.Start();
        }

        /// <summary>
        /// The steps must run in this order because provider info is built from the _productData
        /// just read. Both events fire even after a failed read, carrying null data. The licence
        /// sync reads _productData when the pool item runs.
        /// </summary>
        void StartAuthorize(string u8AppServer)
        {
            GetDogInfo(u8AppServer);
            OnGotProductData();
            GetServiceProviderInfo();
            OnGotServiceProviderInfo();

            // 与U8许可服务器同步数据
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
                LicenceValidateHelper.TryValidateLicense(u8AppServer, _productData)
                );
        }

		/// <summary>
		/// 获取加密狗信息
		/// </summary>
		/// <param name="u8AppServer">应用服务器</param>
		void GetDogInfo(string u8AppServer)
        {
            // With no address, _productData stays null from the reset in Authorize, so
            // GetServiceProviderInfo returns at once.
            if (string.IsNullOrEmpty(u8AppServer))
            {
                this._readDogError = ReadDogError.AppServerNoConfig;
                return;
            }

			//GetDogType这个dll函数解释一下，加密服务器为1，加密狗为0
			int dogType = GetDogType();
			string ip;
			if (dogType == 1)
				ip = "127.0.0.1";
			else
				ip = u8AppServer;

			ReadDogError rde;
            _productData = _dogInfoService.TryGetDogInfo(ip, out rde);
			this._readDogError = rde;
		}

        void GetServiceProviderInfo()
        {
            // Without product data or a service code, _serviceProviderInfo stays null and the
            // event passes null.
            if (_productData == null || _productData.ServiceCode == null) return;

            var serviceInfo = new ServiceProviderInfo();
            // The object is stored in the field before it is filled, so the field refers to it
            // during the calls below.
            _serviceProviderInfo = serviceInfo;

            // 服务商信息
            string providerInfoResult = _serviceProviderInfoService.GetServiceProviderInfo(_productData);
            if (providerInfoResult != null)
            {
                // For example, "A|B" gives name A and tel B. A result with no '|', or with more
                // than one, leaves both fields unset.
                var infos = providerInfoResult.Split('|');
                if (infos.Length == 2)
                {
                    serviceInfo.ServiceProviderName = infos[0];
                    serviceInfo.ServiceProviderTel = infos[1];
                }
            }

            ReadDogError de;
            // The period is read even when the provider lookup returned null.
            serviceInfo.ServiceValidPeriod = _serviceValidPeriodService.GetServiceValidPeriod(_productData, out de);
			// A period error only overwrites the read error; a Success result keeps any earlier
			// error from GetDogInfo.
			if (de != ReadDogError.Success)
				this._readDogError = de;
        }

        /// <summary>
        /// Raised on the worker thread. The null check skips raising the event when no handler is
        /// attached.
        /// </summary>
        void OnGotProductData()
        {
            if (GotProductData != null)
            {
                GotProductData(this, new ProductDataEventArgs(this._productData));
            }
        }

        void OnGotServiceProviderInfo()
        {
            if (GotServiceProviderInfo != null)
            {
                GotServiceProviderInfo(this, new ServiceProviderInfoEventArgs(this._serviceProviderInfo));
            }
        }
        #endregion

        /// <summary>
        /// Shows the patch install dialog modally over FormBaseEx.MainForm and returns only when
        /// the user closes it.
        /// </summary>
        public void ShowReadDogErrorMessageBox5300()
        {
            new InstallRDSPForm().ShowDialog(FormBaseEx.MainForm);
        }
    }
}
