/*
 * Reads licence-dongle details from an application server's DogInfoService web service and turns
 * them into a ProductData. GetDogInfo gets the address from the current strategy of the injected
 * IReservedWebServerService. If that read fails, it retries through the strategy's Next and keeps
 * that one on success. GetDogInfoPrivate parses the semicolon-separated KEY=value reply.
 * TryGetDogInfo wraps the read and fills a missing service code from a config setting or a dialog.
 * It reports each outcome as a ReadDogError instead of throwing.
 */
using System;
using System.Linq;
using ServiceDesktop.EnterpriseAuth.Interface;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Log;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Utils;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService;
using System.Net;
using System.Net.Sockets;
using System.IO;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.EnterpriseAuth.Services
{
    /// <summary>
    /// AddOnDemand makes the composite UI container create this service when IDogInfoService is
    /// first requested.
    /// </summary>
    [Service(typeof(IDogInfoService), AddOnDemand = true)]
    public class GetDogInfoService : IDogInfoService
    {
        IReservedWebServerService _webServerService;

        /// <summary>
        /// Injected by the container. GetDogInfo dereferences it, so the service must come from the
        /// container rather than be constructed directly.
        /// </summary>
        [ServiceDependency]
        public IReservedWebServerService WebServerService
        {
            set { _webServerService = value; }
        }

        public ProductData GetDogInfo(string serverAddress)
        {
            try
            {
                Logger.Info("[GetDogInfoService] - GetDogInfo() - 通过apache读取加密狗信息");
                // The first attempt uses the current strategy. Any exception, not only connection
                // errors, triggers the fallback below.
                return GetDogInfoPrivate(_webServerService.Stategy.GetFinalAddress(
                    serverAddress));
            }
            catch(Exception ex)
            {
                Logger.Info("[GetDogInfoService] - GetDogInfo() - 通过iis读取加密狗信息");
                try
                {
                    // The switch to the next strategy is stored only after a successful read, so
                    // later calls start with the one that worked. If Next is null or also fails,
                    // the first exception reaches the caller, not the second.
                    var nextStategy = _webServerService.Stategy.Next;
                    ProductData ret = GetDogInfoPrivate(
                        nextStategy.GetFinalAddress(serverAddress));
                    _webServerService.Stategy = nextStategy;
                    return ret;
                }
                catch
                {
                    throw ex;
                }
            }
        }

        public ProductData GetDogInfoPrivate(string finalAddress)
        {
            ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService.DogInfoService ws = 
                new ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService.DogInfoService();
            ws.Url = "http://" + finalAddress + "/U8Application/DogInfoService.asmx";
            Logger.Info("[GetDogInfoService] - GetDogInfoPrivate() - Url:" + ws.Url);

            ws.Proxy = WebRequest.DefaultWebProxy;
            
            string dogInfo = ws.GetDogInfo();
            // Unknown keys are ignored, and a repeated key overwrites the earlier value. Each
            // substring starts at the prefix length, and the length checks skip empty values. For
            // example, "DOGID=" has length 6 and leaves USBKey unset.
            string[] infos = dogInfo.Split(';');
            ProductData product = new ProductData
            {
            };
            if (infos.Length > 0)
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i].StartsWith("BARCODE="))
                    {
                        //条码号
                        if(infos[i].Length > 8)
                        product.BarCodeKey = infos[i].Substring(8);
                    }
                    else if (infos[i].StartsWith("CUSTOMER="))
                    {
                        //客户名称
                        if(infos[i].Length > 9)
                        product.EnterpriseName = infos[i].Substring(9);
                    }
                    else if (infos[i].StartsWith("SERVERID="))
                    {
                        //服务桌面基础服务编号
                        if(infos[i].Length > 9)
                        product.ServiceCode = infos[i].Substring(9);
                    }
                    else if (infos[i].StartsWith("DOGID="))
                    {
                        //加密狗编号
                        if (infos[i].Length > 6)
                        {
                            product.USBKey = infos[i].Substring(6);
                        }
                    }
                    else if (infos[i].StartsWith("VERSION="))
                    {
                        //版本号
                        if(infos[i].Length > 8)
                        product.ProductVersion = infos[i].Substring(8);
                    }
                }
                // A reply without a non-empty DOGID throws ReadEmptyLicenceException, which
                // TryGetDogInfo maps to ReadEmptyLicence.
                if (string.IsNullOrEmpty(product.USBKey))
                    throw new ReadEmptyLicenceException();
                return product;
            }

            return null;
        }

        /// <summary>
        /// errorCode is assigned on every path. The return value is whatever productData held
        /// before any failure. It is null if GetDogInfo threw, but it is the filled data if
        /// TryInputServiceCode threw, and then it comes with AppServerConnectFailed.
        /// </summary>
        public ProductData TryGetDogInfo(string serverAddress, out ReadDogError errorCode)
        {
            ProductData productData = null;
            try
            {
                productData = GetDogInfo(serverAddress);
                TryInputServiceCode(productData);

                // Success needs both ServiceCode and USBKey to be non-empty after the service-code
                // prompt has run.
                if (productData == null || string.IsNullOrEmpty(productData.ServiceCode) || string.IsNullOrEmpty(productData.USBKey))
                    errorCode = ReadDogError.ReadEmptyLicence;
                else
                    errorCode = ReadDogError.Success;
            }
            catch (ReadEmptyLicenceException)
            {
                errorCode = ReadDogError.ReadEmptyLicence;
            }
            catch (WebException we)
            {
                // Every WebException status, including 404 replies, ends as
                // AppServerConnectFailed. The branches only separate the cases.
                if (we.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    errorCode = ReadDogError.AppServerConnectFailed;
                }
                else if (we.Status == WebExceptionStatus.ConnectFailure)
                {
                    //连接失败
                    var se = we.InnerException as SocketException;
                    // A connect timeout, like a name-resolution failure or an unavailable server,
                    // is reported as a failed connection.
                    if (se != null && se.SocketErrorCode == SocketError.TimedOut)
                        errorCode = ReadDogError.AppServerConnectFailed;
                    else
                        errorCode = ReadDogError.AppServerConnectFailed;
                }
                else if (we.Message.Contains("404"))
                {
                    //文件未找到
                    errorCode = ReadDogError.AppServerConnectFailed;
                }
                else
                {
                    errorCode = ReadDogError.AppServerConnectFailed;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("TryGetDogInfo", ex);
                // Any other failure, including a service-code prompt that throws, is reported as
                // a failed connection.
                errorCode = ReadDogError.AppServerConnectFailed;
            }

            return productData;
        }


        /// <summary>
        /// Runs only when a dongle ID was read but no service code came back.
        /// </summary>
        private void TryInputServiceCode(ProductData productData)
        {
            if (productData != null 
                && string.IsNullOrEmpty(productData.ServiceCode) 
                && !string.IsNullOrEmpty(productData.USBKey))
            {
                Action action = null;
                ServiceDesktop.EnterpriseAuth.ValidateServiceCodeForm validateForm = new ValidateServiceCodeForm(productData.USBKey);

                //尝试读取临时文件里配置的服务版本编号
                string unCfgFile = System.IO.Path.Combine(Application.StartupPath, "BrariDor.exe.config");
                // TempServiceCode from BrariDor.exe.config in the startup folder is tried first.
                // It is used only if ValidateServiceCode accepts it for this dongle ID.
                string tempServiceCode = Utils.DataHelper.GetAppSetting(unCfgFile, "TempServiceCode");

                if (tempServiceCode != string.Empty && validateForm.ValidateServiceCode(tempServiceCode))
                {
                    productData.ServiceCode = tempServiceCode;
                }
                else
                {
                    //弹出服务版本编号输入窗口
                    FormBaseEx.MainForm.Invoke(action = ()=>
                        {
                            // Invoke runs this on the main form's UI thread and blocks the calling
                            // thread until the modal dialog closes. This separate form instance is
                            // the one shown. validateForm above is used only to check the stored
                            // code.
                            ValidateServiceCodeForm inputForm = new ValidateServiceCodeForm(productData.USBKey);
                            inputForm.ShowDialog(FormBaseEx.MainForm);
                            // If the dialog is cancelled, ServiceCode may stay empty, and the
                            // caller then reports ReadEmptyLicence.
                            productData.ServiceCode = inputForm.AvailableServiceCode;
                        });
                }
            }
        }
    }
}
