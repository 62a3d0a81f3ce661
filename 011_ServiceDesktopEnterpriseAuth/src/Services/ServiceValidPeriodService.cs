using System;
using System.Collections.Generic;
using System.Xml;
using DrasaNix;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Constants;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.Stategies;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;

namespace ServiceDesktop.EnterpriseAuth.Services
{
    /// <summary>
    /// The SPS service period of the dongle's service code: online from drasaNix's service-contract
    /// reply against the server date, offline from the local patch server's record against the U8
    /// application server's date. Anything that can't be read counts as not valid.
    /// </summary>
    [Service(typeof(IServiceValidPeriodService), AddOnDemand = true)]
    public class ServiceValidPeriodService : IServiceValidPeriodService
    {
        [ServiceDependency]
        public IServerDateService ServerDateService { get; set; }

        public ServiceValidPeriodState IsOkServiceValidPeriod(ProductData productData)
        {
            ReadDogError errorCode;
            GetServiceValidPeriod(productData, out errorCode);
            switch (errorCode)
            {
                case ReadDogError.Success:
                    return ServiceValidPeriodState.Success;
                case ReadDogError.ServiceOutOfDate:
                    return ServiceValidPeriodState.ServiceOutOfDate;
                case ReadDogError.PeldavikServerConnectFailed:
                    return ServiceValidPeriodState.ServerException;
                default:
                    return ServiceValidPeriodState.None;
            }
        }

        /// <summary>
        /// The end date of the service contract as drasaNix gives it, or empty when it gives none.
        /// </summary>
        public string GetServiceValidPeriod(ProductData productData, out ReadDogError errorCode)
        {
            try
            {
                XmlNode content = QueryServiceContract(productData);
                XmlNode period = content == null ? null : content.SelectSingleNode("validityPeriod");
                DateTime end;
                if (period == null || !DateTime.TryParse(period.InnerText, out end))
                {
                    errorCode = ReadDogError.PeldavikServerReturnError;
                    return string.Empty;
                }
                errorCode = DateTime.Parse(ServerDateService.GetServerDate()).Date > end.Date
                    ? ReadDogError.ServiceOutOfDate : ReadDogError.Success;
                return period.InnerText;
            }
            catch (Exception ex)
            {
                Logger.Error("[ServiceValidPeriodService] - GetServiceValidPeriod()", ex);
                errorCode = ReadDogError.PeldavikServerConnectFailed;
                return string.Empty;
            }
        }

        /// <summary>
        /// Whether drasaNix, the online source of the service period, can be reached.
        /// </summary>
        public bool IsConnectNet(ProductData productData)
        {
            return SystemInfoHelper.IsInternetConnected(UrlConfig.drasaNixServiceURL);
        }

        /// <summary>
        /// The period that the local patch server (css) holds for the service code, from the
        /// authorization file imported there, against the U8 application server's date.
        /// </summary>
        public ServiceValidPeriodState GetLocalSpsPeriod(string serviceCode, string css, string u8AppServer)
        {
            string period = GetDogInfoContext.GetLocalSpsPeriod(serviceCode, css);
            if (period == "ServerException") return ServiceValidPeriodState.ServerException;
            DateTime end;
            if (!DateTime.TryParse(period, out end)) return ServiceValidPeriodState.AuthorizeFileNotExist;
            DateTime serverDate = GetDogInfoContext.GetU8ServerSystemDate(u8AppServer);
            if (serverDate == DateTime.MinValue) return ServiceValidPeriodState.None;
            return serverDate.Date > end.Date ? ServiceValidPeriodState.ServiceOutOfDate : ServiceValidPeriodState.Success;
        }

        /// <summary>
        /// The date of the local patch server's period record; DateTime.MinValue when it can't be read.
        /// </summary>
        public DateTime GetLocalSpsDate(string css)
        {
            return GetDogInfoContext.GetLocalSpsDate(css);
        }

        /// <summary>
        /// drasaNix's service-contract query for the dongle's service code, with the parameters that
        /// ValidateServiceCodeForm sends; returns the reply's bodyContent, or null when the reply
        /// carries an error message.
        /// </summary>
        internal static XmlNode QueryServiceContract(ProductData productData)
        {
            var paras = new Dictionary<string, string>()
            {
                {"serviceIdentifier", productData.ServiceCode},
                {"serviceIdentifierPassword", RSAHelper.RSAEncrypt(productData.USBKey)},
                {"externalSystemsCode", "916"},
                {"externalSystemsName", "ISD"},
                {"serviceProductSort", "056003"},
                {"serviceIdentifierCode", productData.ServiceCode}
            };
            string xml = Utility.GenerateRequest(ActionType.GetServiceContractValidityPeriod, paras, null);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(new Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL).SendXml(xml));
            XmlNode error = doc.SelectSingleNode("message/header/errorMessage");
            if (error != null && error.InnerText.Length > 0)
            {
                Logger.ErrorFormat("获取服务有效期返回错误信息：ServiceCode <{0}>，errorMessage <{1}>", productData.ServiceCode, error.InnerText);
                return null;
            }
            return doc.SelectSingleNode("message/body/bodyContent");
        }
    }
}
